using System;

//---------------------------------------------------
//	シーケンサ
//---------------------------------------------------
/// <summary>
/// Runs one script at a time; a script is a call that runs its message through to the end.
/// </summary>
public class Sequencer
{
	private static Sequencer instance;

	private bool running;

	public static Sequencer GetInstance()
	{
		if (instance == null)
		{
			instance = new Sequencer();
		}
		return instance;
	}

	public void StartScript(Action script)
	{
		running = true;
		try
		{
			script();
		}
		finally
		{
			running = false;
		}
	}

	public bool IsEndScript()
	{
		return !running;
	}
}
