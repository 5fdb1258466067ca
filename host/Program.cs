// The start: does only the engine's part. It loads the first scene, "Logo" or the scene named as
// its argument (a debug chapter scene, "SoundPlayerTest"), and runs frames
// through the engine stand-in (stubs/UnityEngine), feeding it the input typed on standard input,
// one command a line (see README.md):
//   wait N          run N frames (60 frames = 1 s)
//   key NAME        tap a key (a KeyCode name: Return, Space, Escape, A...)
//   button NAME     tap an input button by name (Submit, SubmitKeyOnly, Cancel, up, down, ...)
//   press NAME / release NAME      hold or let go of a key
//   click NAME      click the active object of that name (or path)
//   type TEXT       type text
// Each other command is followed by 2 frames. The program ends when the game quits or input ends.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.RegisterAll();
		SceneManager.LoadScene(args.Length > 0 ? args[0] : "Logo");
		StandIn.Frame();
		string line;
		while (!StandIn.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
			int frames = 2;
			switch (command)
			{
				case "wait": frames = int.Parse(arg); break;
				case "key": StandIn.TapKey(Key(arg)); break;
				case "press": StandIn.PressKey(Key(arg)); break;
				case "release": StandIn.ReleaseKey(Key(arg)); break;
				case "button": StandIn.TapButton(arg); break;
				case "type": StandIn.TypeText(arg); break;
				case "click":
					GameObject target = GameObject.Find(arg);
					if (target == null) Console.WriteLine("[host] no active object " + arg);
					else StandIn.Click(target);
					break;
				default: Console.WriteLine("[host] unknown command: " + line); continue;
			}
			for (int i = 0; i < frames && !StandIn.QuitRequested; i++) StandIn.Frame();
		}
		return 0;
	}

	static KeyCode Key(string name)
	{
		return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
	}
}
