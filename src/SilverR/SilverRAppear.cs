using System.Collections.Generic;

namespace SilverR
{
	/// <summary>
	/// Writes the choice script of a chapter: a question (StoId) with rows that each lead to a
	/// paragraph (ToPara) or to nothing (End), and paragraphs P1 to P4 of choices, each with its
	/// condition (Sif), its text (Add) and the command it runs (NextArg). Every call stores one
	/// command, in call order, in the script SysY begins.
	/// </summary>
	public static class SilverRAppear
	{
		private struct Command
		{
			public string name;
			public int arg0;
			public int arg1;
			public string text;
		}

		private static readonly List<Command> script = new List<Command>();

		private static void Store(string name, int arg0 = 0, int arg1 = 0, string text = null)
		{
			Command command;
			command.name = name;
			command.arg0 = arg0;
			command.arg1 = arg1;
			command.text = text;
			script.Add(command);
		}

		/// <summary>
		/// Begins a new script; the one written before is dropped.
		/// </summary>
		public static void SysY()
		{
			script.Clear();
			Store("SysY");
		}

		public static void StoId(string tag) { Store("StoId", 0, 0, tag); }
		public static void ToPara(int para) { Store("ToPara", para); }
		public static void End() { Store("End"); }
		public static void Pad() { Store("Pad"); }
		public static void RowEnd() { Store("RowEnd"); }

		public static void StoP1() { Store("StoP", 1); }
		public static void StoP2() { Store("StoP", 2); }
		public static void StoP3() { Store("StoP", 3); }
		public static void StoP4() { Store("StoP", 4); }
		public static void EndP1() { Store("EndP", 1); }
		public static void EndP2() { Store("EndP", 2); }
		public static void EndP3() { Store("EndP", 3); }
		public static void EndP4() { Store("EndP", 4); }

		/// <summary>
		/// The condition of the next choice, on FlagManager value valueNo.
		/// </summary>
		public static void Sif(int valueNo, int mode) { Store("Sif", valueNo, mode); }
		public static void Add(string tag) { Store("Add", 0, 0, tag); }

		/// <summary>
		/// The command the choice runs: the chapter method of that name, given arg.
		/// </summary>
		public static void NextArg(int arg, string method) { Store("NextArg", arg, 0, method); }
		public static void NextSel() { Store("NextSel"); }
	}
}
