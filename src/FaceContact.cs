/*
 * Tracks character faces by tag and shows an icon for each one in one of two screen slots, based
 * on the camera's current viewpoint and direction. Public static calls change a face's viewpoint,
 * direction or script function and then check that face again. Camera events hide faces that stop
 * matching before the camera arrives, and check every face once it arrives. Static sets put
 * showing and hiding in order: while any icon is still hiding, and while two faces are shown, a
 * new face waits in a queue. Shown faces with a function become menu contacts that run that script
 * function.
 */
using Common;
using SolneVik;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FaceContact : MonoRectCached
{
	/// <summary>
	/// Anchored positions of the two icon slots. Slot 0 is the higher one.
	/// </summary>
	static readonly Vector2[] posArray = new[] { new Vector2(120, -140), new Vector2(120, -350) };
	/// <summary>
	/// Every known face, keyed by tag.
	/// </summary>
	static Dictionary<string, Face> faceDic = new Dictionary<string, Face>();
	/// <summary>
	/// Scratch list reused for sorting faces, emptied after each use.
	/// </summary>
	static List<Face> contactbuffer = new List<Face>();


	/// <summary>
	/// For viewPointIndex and viewPontDirection, -2 means any, -1 means never, and any other value
	/// must equal the camera's index. A functionIndex of -1 means the face has no menu contact.
	/// </summary>
	class Face : IComparable<Face>
	{
		public int viewPointIndex;
		public int viewPontDirection;
		public int functionIndex;
		public string tag;
		public int posIndex { get; private set; }

		FaceContactIcon icon;
		bool isShown;
		public bool IsShown { get { return isShown; } }

		public Face(string tag)
		{
			this.tag = tag;
			SetId();
		}
		public Face(string tag, int viewPointIndex, int viewPontDirection, int functionIndex)
		{
			this.viewPointIndex = viewPointIndex;
			this.tag = tag;
			this.viewPontDirection = viewPontDirection;
			this.functionIndex = functionIndex;
			SetId();
		}

		/// <summary>
		/// Sorts by slot, lowest first. Callers reverse the result, so slot 1 faces are handled
		/// first.
		/// </summary>
		public int CompareTo(Face other)
		{
			if (other.posIndex > posIndex) return -1;
			if (other.posIndex < posIndex) return 1;
			return 0;
		}

		void SetId()
		{
			// Each face builds its own icon from the live instance's template, so faces can only
			// be created after Awake has set instance. The listener tells the owner when the
			// icon's hide has finished.
			icon = instance.icon.Build();
			icon.AddListenerOnHide(() => OnFaceIconHide(this));
		}
		public void ShowUp()
		{
			if (!IsShown)
			{
				// The face leaves onHideFaces before it joins visibleFaces, so it is in at most
				// one of the two sets.
				onHideFaces.Remove(this);
				visibleFaces.Add(this);
				isShown = true;
				icon.ShowUp(tag);
				RegisterContact();
			}
		}
		public void Hide()
		{
			if (isShown)
			{
				onHideFaces.Add(this);
				visibleFaces.Remove(this);
				// A hidden face is removed from the menu contacts at once, while its icon goes on
				// hiding.
				SilverMenu.MenuContact.Remove(tag);
				isShown = false;
				icon.Hide();
			}
			else
			{
				// The queue is replaced only when this face was queued.
				var q = new Queue<Face>();
				// A face that is neither shown nor hiding may still be waiting in nextFace. The
				// queue is rebuilt without it so it cannot pop up later: A,B,C with this B becomes
				// A,C.
				if (nextFace.Contains(this))
				{
					foreach (var deq in nextFace)
					{
						if (deq != this) q.Enqueue(deq);
					}
					nextFace = q;
				}
			}
		}
		public void Move2Index(int index, Action onDone)
		{
			// If the icon is already moving, the face is placed at once and onDone runs right
			// away, without a second move.
			if (icon.isOnMove) {
				SetIndex(index);
				onDone();
				return;
			}
			// If the face is already in that slot, nothing moves and onDone is not called.
			if (posIndex != index)
			{
				var pos = posArray[index];
				icon.Move(pos, () =>
				{
					RegisterContact();
					onDone();
				});
			}
			// posIndex changes at once, before the move ends.
			posIndex = index;
		}
		public void SetIndex(int index)
		{
			posIndex = index;
			var pos = posArray[index];
			icon.SetPosition(pos);
			RegisterContact();
		}
		void RegisterContact()
		{
			// Only a shown face with a script function becomes a contact. Its rect is read from
			// the icon each time it is asked for.
			if (isShown && functionIndex != -1)
			{
				SilverMenu.MenuContact.ContactData contactData = new SilverMenu.MenuContact.ContactData(
					FaceManager.GetNameEN(tag),
					() => icon.GetCanvasRect(),
					(Action)delegate ()
					{
						ScriptManager.EventCall(functionIndex);
					});
				SilverMenu.MenuContact.Add(tag, contactData);
			}
		}
		public void Release()
		{
			Hide();
			// After hiding, this listener destroys the icon once its hide finishes.
			icon.AddListenerOnHide(()=>
			{
				OnFaceIconHide(this);
				Destroy(icon.gameObject);
			});
		}
	}


	/// <summary>
	/// The live component, whose serialized icon is the template for every Face icon.
	/// </summary>
	static FaceContact instance;
	[SerializeField]
	private FaceContactIcon icon;


	/// <summary>
	/// visibleFaces holds shown faces, onHideFaces holds faces whose hide has begun but not
	/// finished, and nextFace holds faces waiting to show.
	/// </summary>
	static HashSet<Face> visibleFaces = new HashSet<Face>();
	static HashSet<Face> onHideFaces = new HashSet<Face>();
	static Queue<Face> nextFace = new Queue<Face>();

	protected override void Awake()
	{
		base.Awake();

		instance = this;

		// faceDic is static and outlives this component, so a new instance starts with no faces.
		faceDic.Clear();
		Window3DGeneric<int>.AddToWindowHierarchy(cRectTransform, Vector3.zero);
		cRectTransform.SetSiblingIndex(1);
		Window3DGeneric<int>.CameraViewpointListenerAdd(OnCameraEvent);
		SilverMenu.Menu.OnOperateChangeAddListener(OnMenuOperationChanged);
	}

	void OnMenuOperationChanged(bool value, Action onDone)
	{
		onDone();
	}

	/// <summary>
	/// -2 shows the face at any viewpoint and also resets its direction to any. -1 hides it now and
	/// keeps it hidden. Any other value ties it to that viewpoint and checks it again.
	/// </summary>
	public static void SetStayViewPoint(string faceTag, int viewPointIndex = -2)
	{
		var fd = GetContactData(faceTag);

		switch (viewPointIndex)
		{
			case -2:
				fd.viewPointIndex = viewPointIndex;
				fd.viewPontDirection = -2;
				CheckFace(faceTag);
				break;
			case -1:
				faceDic[faceTag].Hide();
				fd.viewPointIndex = viewPointIndex;
				break;
			default:
				fd.viewPointIndex = viewPointIndex;
				CheckFace(faceTag);
				break;
		}
	}
	public static void SetStayDirection(string faceTag, int direction)
	{
		var fd = GetContactData(faceTag);
		fd.viewPontDirection = direction;
		// Setting a direction also places the face in slot 0 without animation, before checking it
		// again.
		fd.SetIndex(0);
		CheckFace(faceTag);
	}

	public static void EventId(string faceTag, int functionIndex)
	{
		var fd = GetContactData(faceTag);
		fd.functionIndex = functionIndex;
		// -1 removes the contact now. Any other value is registered only the next time
		// RegisterContact runs, on ShowUp or a slot change.
		if (functionIndex == -1)
		{
			SilverMenu.MenuContact.Remove(faceTag);
		}
		CheckFace(faceTag);
	}


	void LateUpdate()
	{
		AllignSizeAndPos();
	}


	static Face GetContactData(string faceTag)
	{
		// An unknown tag gets a face with viewPointIndex, viewPontDirection and functionIndex all
		// 0, because the one-argument constructor leaves them at their defaults.
		if (!faceDic.TryGetValue(faceTag, out Face face))
		{
			face = new Face(faceTag);
			faceDic.Add(faceTag, face);
		}
		return face;
	}
	static bool isHidden = false;
	void OnCameraEvent(Camera3D.ViewPointEventData arg0)
	{
		switch (arg0.eventType)
		{
			case Camera3D.ViewPointEvent.LeaveMove:
			case Camera3D.ViewPointEvent.LeaveDir:

				break;
			case Camera3D.ViewPointEvent.Canceled:
				
				break;
			// Before the camera arrives, shown faces tied to another viewpoint or direction are
			// hidden. For example, a face with viewPointIndex 3 hides when the camera heads for
			// viewpoint 5. The set is copied first because Hide removes faces from it during the
			// loop.
			case Camera3D.ViewPointEvent.WillArriveMove:
			case Camera3D.ViewPointEvent.WillArriveDir:
				if (!isHidden)
				{
					var faceArray = new Face[visibleFaces.Count];
					visibleFaces.CopyTo(faceArray);
					for (int i = 0, imax = faceArray.Length; i < imax; i++)
					{
						var face = faceArray[i];
						
						int vpIndex = face.viewPointIndex;
						int vpDir = face.viewPontDirection;
						bool isPosFalse = vpIndex >= 0 && vpIndex != arg0.viewPointIndex;
						bool isDirFalse = vpDir >= 0 && vpDir != arg0.directionIndex;
						if (isPosFalse || isDirFalse)
						{
							face.Hide();
						}
					}
				}
				break;

			// On arrival every face is checked again, which shows the ones that now match.
			case Camera3D.ViewPointEvent.ArriveMove:
			case Camera3D.ViewPointEvent.ArriveDir:
				if (!isHidden)
				{
					CheckAll();
				}
				break;
			default:
				break;
		}
	}

	static void HideAll(bool exceptPermanent)
	{
		foreach (var item in faceDic)
		{
			HideFace(item.Key);
		}
	}
	static void CheckAll()
	{
		// Faces are checked from slot 1 down to slot 0.
		contactbuffer.AddRange(faceDic.Values);
		contactbuffer.Sort();
		contactbuffer.Reverse();
		for (int i = 0, imax = contactbuffer.Count; i < imax; i++)
		{
			CheckFace(contactbuffer[i].tag);
		}
		contactbuffer.Clear();
	}
	
	static void AllignSizeAndPos()
	{
		// Runs every LateUpdate and keeps the rect exactly the size of its anchors, with no
		// offset.
		instance.cRectTransform.sizeDelta = Vector3.zero;
		instance.cRectTransform.anchoredPosition = Vector3.zero;
	}

	/// <summary>
	/// Returns a copy ordered from slot 1 down to slot 0 and leaves contactbuffer empty.
	/// </summary>
	static Face[] GetSortedContactList()
	{
		contactbuffer.Clear();
		contactbuffer.AddRange(faceDic.Values);
		contactbuffer.Sort();
		contactbuffer.Reverse();
		var array = contactbuffer.ToArray();
		contactbuffer.Clear();
		return array;
	}

	/// <summary>
	/// Shows the face if it matches the camera's current indices. Otherwise it hides the face only
	/// when the face is shown, so a face that is merely waiting in nextFace stays there.
	/// </summary>
	static void CheckFace(string faceTag)
	{
		var fd = faceDic[faceTag];
		var cameraIndex = Window3DGeneric<int>.GetCameraViewpointIndex();
		var cameraDir = Window3DGeneric<int>.GetCameraDirection();
		if (CheckFace(faceTag, cameraIndex, cameraDir))
		{
			ShowFace(faceTag);
		}
		else if (fd.IsShown)
		{
			HideFace(faceTag);
		}

		
	}
	/// <summary>
	/// Both tests must pass. (-2, 4) against camera (7, 4) is true. Any face with -1 in either
	/// field is false, and an unknown tag is false.
	/// </summary>
	static bool CheckFace(string faceTag, int viewPointIndex, int directionIndex)
	{
		if (!faceDic.ContainsKey(faceTag))
		{
			return false;
		}
		var fd = faceDic[faceTag];
		var isSameIndex = false;
		var isSameDir = false;

		switch (fd.viewPointIndex)
		{
			case -2:
				isSameIndex = true;
				break;
			case -1:
				isSameIndex = false;
				break;
			default:
				isSameIndex = fd.viewPointIndex == viewPointIndex;
				break;
		}
		switch (fd.viewPontDirection)
		{
			case -2:
				isSameDir = true;
				break;
			case -1:
				isSameDir = false;
				break;
			default:
				isSameDir = fd.viewPontDirection == directionIndex;
				break;
		}
		return isSameIndex && isSameDir;
	}


	static void ShowFace(string faceTag)
	{
		var fd = faceDic[faceTag];
		if (visibleFaces.Contains(fd))
		{
			return;
		}
		// While any icon is still hiding, only a face that is itself in the middle of hiding comes
		// straight back. All others wait in nextFace until OnFaceIconHide empties it.
		if (onHideFaces.Count > 0)
		{
			if (onHideFaces.Contains(fd))
			{
				fd.ShowUp();
			}
			else
			{
				nextFace.Enqueue(fd);
			}
			return;
		}
		switch (visibleFaces.Count)
		{
			case 0:
				
				fd.ShowUp();
				break;
			case 1:
				// One face is shown and this one is in slot 0. If the shown face is tied to a
				// viewpoint, it slides to slot 1 and this face appears in slot 0 after the move.
				// Otherwise this face takes slot 1.
				if (fd.posIndex == 0)
				{
					Face existingFace = null;
					foreach (var existing in visibleFaces)
					{
						existingFace = existing;
						break;
					}
					if (existingFace.viewPointIndex >= 0)
					{
						existingFace.Move2Index(1, () =>
						{
							fd.ShowUp();
							// faceDic is rebuilt with this tag added first, and its menu contact
							// is moved to the top.
							var newfaceDic = new Dictionary<string, Face>();
							newfaceDic.Add(fd.tag, fd);
							foreach (var item in faceDic)
							{
								if (item.Key != fd.tag)
								{
									newfaceDic.Add(item.Key, item.Value);
								}
							}
							faceDic = newfaceDic;
							SilverMenu.MenuContact.PutContactOnTop(fd.tag);
						});
					}
					else
					{
						fd.SetIndex(1);
						fd.ShowUp();
					}
				}
				else
				{
					fd.ShowUp();
				}

				break;
			case 2:
				// With two faces shown, the new face waits for a slot.
				nextFace.Enqueue(fd);
				break;
			default:
				fd.ShowUp();
				break;
		}
	}
	static void OnFaceIconHide(Face face)
	{
		onHideFaces.Remove(face);
		// This runs only when the last pending hide finishes. icount is read first, so faces that
		// ShowFace queues again wait for the next round instead of looping. With nothing queued,
		// the first visible face slides back to slot 0 if it sits in slot 1.
		if (onHideFaces.Count == 0)
		{
			if (nextFace.Count > 0)
			{
				var icount = nextFace.Count;
				for (int i = 0; i < icount; i++)
				{
					var n = nextFace.Dequeue();
					ShowFace(n.tag);
				}
			}
			else if(visibleFaces.Count > 0)
			{
				foreach (var fd in visibleFaces)
				{
					if (fd.posIndex == 1)
					{
						fd.Move2Index(0, () => { });
					}
					break;
				}
			}
		}
	}


	static void HideFace(string faceTag)
	{
		faceDic[faceTag].Hide();
	}

	/// <summary>
	/// Hides the face, has its icon destroyed once the hide ends, and forgets the tag. Unknown tags
	/// are ignored.
	/// </summary>
	public static void FaceRelease(string tag)
	{
		if (faceDic.ContainsKey(tag))
		{
			faceDic[tag].Release();
			faceDic.Remove(tag);
		}
	}
	public static void FaceReleaseAll()
	{
		foreach (var item in faceDic.Values.ToArray())
		{
			item.Release();
		}
		faceDic.Clear();
	}

	/// <summary>
	/// Clears all static state and removes both listeners.
	/// </summary>
	void OnDestroy()
	{
		instance = null;
		faceDic.Clear();
		visibleFaces.Clear();
		onHideFaces.Clear();
		nextFace.Clear();

		Window3DGeneric<int>.CameraViewpointListenerRemove(OnCameraEvent);
		SilverMenu.Menu.OnOperateChangeRemoveListener(OnMenuOperationChanged);
	}

	/// <summary>
	/// Stores only each face's tag and rules, not its slot or whether it was shown. Load rebuilds
	/// the faces and lets CheckAll decide which ones show.
	/// </summary>
	public class SaveData
	{
		public FaceContactData[] faceContactList;
		
		public SaveData()
		{ }

		public void Save()
		{
			// Faces are saved in order from slot 1 down to slot 0.
			var array = GetSortedContactList();
			faceContactList = new FaceContactData[array.Length];
			for (int i = 0, imax = array.Length; i < imax; i++)
			{
				var fd = array[i];
				var item = new FaceContactData();
				item.viewPontDirection = fd.viewPontDirection;
				item.viewPointIndex = fd.viewPointIndex;
				item.tag = fd.tag;
				item.functionIndex = fd.functionIndex;
				faceContactList[i] = item;
			}
		}
		public void Load()
		{
			// Existing faces are released first. Dictionary.Add throws if faceContactList repeats
			// a tag.
			FaceReleaseAll();
			for (int i = 0, imax = faceContactList.Length; i < imax; i++)
			{
				var item = faceContactList[i];
				faceDic.Add(item.tag, new Face(item.tag, item.viewPointIndex, item.viewPontDirection, item.functionIndex));
			}
			CheckAll();
		}


		public class FaceContactData
		{
			public string tag;
			public int viewPointIndex;
			public int viewPontDirection;
			public int functionIndex;

			public FaceContactData()
			{ }
		}
	}

	/// <summary>
	/// Tags of the faces, by name.
	/// </summary>
	public static class FaceObject
	{
		public const string SUMIO = "SUMIO";
		public const string KUSABI = "KUSABI";
		public const string SAKAGUCHI = "SAKAGUCHI";
		public const string KOUSAKA = "KOUSAKA";
	}

	/// <summary>
	/// The viewpoint symbols that mark where a face waits to be met.
	/// </summary>
	public static class FACEMASK_MOVETARGET_ID
	{
		public const int KOUI = 10;
	}

	/// <summary>
	/// Brings in the face of a 3D character: its body, the object named by the tag, stands at x, y,
	/// z from its parent, and its icon shows at every viewpoint.
	/// </summary>
	public static void FaceInGeneric(string faceTag, float x, float y, float z)
	{
		// GameObject.Find matches only active objects by name, so the tag must name an active
		// object in the scene.
		GameObject.Find(faceTag).transform.localPosition = new Vector3(x, y, z);
		SetStayViewPoint(faceTag, -2);
	}

	/// <summary>
	/// The face turns to the player: its icon shows at every viewpoint, and the script waits frame
	/// frames.
	/// </summary>
	public static void AutoLookB(string faceTag, int frame)
	{
		SetStayViewPoint(faceTag, -2);
		// SetBlock(true) returns a handle that WaitFrame hands back after frame frames. With frame
		// 0, the loop yields nothing before the release.
		int block = ScriptManager.SetBlock(true);
		CoroutineManager.StartCoroutine(WaitFrame(frame, block));
	}

	static System.Collections.IEnumerator WaitFrame(int frame, int block)
	{
		for (int i = 0; i < frame; i++)
		{
			yield return null;
		}
		ScriptManager.SetBlock(false, block);
	}
}
