using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using SilverMenu;
using UnityEngine;

namespace SilverR
{
	/// <summary>
	/// Writes the choice script of a chapter: a question (StoId) with rows that each lead to a
	/// paragraph (ToPara) or to nothing (End), and paragraphs P1 to P4 of choices, each with its
	/// condition (Sif), its text (Add) and the command it runs (NextArg). Every call stores one
	/// command, in call order, in the script SysY begins.
	/// The script is the chapter's choice menu: its question stands in the contact list, and
	/// choosing it asks the question and offers, in the select window, the choices of the
	/// paragraph that the first row with a ToPara names.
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

		/// <summary>
		/// The question, which the contact of that name asks.
		/// </summary>
		public static void StoId(string tag)
		{
			Store("StoId", 0, 0, tag);
			int ask = ScriptManager.AddFunc(Ask);
			MenuContact.Add(tag, new MenuContact.ContactData(tag, () => new Rect(), () => ScriptManager.EventCall(ask)));
		}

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
		/// The condition of the next choice, on FlagManager value valueNo: mode 1 offers it while
		/// the value is 0, mode 2 while it is not.
		/// </summary>
		public static void Sif(int valueNo, int mode) { Store("Sif", valueNo, mode); }
		public static void Add(string tag) { Store("Add", 0, 0, tag); }

		/// <summary>
		/// The command the choice runs: the chapter method of that name; arg names its branch.
		/// </summary>
		public static void NextArg(int arg, string method) { Store("NextArg", arg, 0, method); }
		public static void NextSel() { Store("NextSel"); }

		/// <summary>
		/// Asks the question, offers the choices that their conditions allow and runs the chosen
		/// one's command; a choice with none gives the menu back.
		/// </summary>
		private static IEnumerator Ask()
		{
			Command question = script.Find(command => command.name == "StoId");
			Command para = script.Find(command => command.name == "ToPara");
			MessageWindowManager.Speak(question.text);
			yield return null;

			List<string> texts = new List<string>();
			List<string> methods = new List<string>();
			bool inPara = false;
			bool offered = false;
			foreach (Command command in script)
			{
				if (command.name == "StoP") inPara = command.arg0 == para.arg0;
				else if (!inPara) continue;
				else if (command.name == "Sif") offered = (FlagManager.GetValue(command.arg0) == 0) == (command.arg1 == 1);
				else if (command.name == "Add" && offered)
				{
					texts.Add(command.text);
					methods.Add(null);
				}
				else if (command.name == "NextArg" && offered) methods[methods.Count - 1] = command.text;
			}
			int chosen = 0;
			ScriptManager.StartSub(() => SelectManager.Select(texts, i => chosen = i));
			yield return null;

			if (methods[chosen] == null)
			{
				Menu.OperateEnableB();
				yield break;
			}
			CoroutineManager.StartCoroutine(Run(methods[chosen]));
		}

		/// <summary>
		/// Runs the chapter's command on the next frame, after the question's script has ended.
		/// </summary>
		private static IEnumerator Run(string method)
		{
			yield return null;
			foreach (MonoBehaviour chapter in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (chapter is ISilverChapter)
				{
					chapter.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(chapter, null);
				}
			}
		}
	}
}
