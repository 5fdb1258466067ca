using System.Collections.Generic;
using UnityEngine;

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
}
