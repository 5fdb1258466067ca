/*
 * Drives a four-entry information strip and a title item, sliding them off and back on as the
 * location text or the screen state changes. SetLocation stores four looked-up strings in
 * reserveText and starts LocationChange, which slides out the entries that change, swaps their
 * text, lays them out again and slides them back in. The ScreenIn and ScreenOut families show or
 * hide everything, either animated or at once, and the B variants hold script progress until the
 * motion ends. Each public entry point first stops every coroutine this component is running,
 * including item Move coroutines it started.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using LitJson;
using DG.Tweening;

public class InformationManager : MonoBehaviour
{
    [SerializeField] private InformationItem[] infoItems;
    [SerializeField] private InformationItem chapterItem;

    /// <summary>
    /// Holds the pending text for each of the four entries, indexed like infoItems; it is filled by
    /// SetLocation and read by every later sequence.
    /// </summary>
    private string[] reserveText;

    void Awake()
    {
		reserveText = new string[4];
		// OldUI reruns on each PropUI settings notification, and OnDestroy removes it again.
		SilverSettings.AddListener<SilverSettings.PropUI>(OldUI);
    }
    
	void OnDestroy()
	{
		SilverSettings.RemoveListener<SilverSettings.PropUI>(OldUI);
	}

	/// <summary>
	/// Recolors all items with the frame color and focuses only the last entry with non-empty text,
	/// without moving anything.
	/// </summary>
	private void OldUI()
    {
		try
		{
			int focusIndex = -1;
			for (int i = 0; i < 4; i++)
			{
				infoItems[i].SetColor(FilmWindowManager.GetFrameColor());
				if (infoItems[i].GetText() != string.Empty)
				{
					focusIndex = i;
				}
			}
			for (int i = 0; i < 4; i++)
			{
				if (i == focusIndex)
				{
					infoItems[i].SetFocus(true);
				}
				else
				{
					infoItems[i].SetFocus(false);
				}
			}
			chapterItem.SetColor(FilmWindowManager.GetFrameColor());
			chapterItem.SetFocus(true);
		}
		catch (NullReferenceException) { }
    }

	public void SetLocation(string info1, string info2, string info3, string info4)
    {
		reserveText[0] = MessageManager.GetString( info1 );
		reserveText[1] = MessageManager.GetString( info2 );
		reserveText[2] = MessageManager.GetString( info3 );
		reserveText[3] = MessageManager.GetString( info4 );

		// The title text is picked from the chapter value shifted by 8. A value that matches no
		// label leaves the previous title text in place.
		switch(SystemManager.GetChapter() + 8)
        {
			case SystemManager.Chapter.NONE: 
				chapterItem.SetText("Blanquamiento");
				break;
			case SystemManager.Chapter.P01_RDE:
				chapterItem.SetText(String.Empty);
				break;
			case SystemManager.Chapter.P02_RSP:
				chapterItem.SetText("Defunción");
				break;
			case SystemManager.Chapter.P03_RPA:
				chapterItem.SetText("KamuínDrome");
				break;
			case SystemManager.Chapter.P04_RKA:
				chapterItem.SetText("Desfile");
				break;
			case SystemManager.Chapter.P05_RLI:
				chapterItem.SetText("Espectro");
				break;
			case SystemManager.Chapter.P06_YAMI:
				chapterItem.SetText("Señuelo");
				break;
			case SystemManager.Chapter.T00_Lunatic + 8:
				chapterItem.SetText("Lunáticos");
				break;
			case SystemManager.Chapter.P01_RDE + 8:
				chapterItem.SetText("Yume");
				break;
			case SystemManager.Chapter.P02_RSP + 8:
				chapterItem.SetText("Hana");
				break;
			case SystemManager.Chapter.P03_RPA + 8: 
				chapterItem.SetText("Tsuki");
				break;
			case SystemManager.Chapter.P04_RKA + 8: 
				chapterItem.SetText("Ai");
				break;
			case SystemManager.Chapter.P05_RLI + 8: 
				chapterItem.SetText("Hikari");
				break;
			case SystemManager.Chapter.P06_YAMI + 8: 
				chapterItem.SetText("Yami");
				break;
		}

		// Stops any running change, so a new location started mid-animation restarts from the
		// items' current states.
		StopAllCoroutines();
		StartCoroutine(LocationChange());
    }

    /// <summary>
    /// Lays the entries out left to right with a 12-unit gap after each. With widths 100 and 80,
    /// entry 0 sits at x 0 and entry 1 at 112, and the next starts at 204. Empty entries still take
    /// their width.
    /// </summary>
    private void Reposition()
    {
        float x = 0;

		// Only the last non-empty entry gets focus. With texts "A", "B", "", "", index 1 is
		// focused.
		int focusIndex = -1;
		for(int i = 0; i < 4; i++)
        {
			infoItems[i].SetColor(FilmWindowManager.GetFrameColor());
			infoItems[i].SetX(x);
			x += infoItems[i].GetWidth();
			x += (float)12;

			if (infoItems[i].GetText() != string.Empty)
			{
				focusIndex = i;
			}
		}
		for(int i = 0; i < 4; i++)
        {
			if (i == focusIndex)
            {
				infoItems[i].SetFocus(true);
            }
			else
            {
				infoItems[i].SetFocus(false);
            }
        }
		chapterItem.SetColor(FilmWindowManager.GetFrameColor());
		chapterItem.SetFocus(true);
    }

	private IEnumerator LocationChange()
	{
		bool[] needsChange = new bool[4];

		// The first entry whose text differs or is hidden marks itself and every later entry for
		// change. If only entry 1 differs, entries 1 to 3 change and entry 0 is left as it is.
		if (infoItems[0].GetText() != reserveText[0] || infoItems[0].state == InformationItem.STATE.HIDE)
        {
			needsChange[0] = true;
			needsChange[1] = true;
			needsChange[2] = true;
			needsChange[3] = true;
        }
		else if (infoItems[1].GetText() != reserveText[1] || infoItems[1].state == InformationItem.STATE.HIDE)
		{
			needsChange[1] = true;
			needsChange[2] = true;
			needsChange[3] = true;
		}
		else if (infoItems[2].GetText() != reserveText[2] || infoItems[2].state == InformationItem.STATE.HIDE)
		{
			needsChange[2] = true;
			needsChange[3] = true;
		}
		else if (infoItems[3].GetText() != reserveText[3] || infoItems[3].state == InformationItem.STATE.HIDE)
		{
			needsChange[3] = true;
		}

		// The title is shown only while entry 0 has text, so an empty first entry slides it out.
		if(reserveText[0] == String.Empty && chapterItem.state != InformationItem.STATE.HIDE)
        {
			StartCoroutine(chapterItem.Move(0.0f, 156.0f));
		}

		// Entries slide out from last to first, each start 0.12 seconds after the previous one.
		for (int i = 3; i >= 0; i--)
        {
			if(needsChange[i] == true && infoItems[i].state != InformationItem.STATE.HIDE)
            {
				StartCoroutine(infoItems[i].Move(0.0f, 156.0f));
				yield return new WaitForSeconds(0.12f);
			}
		}

		// The i++ cancels the loop's decrement, so the same index is checked again each frame
		// until that entry reaches HIDE and only then gets its new text.
		for (int i = 3; i >= 0; i--)
		{
			if (needsChange[i] == false)
			{
				continue;
			}
			else if (infoItems[i].state == InformationItem.STATE.HIDE)
			{
				infoItems[i].SetText(reserveText[i]);
				continue;
			}
			else
			{
				yield return null;
				i++;
				continue;
			}
		}

		// One frame passes before Reposition reads the widths of the new texts.
		yield return null;
		Reposition();

		if (reserveText[0] != String.Empty && chapterItem.state != InformationItem.STATE.VIEW)
        {
			StartCoroutine(chapterItem.Move(156.0f, 0.0f));
		}

		for (int i = 0; i <= 3; i++)
		{
			if (needsChange[i] == true && reserveText[i] != String.Empty)
			{
				StartCoroutine(infoItems[i].Move(156.0f, 0.0f));
				yield return new WaitForSeconds(0.12f);
			}
		}

		// Here i-- cancels the increment, so the coroutine stays on one entry until it stops
		// moving, shows the pending text and, if non-empty, has reached VIEW.
		for (int i = 0; i <= 3; i++)
		{
			if (needsChange[i] == false)
			{
				continue;
			}
			else if (infoItems[i].state == InformationItem.STATE.MOVE ||
				infoItems[i].GetText() != reserveText[i] || (reserveText[i] != string.Empty && infoItems[i].state != InformationItem.STATE.VIEW))
			{
				yield return null;
				i--;
				continue;
			}
		}
	}

    /// <summary>
    /// Sets all pending texts at once and slides the title and the non-empty entries in from first
    /// to last, staggered by 0.12 seconds.
    /// </summary>
    private IEnumerator _ScreenIn()
	{
		for (int i = 0; i <= 3; i++)
		{
			infoItems[i].SetText(reserveText[i]);
		}

		yield return null;
		Reposition();
		StartCoroutine(chapterItem.Move(156.0f, 0.0f));

		for (int i = 0; i <= 3; i++)
		{
			if (reserveText[i] != String.Empty)
			{
				StartCoroutine(infoItems[i].Move(156.0f, 0.0f));
				yield return new WaitForSeconds(0.12f);
			}
		}
	}

	private IEnumerator _ScreenInB()
	{
		// The returned token must be passed back to SetBlock(false, block) to release this block.
		int block = ScriptManager.SetBlock(true);

        for (int i = 0; i <= 3; i++)
        {
			infoItems[i].SetText(reserveText[i]);
		}

		yield return null;
		Reposition();
		StartCoroutine(chapterItem.Move(156.0f, 0.0f));

		for (int i = 0; i <= 3; i++)
		{
			if (reserveText[i] != String.Empty)
			{
				StartCoroutine(infoItems[i].Move(156.0f, 0.0f));
				yield return new WaitForSeconds(0.12f);
			}
		}

		// Script progress stays blocked until the title and every non-empty entry report VIEW. An
		// empty entry never slides in, so it is not waited for.
		while (chapterItem.state != InformationItem.STATE.VIEW)
		{
			yield return null;
		}

		for (int i = 0; i <= 3; i++)
        {
			while (reserveText[i] != String.Empty && infoItems[i].state != InformationItem.STATE.VIEW)
            {
				yield return null;
            }
        }

		ScriptManager.SetBlock(false, block);
	}

	private IEnumerator _ScreenOut()
	{
		StartCoroutine(chapterItem.Move(0.0f, 156.0f));

		for (int i = 3; i >= 0; i--)
		{
			if (infoItems[i].state != InformationItem.STATE.HIDE) {
				StartCoroutine(infoItems[i].Move(0.0f, 156.0f));
				yield return new WaitForSeconds(0.12f);
			}
		}
	}

	/// <summary>
	/// Matches _ScreenOut but keeps script progress blocked until the title and all four entries
	/// report HIDE.
	/// </summary>
	private IEnumerator _ScreenOutB()
	{
		int block = ScriptManager.SetBlock(true);

		StartCoroutine(chapterItem.Move(0.0f, 156.0f));

		for (int i = 3; i >= 0; i--)
		{
			if (infoItems[i].state != InformationItem.STATE.HIDE)
			{
				StartCoroutine(infoItems[i].Move(0.0f, 156.0f));
				yield return new WaitForSeconds(0.12f);
			}
		}

		while (chapterItem.state != InformationItem.STATE.HIDE)
		{
			yield return null;
		}

		for (int i = 3; i >= 0; i--)
		{
			while (infoItems[i].state != InformationItem.STATE.HIDE)
			{
				yield return null;
			}
		}

		ScriptManager.SetBlock(false, block);
	}

	public void ScreenIn()
    {
		StopAllCoroutines();
		StartCoroutine(_ScreenIn());
    }

	public void ScreenInB()
    {
		StopAllCoroutines();
		StartCoroutine(_ScreenInB());
	}

	/// <summary>
	/// Places everything in its shown position at once. Y 0 is the same end point that Move(156, 0)
	/// reaches.
	/// </summary>
	public void ScreenInIM()
    {
		StopAllCoroutines();
		Reposition();
		chapterItem.SetY(0.0f);
		for (int i = 0; i <= 3; i++)
		{
			infoItems[i].SetY(0.0f);
		}
	}

	public void ScreenOut()
	{
		StopAllCoroutines();
		StartCoroutine(_ScreenOut());
	}

	public void ScreenOutB()
	{
		StopAllCoroutines();
		StartCoroutine(_ScreenOutB());
	}

	/// <summary>
	/// Y 156 is the hidden offset that the slide-out Move calls end at.
	/// </summary>
	public void ScreenOutIM()
    {
		StopAllCoroutines();
		chapterItem.SetY(156.0f);
		for(int i = 0; i <= 3; i++)
        {
			infoItems[i].SetY(156.0f);
        }
    }
}
