using System.Collections.Generic;
using System.Linq;
using SilverMenu;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The face windows of a chapter's speakers (FaceManager, from the chapter's Chapter/*_FaceManager):
// the speaker's face opens at a slot beside the message window as the message opens it, named, and
// closes with it; the contact faces (FaceContact) show their icons and contacts in the menu.
public class FaceWindowTest
{
	[Fact]
	public void ASpeakersFaceOpensBesideTheMessageWindowAndClosesWithIt()
	{
		Talk.Game();
		List<string> steps = Talk.Run("TALK_SUMIO");
		StandIn.RunFrames(60);

		FilmWindowBase face = FaceWindowManager.Instance.window;
		Rect message = MessageWindowManager.Instance.GetWindowRect();
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, face.GetState());
		// The message window sits in the upper left corner: the face goes to its right, level with it.
		Assert.Equal(new Rect(message.xMax + FilmWindowManager.MESFACE_SPLIT_W, message.y, FilmWindowManager.FACE_WIDTH, FilmWindowManager.FACE_HEIGHT), face.GetWindowRect());
		Assert.Equal(new[] { "SUMIO" }, Names());

		StandIn.TapButton("Submit");
		Assert.True(StandIn.RunUntil(() => steps.Count == 1, 120));
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, face.GetState());
	}

	[Fact]
	public void AFaceTakesTheFirstSlotNoOtherWindowCoversOrTheSlotTheChapterSets()
	{
		Talk.Game();
		// The 3D window, placed by hand over the slot right of the message window.
		Common.WindowGeneric<int>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<int>.SetXY(50, 56);
		Common.WindowGeneric<int>.SetWH(100, 30);
		Common.WindowGeneric<int>.OpenIM();
		FaceManager.SetFaceIndexPosition("KUSABI", 1, 2);
		FaceManager.SetFaceMode("INOMATA", FaceManager.FACE_MODE.FACE_DISABLE);
		Talk.Run("TALK_SUMIO", "TALK_KUSABI", "TALK_INOMATA");
		// The slot right of the message window is covered: the face goes below it, the next slot in
		// the order for a message window in the upper left corner that is on screen.
		StandIn.RunFrames(60);
		Rect message = MessageWindowManager.Instance.GetWindowRect();
		FilmWindowBase face = FaceWindowManager.Instance.window;
		Assert.Equal(new Vector2(message.x, message.yMax + FilmWindowManager.MESFACE_SPLIT_H), face.GetWindowRect().position);
		Assert.Equal(new[] { "SUMIO" }, Names());

		// A face the chapter places at a slot (right side, lowest) stands there.
		Story.Press("Submit", 60);
		message = MessageWindowManager.Instance.GetWindowRect();
		Assert.Equal(new Vector2(message.xMax + FilmWindowManager.MESFACE_SPLIT_W, message.yMax - FilmWindowManager.FACE_HEIGHT), face.GetWindowRect().position);
		Assert.Equal(new[] { "KUSABI" }, Names());

		// A face the chapter turns off shows no window.
		Story.Press("Submit", 60);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, MessageWindowManager.GetState());
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, face.GetState());
		Assert.Empty(Names());
	}

	[Fact]
	public void AContactFaceShowsItsIconAndContactWhereTheChapterSetsItToStay()
	{
		Talk.Game();
		List<string> called = new List<string>();
		ScriptManager.AddFunc(() => Called(called), 80);
		FaceContact.SetStayViewPoint("SUMIO", -2);
		FaceContact.EventId("SUMIO", 80);
		StandIn.RunFrames(60);
		FaceContactIcon icon = Object.FindObjectsOfType<FaceContactIcon>().Single();
		List<MenuContact.ContactData> contacts = new List<MenuContact.ContactData>();
		MenuContact.Operator.GetContactData(contacts);
		Assert.Equal("SUMIO", Assert.Single(contacts).title);
		contacts[0].callback();
		StandIn.RunFrames(2);
		Assert.Equal(new[] { "event 80" }, called);

		// Never to be met: the icon hides and the contact goes; back again and released, the icon is
		// gone.
		FaceContact.SetStayViewPoint("SUMIO", -1);
		StandIn.RunFrames(60);
		Assert.False(icon.gameObject.activeSelf);
		contacts.Clear();
		MenuContact.Operator.GetContactData(contacts);
		Assert.Empty(contacts);
		FaceContact.SetStayViewPoint("SUMIO", -2);
		StandIn.RunFrames(60);
		Assert.True(icon.gameObject.activeSelf);
		FaceContact.FaceRelease("SUMIO");
		StandIn.RunFrames(60);
		Assert.True(icon == null);
	}

	[Fact]
	public void AFaceWaitingForAnIconToHideShowsThoughAnotherFaceIsSetNeverToBeMet()
	{
		Talk.Game();
		FaceContact.SetStayViewPoint("SUMIO", -2);
		StandIn.RunFrames(60);
		// SUMIO's icon hides and HACHISUKA waits for it; MORIKAWA, not shown, is set never to be
		// met.
		FaceContact.SetStayViewPoint("SUMIO", -1);
		FaceContact.SetStayViewPoint("HACHISUKA", -2);
		FaceContact.SetStayViewPoint("MORIKAWA", -1);
		StandIn.RunFrames(60);
		List<MenuContact.ContactData> contacts = new List<MenuContact.ContactData>();
		MenuContact.Operator.GetContactData(contacts);
		Assert.Equal("HACHISUKA", Assert.Single(contacts).title);
	}

	static System.Collections.IEnumerator Called(List<string> called)
	{
		called.Add("event 80");
		yield return null;
	}

	// The names the face frame shows.
	static string[] Names()
	{
		return FaceWindowManager.Instance.manualFrame.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
	}
}
