using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The window the choices of a chapter are shown in, placed among the other film windows. Its
/// branches hold one value for each choice that leads on.
/// </summary>
public class SelectManager : Common.WindowGeneric<SelectManager.WindowType>
{
	/// <summary>
	/// Names the select window's own closed WindowGeneric type, whose statics hold its window.
	/// </summary>
	public enum WindowType
	{
	}

	private static readonly List<int> branches = new List<int>();

	/// <summary>
	/// Builds the select window, with no branches yet.
	/// </summary>
	public static void Create()
	{
		new GameObject(typeof(SelectManager).ToString()).AddComponent<SelectManager>();
		branches.Clear();
	}

	/// <summary>
	/// Whether FilmWindowManager.ReAlloc may move the window: DISABLE keeps it where it is.
	/// </summary>
	public static void SetReAllocMode(FilmWindowManager.WIN_ALLOC alloc)
	{
		window._SetAutoPosition(alloc != FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
	}

	public static void AddBranch(int value)
	{
		branches.Add(value);
	}

	private static Text text;

	/// <summary>
	/// Opens the window with the choices, one a line, the one in focus marked; up and down move the
	/// focus, Submit chooses, and the window closes and hands over the index chosen.
	/// </summary>
	public static IEnumerator Select(List<string> choices, Action<int> chosen)
	{
		if (text == null)
		{
			text = new GameObject("SelectText").AddComponent<Text>();
			window.AddChild(text.rectTransform);
		}
		int focus = 0;
		OpenB();
		while (true)
		{
			string lines = string.Empty;
			for (int i = 0; i < choices.Count; i++)
			{
				lines += (i == focus ? "> " : "  ") + choices[i] + "\n";
			}
			text.text = lines;
			yield return null;
			if (SilverInput.GetSubmitButtonDown())
			{
				break;
			}
			if (SilverInput.GetButtonDown("down"))
			{
				focus = (focus + 1) % choices.Count;
			}
			if (SilverInput.GetButtonDown("up"))
			{
				focus = (focus + choices.Count - 1) % choices.Count;
			}
		}
		CloseB();
		chosen(focus);
	}
}
