/*
 * Keeps a fixed set of film windows, each of which can host one visual-scene prefab at a time, and
 * routes script commands to them by prefab name. Create loads a prefab chosen by chapter and
 * language, parents it under the first free window's mask, and records the window index and scene
 * component in a dictionary keyed by name. Destroy undoes this and frees the slot. Most other
 * static methods look the name up and forward the call to the scene component or to its window, so
 * a name must be created before use and is invalid after Destroy. Instance is set in Awake and
 * serves every static call, and SaveData stores the live names and replays them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// All static wrappers go through Instance, so calling any of them before Awake has run throws
/// NullReferenceException.
/// </summary>
public class VisualSceneManager : MonoBehaviour
{
  /// <summary>
  /// The component that awoke last holds this field; nothing in this class clears it.
  /// </summary>
  public static VisualSceneManager Instance;

  [SerializeField]
  private FilmWindowBase[] window;


  /// <summary>
  /// Parallel to window: an entry is true while that slot hosts a scene. _Create sets it and
  /// _Destroy clears it.
  /// </summary>
  private bool[] windowUse;

  /// <summary>
  /// Maps a prefab name to its live scene; each name can be present only once, because
  /// Dictionary.Add throws on a duplicate key.
  /// </summary>
  private Dictionary<String, VSceneData> vsceneDic = new Dictionary<String, VSceneData>();

	/// <summary>
	/// Resources subfolder for the current chapter, used to build paths such as
	/// VisualScene/01_Dec/name. Chapters not listed give an empty string, and the setter discards
	/// any value.
	/// </summary>
	private string ChapterFolder
	{
		get
		{
			switch(SystemManager.GetChapter())
			{
			case SystemManager.Chapter.T00_Lunatic:
				return "00_Lun";
			case SystemManager.Chapter.T01_Decoyman:
				return "01_Dec";
			case SystemManager.Chapter.T02_Spectoram:
				return "02_Spe";
			case SystemManager.Chapter.T03_Parade:
				return "03_Par";
			case SystemManager.Chapter.T04_Kamuidrome:
				return "04_Kam";
			case SystemManager.Chapter.T05_Lifecut:
				return "05_Lif";
			case SystemManager.Chapter.T06_Danwa:
				return "06_Niw";
			case SystemManager.Chapter.T07_Whiteout:
				return "07_Whi";
			case SystemManager.Chapter.P01_RDE:
				return "P01_RDE";
			case SystemManager.Chapter.P02_RSP:
				return "P02_RSP";
			case SystemManager.Chapter.P03_RPA:
				return "P03_RPA";
			case SystemManager.Chapter.P04_RKA:
				return "P04_RKA";
			case SystemManager.Chapter.P05_RLI:
				return "P05_RLI";
			case SystemManager.Chapter.P06_YAMI:
				return "P06_YAMI";
			}

			return string.Empty;
		}
		set
		{
		}
	}

	/// <summary>
	/// Serializable snapshot of which scenes are live: it holds names only, with no window, colour,
	/// position or animation state.
	/// </summary>
	[Serializable]
	public class SaveData
	{
        public string[] visuals;

        public SaveData()
        {
        }

        public void Save()
        {
            // Copies the current keys; with no live scenes this is a zero-length array.
            visuals = GetAllVisualKeys();
        }

        public void Load()
        {
            // Replays Create for each stored name, so each scene is reloaded from Resources and
            // takes the first free window in turn, which need not be the window it held before.
            // Needs Instance to be set and visuals to be non-null.
            for (int i = 0,n=visuals.Length; i < n; i++)
            {
                Create(visuals[i]);
            }
        }
	}


  void Awake()
  {
    Instance = this;

    // Every slot starts free (false).
    windowUse = new bool[window.Length];
  }

  void Start()
  {
    // Gives each window face framing and a priority that rises with its index: window 0 gets 16
    // and window 2 gets 18.
    for(int i=0;i<window.Length;i++)
    {
      window[i].setFrameType(FilmWindowBase.FrameType.WINDOW_FACE);
      window[i].SetPriority(16 + i);
    }
  }

	public static void Create(string prefabName)
	{
    Instance._Create(prefabName);
	}

	public void _Create(string prefabName)
	{
		GameObject original = null;

    // Lookup goes English first, then the non-HD _OLD variant, then the plain name, each under
    // VisualScene/<chapter>/. For example, an English request for opA in T01 with HD off tries
    // 01_Dec/opA_EN, then 01_Dec/opA_OLD, then 01_Dec/opA.
    if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH)
    {
      original = (GameObject)Resources.Load("VisualScene/"+ChapterFolder+"/" + prefabName + "_EN");
    }

    // The non-HD variant is tried only when no English variant was loaded and HD is off; if it is
    // missing (null), loading falls through to the plain prefab.
    if(original == null && !SilverSettings.PropCG.IsHD())
    {
      original = (GameObject)Resources.Load("VisualScene/" + ChapterFolder + "/" + prefabName + "_OLD");
    }


    if (original == null)
    {
      original = (GameObject)Resources.Load("VisualScene/" + ChapterFolder + "/" + prefabName);
    }

    // If none of the three loads succeeded, original is null and Instantiate throws, so nothing is
    // registered.
    GameObject obj = (GameObject)Instantiate(original, new Vector3(0, 0, 0), Quaternion.identity);

    // Slots are scanned in array order, so the lowest free index is taken.
    for (int i = 0; i < windowUse.Length; i++)
    {
      if (windowUse[i] == false)
      {             
        GameObject mask_obj = window[i].GetMaskObject();
        // SetParent keeps the world transform by default, so the lines below reset the scale to 1,
        // z to 0 and the anchored position to the mask's origin.
        obj.transform.SetParent(mask_obj.transform);

        RectTransform rect_transform = obj.GetComponent<RectTransform>();
        rect_transform.localScale = new Vector3(1, 1, 1);
        rect_transform.localPosition = new Vector3(rect_transform.localPosition.x, rect_transform.localPosition.y, 0);
        rect_transform.anchoredPosition = new Vector2(0,0);

        // Registration must come before _WindowAdjustTexSize, which looks the name up in
        // vsceneDic. A name that is already registered makes Add throw here.
        vsceneDic.Add(prefabName, new VSceneData(i, obj, obj.GetComponent<VisualScene>()));
        // Sizes the window and the scene rect to sprite 0's texture rect in raw pixels, through
        // the float SetWH overload.
        _WindowAdjustTexSize(prefabName, 0);

        windowUse[i] = true;

        // New scenes start with LU allocation and automatic positioning, the same settings
        // SetAllocMode applies for WINDOW_ALLOC_ENABLE.
        window[i]._SetAllocPos( FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU );
        window[i]._SetAutoPosition(true);
        break;
      }
    }    
	}


  public static void Destroy(string prefabName)
  {
    Instance._Destroy(prefabName);
  }

  public void _Destroy(string prefabName)
  {
    // Throws KeyNotFoundException for a name that was never created or was already destroyed.
    VSceneData vscene_data = vsceneDic[prefabName];
    // This resolves to UnityEngine.Object.Destroy, not to the static Destroy(string) above,
    // because the argument is a GameObject; the object is removed at the end of the frame.
    Destroy(vscene_data.vsceneObject);    
    windowUse[vscene_data.windowNum] = false;
    // Stopping the window's coroutines cancels any open, close, move, size or fade that the static
    // helpers below started on it; the fade alpha is then set to 0 before the slot can be reused.
    window[vscene_data.windowNum].StopAllCoroutines();
    window[vscene_data.windowNum].SetFadeAlpha(0.0f);
		// Removing the key lets the same name be created again.
		vsceneDic.Remove(prefabName);
  }


  /// <summary>
  /// Script colour values are scaled by 1/128, so 128 maps to 1.0, 64 to 0.5 and 255 to about 1.99;
  /// alpha is fixed at 1.
  /// </summary>
  public static void SetRGB(string prefabName, int objNo, int r, int g, int b)
  {
    float _r = r/128f;
    float _g = g / 128f;
    float _b = b / 128f;
    Instance._SetRGB(prefabName, objNo, _r, _g ,_b);
  }

  public void _SetRGB(string prefabName, int objNo, float r, float g, float b)
  {
    vsceneDic[prefabName].vscene.SetColor(objNo, new Color(r, g, b, 1));
  }

  /// <summary>
  /// Uses the same 1/128 scaling for RGB, but alpha passes through exactly as given.
  /// </summary>
  public static void SetRGBA(string prefabName, int objNo, int r, int g, int b, float a)
  {
    float _r = r / 128f;
    float _g = g / 128f;
    float _b = b / 128f; 
    Instance._SetRGBA(prefabName, objNo,_r, _g, _b, a);
  }

  public void _SetRGBA(string prefabName, int objNo, float r, float g, float b, float a)
  {
    vsceneDic[prefabName].vscene.SetColor(objNo, new Color(r, g, b, a));
  }

  /// <summary>
  /// As SetRGB, but reaches SetFadeColor on the scene instead of SetColor.
  /// </summary>
  public static void SetFadeRGB(string prefabName, int objNo, int r, int g, int b)
  {
    float _r = r / 128f;
    float _g = g / 128f;
    float _b = b / 128f;
    Instance._SetFadeRGB(prefabName, objNo, _r, _g, _b);
  }

  public void _SetFadeRGB(string prefabName, int objNo, float r, float g, float b)
  {
    vsceneDic[prefabName].vscene.SetFadeColor(objNo , new Color(r, g, b, 1));
  }

  public static void SetFadeRGBA(string prefabName, int objNo, int r, int g, int b, float a)
  {
    float _r = r / 128f;
    float _g = g / 128f;
    float _b = b / 128f;  
    Instance._SetFadeRGBA(prefabName, objNo, _r, _g ,_b, a);
  }

  public void _SetFadeRGBA(string prefabName, int objNo, float r, float g, float b, float a)
  {
    vsceneDic[prefabName].vscene.SetFadeColor(objNo , new Color(r, g, b, a));
  }

  /// <summary>
  /// Forwards to StartFade on the scene, passing the speed unchanged.
  /// </summary>
  public static void SetFadeSpeed(string prefabName, int objNo, int speed)
  {
    Instance._SetFadeSpeed(prefabName, objNo, speed);
  }

  public void _SetFadeSpeed(string prefabName, int objNo, int speed)
  {
    vsceneDic[prefabName].vscene.StartFade(objNo , speed);
  }

  /// <summary>
  /// objNo and animNo default to 0, so SetAnimation(name) selects animation 0 on object 0.
  /// </summary>
  public static void SetAnimation(string prefabName, int objNo = 0, int animNo = 0)
  {
    Instance._SetAnimation(prefabName, objNo, animNo);
  }

  public void _SetAnimation(string prefabName, int objNo, int animNo)
  {
    vsceneDic[prefabName].vscene.SetAnimationNo(objNo, animNo);
  }

  public static void StopCoroutine(string prefabName)
  {
    Instance._StopCoroutine(prefabName);
  }

  /// <summary>
  /// Stops coroutines on the host window, not on the scene component.
  /// </summary>
  public void _StopCoroutine(string prefabName)
  {
    VSceneData vscene_data = vsceneDic[prefabName];
    window[vscene_data.windowNum].StopAllCoroutines();
  }


  public static void SetKeyFrame(string prefabName, int objNo, int keyFrameNo)
  {
    Instance._SetKeyFrame(prefabName,objNo,keyFrameNo);
  }

  public void _SetKeyFrame(string prefabName, int objNo, int keyFrameNo)
  {
    vsceneDic[prefabName].vscene.SetKeyFrame(objNo, keyFrameNo);
  }


  public static bool IsFade(string prefabName, int objNo)
  {
    return Instance._IsFade(prefabName, objNo);
  }

  public bool _IsFade(string prefabName, int objNo)
  {
      return vsceneDic[prefabName].vscene.IsFade(objNo);
  }


  /// <summary>
  /// This overload, which takes an object number, moves one object inside the scene; the
  /// three-argument SetXY overloads further down move the window.
  /// </summary>
  public static void SetXY(string prefabName, int objNo, int x, int y)
  {
    Instance._SetXY(prefabName, objNo, x, y);
  }

  public void _SetXY(string prefabName, int objNo, int x, int y)
  {
    vsceneDic[prefabName].vscene.SetXY(objNo, x, y);
  }

  public static void SetRepeat(string prefabName, int objNo, bool kind)
  {
    Instance._SetRepeat(prefabName, objNo, kind);
  }

  public void _SetRepeat(string prefabName, int objNo, bool flag)
  {
    vsceneDic[prefabName].vscene.SetRepeat( objNo, flag );
  }

  public static void SetScale(string prefabName, int objNo, float x, float y)
  {
    Instance._SetScale(prefabName, objNo, x, y);
  }

  public void _SetScale(string prefabName, int objNo, float x, float y)
  {
    vsceneDic[prefabName].vscene.SetScale(objNo, x, y);
  }

  public static void SetFixSize(string prefabName, int objNo, float w, float h)
  {
    Instance._SetFixSize(prefabName, objNo, w, h);
  }

  public void _SetFixSize(string prefabName, int objNo, float w, float h)
  {
    vsceneDic[prefabName].vscene.SetFixSize(objNo, w, h);
  }

  public static void WindowAdjustTexSize(string prefabName, int textureNo)
  {
    Instance._WindowAdjustTexSize(prefabName, textureNo);
  }

  public void _WindowAdjustTexSize(string prefabName, int textureNo)
  {
    VSceneData vscene_data = vsceneDic[prefabName];
    Sprite sprite = vscene_data.vscene.GetSprite(textureNo);
    SetWH(prefabName, sprite.textureRect.width, sprite.textureRect.height);
  }

  /// <summary>
  /// Changes the host window's priority, replacing the 16+index value set in Start.
  /// </summary>
  public static void SetPriority(string prefabName, int priority)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].SetPriority(priority);
  }

  /// <summary>
  /// The coroutine runs on this manager, so stopping a window's coroutines or destroying the scene
  /// does not end it; only setting VirusStop to true does.
  /// </summary>
  public static void Virus(string prefabName)
  {
    Instance.StartCoroutine(Instance._Virus(prefabName));
  }

  /// <summary>
  /// Shared by all runs. Each run resets it to false at start, so it must be set after Virus is
  /// called.
  /// </summary>
  public static bool VirusStop = false;

  private IEnumerator _Virus(string prefabName)
  {
    VirusStop = false;

    // Pre-builds 100 inactive clones of the scene's object 0, parented to this manager at triple
    // scale, so that showing one later only takes a position and SetActive.
    int max = 100;
    GameObject[] obj = new GameObject[max];
    RectTransform[] re = new RectTransform[max];

    for (int i = 0; i < max; i++)
    {
      // The name must still be registered when Virus starts; after this loop the coroutine no
      // longer uses it.
      obj[i] = (GameObject)Instantiate(vsceneDic[prefabName].vscene.GetGameObject(0), Vector3.zero, Quaternion.identity);
      re[i] = obj[i].GetComponent<RectTransform>();
      obj[i].transform.SetParent(transform);
      obj[i].transform.localScale = new Vector3(3, 3, 3);
      obj[i].transform.localPosition = new Vector3(0, 0, 0);
      obj[i].SetActive(false);
    }

    // timer starts equal to wait, so the first clone appears on the first pass. Each firing lowers
    // wait by 0.3 with a floor of 0.3, so the gaps run about 1.7, 1.4, 1.1, 0.8 and 0.5 seconds,
    // then 0.3 from then on.
    float wait = 2.0f;
    float timer = 2.0f;
    int cnt = 0;

    while (!VirusStop)
    {  
      if (timer >= wait)
      {        
        timer = 0;
        wait -= 0.3f;
        wait = Mathf.Max(wait, 0.3f);

        // Once all 100 clones are shown, each firing shifts positions down one slot, dropping the
        // oldest, and gives the last clone a new random spot, so 100 stay visible.
        if (cnt >= obj.Length)
        {
          SoundPlayer.PlayOnceSE("SE_BUZZER", 0.5f, 1.0f);

          for (int i = 0; i < obj.Length - 1; i++)
          {
            re[i].anchoredPosition = new Vector2(re[i + 1].anchoredPosition.x, re[i + 1].anchoredPosition.y);
          }
          // x is drawn from -320 to 2240 and y from 0 down to -1440, in anchored coordinates under
          // this manager.
          re[obj.Length - 1].anchoredPosition = new Vector2(UnityEngine.Random.Range(-320f, 2240f), UnityEngine.Random.Range(0f, -1440f));
        }
        else
        {
          SoundPlayer.PlayOnceSE("SE_BUZZER", 0.5f, 1.0f);
          re[cnt].anchoredPosition = new Vector2(UnityEngine.Random.Range(-320f, 2240f), UnityEngine.Random.Range(0f, -1440f));
          obj[cnt].SetActive(true);
          cnt++;
        }
      }

      yield return null;
      // Time is added after the yield, so each pass of the loop counts one frame's delta.
      timer += Time.deltaTime;
    }

    // Destroys all 100 clones, including those never shown.
    for (int i = 0; i < max; i++)
    {
      Destroy(obj[i]);
    }

    yield return null;
  }




  //枠操作/////////////////////

  public static void SetXY(string prefabName, int x, int y)
  {
    // Moves the host window. Int coordinates go through SilverCalc.AdjustX/AdjustY, so SetXY(name,
    // 10, 20) and SetXY(name, 10f, 20f) can place it differently.
    Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetXY(SilverCalc.AdjustX(x, true), SilverCalc.AdjustY(y, true) );
  }

  public static void SetXY( string prefabName, float x, float y)
  {
    // Float coordinates reach the window unchanged.
    Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetXY(x, y );
  }

  /// <summary>
  /// Resizes the window and the scene's RectTransform to the same adjusted size, keeping the two in
  /// step.
  /// </summary>
  public static void SetWH(string prefabName, int w, int h)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetWH(SilverCalc.AdjustW(w), SilverCalc.AdjustH(h), true);

    VSceneData vscene_data = Instance.vsceneDic[prefabName];
    RectTransform rtransform = vscene_data.vscene.GetComponent<RectTransform>();    
    rtransform.sizeDelta = new Vector2(SilverCalc.AdjustW(w), SilverCalc.AdjustH(h));
  }
  /// <summary>
  /// Float sizes are applied unadjusted to both; _WindowAdjustTexSize uses this overload.
  /// </summary>
  public static void SetWH(string prefabName, float w, float h)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetWH(w, h, true);

    VSceneData vscene_data = Instance.vsceneDic[prefabName];
    RectTransform rtransform = vscene_data.vscene.GetComponent<RectTransform>();
    rtransform.sizeDelta = new Vector2(w, h);
  }
  /// <summary>
  /// Each of these helpers activates the window first and runs the animation as a coroutine on the
  /// window itself, so _Destroy or StopCoroutine for that name cancels it.
  /// </summary>
  public static void Open(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._Open());
  }
  /// <summary>
  /// Returns null at once; the coroutine is started but not awaited.
  /// </summary>
  public static object OpenB(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._OpenB());
    return null;
  }
  public static void OpenIM(string prefabName) {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._OpenIM());
  }
  public static void Close(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._Close());
  }
  public static object CloseB(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._CloseB());
    return null;
  }

  public static void CloseIM(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._CloseIM());
  }
  /// <summary>
  /// Move and Size scale their values with AdjustW/AdjustH.
  /// </summary>
  public static void Move(string prefabName, int x, int y)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._Move(SilverCalc.AdjustW(x), SilverCalc.AdjustH(y)));
  }

  public static void MoveB(string prefabName, int x, int y)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._MoveB(SilverCalc.AdjustW(x), SilverCalc.AdjustH(y)));
  }
  public static void Size(string prefabName, int w, int h)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._Size(SilverCalc.AdjustW(w), SilverCalc.AdjustH(h)));
  }

  public static void SizeB(string prefabName, int w, int h)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum]._SizeB(SilverCalc.AdjustW(w), SilverCalc.AdjustH(h)));
  }
  /// <summary>
  /// Frame counts become seconds at 60 per second, so 30 gives 0.5 and 90 gives 1.5; block is
  /// passed through to the window.
  /// </summary>
  public static void FadeOut(string prefabName, int frame ,bool block=true) {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum].BlackOut(frame / 60.0f , block));
  }

  public static void FadeOut2(string prefabName, int frame, bool block = true)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum].BlackToWhiteOut(frame / 60.0f, block));
  }
    
  public static void FadeIn(string prefabName,int frame,bool block=true) {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum].BlackIn(frame / 60.0f , block));
  }
  public static void FlushOut(string prefabName, int frame, bool block=true) {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum].WhiteOut(frame / 60.0f, block ));
  }
  public static void FlushIn(string prefabName , int frame,bool block=true) {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].Active(true);
    Instance.window[Instance.vsceneDic[prefabName].windowNum].StartCoroutine(Instance.window[Instance.vsceneDic[prefabName].windowNum].WhiteIn(frame / 60.0f, block ));
  }

  /// <summary>
  /// These three take a window index, not a prefab name, and default to window 0.
  /// </summary>
  public static Vector2 GetWindowXY(int no = 0) {
    return Instance.window[no].GetWindowXY();
  }

  public static Rect GetWindowRect(int no = 0)
  {
    return Instance.window[no].GetWindowRect();
  }

  public static FilmWindowBase.State GetState(int no = 0)
  {
    return Instance.window[no].GetState();
  }

  //枠構造生成関数

  public static void FrameHide(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].FrameHide();
  }
  
  public static void FrameDisp(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].FrameDisp();
  }

  public static void SetFXPos(string prefabName, FilmWindowBase.FX_POS fxPos)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].SetFXPos(fxPos);
  }

  public static void FXSetRight(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].FXSetRight();
  }

  public static void FXSetLeft(string prefabName)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].FXSetLeft();
  }

  public static void FXSetActive(string prefabName , bool flag)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].FXSetActive(flag);
  }

  //窓割り当てモード切り替え

  public static void SetAllocMode(string prefabName , FilmWindowManager.WIN_ALLOC alloc )
  {
    // DISABLE and PSEUDO both pin the FX to the left and set free allocation, and differ only in
    // auto positioning. ENABLE restores the LU/auto state that Create sets but leaves the FX side
    // as it is. Any other value changes nothing.
    switch (alloc)
    {
    //!<割り当て禁止(絶対固定指定)
    case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE:

      Instance.window[Instance.vsceneDic[prefabName].windowNum].FXSetLeft();
      Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
      Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetAutoPosition(false);

      break;
    //!<割り当て疑似許可(位置の相対補正はする)
    case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO:

      Instance.window[Instance.vsceneDic[prefabName].windowNum].FXSetLeft();
      Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
      Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetAutoPosition(true);

      break;
    //!<割り当て許可
    case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE:

      Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
      Instance.window[Instance.vsceneDic[prefabName].windowNum]._SetAutoPosition(true);

      break;
    }
  }

  public static void SetOpclID(string prefabName, FilmWindowBase.OPCL ocl)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].SetOpclID(ocl);
  }

  public static void SetOpclFrame(string prefabName, int frames)
  {
    Instance.window[Instance.vsceneDic[prefabName].windowNum].SetOpclFrame(frames);
  }

	//枠操作終わり///////////////

	private static string[] GetAllVisualKeys()
	{
		// Copies the keys out, so callers hold a snapshot and not a live view; with no scenes the
		// array is empty.
		String[] Vkeys = new String[Instance.vsceneDic.Count];
		Instance.vsceneDic.Keys.CopyTo(Vkeys, 0);

		return Vkeys;
	}

	public enum ANIM_STATE
	{
		STATE_STOP = 0,
		STATE_PLAY,
		STATE_END,
		STATE_PAUSE,
	}

	/// <summary>
	/// Value type: the dictionary holds copies, so changing a retrieved VSceneData does not update
	/// the stored entry.
	/// </summary>
	public struct VSceneData
	{
    /// <summary>
    /// Index into both window and windowUse.
    /// </summary>
    public int windowNum;
		public GameObject vsceneObject;
		/// <summary>
		/// Component on vsceneObject that receives the per-object commands.
		/// </summary>
		public VisualScene vscene;

    public VSceneData(int _windowNum , GameObject _object, VisualScene _vscene)
    {
      windowNum = _windowNum;
      vsceneObject = _object;
      vscene = _vscene;
    }
	}

  /// <summary>
  /// The marker of that name in the visual scenes now created (warp points and the like), or in
  /// the scene outside them; null when there is none.
  /// </summary>
  public static Transform FindPosition(string positionName)
  {
    // Created scenes are searched first, in dictionary order, and the first match wins; inactive
    // children and each scene root also count.
    foreach (VSceneData data in Instance.vsceneDic.Values)
    {
      foreach (Transform child in data.vsceneObject.GetComponentsInChildren<Transform>(true))
      {
        if (child.name == positionName)
        {
          return child;
        }
      }
    }
    // GameObject.Find sees only active objects, unlike the search above.
    GameObject obj = GameObject.Find(positionName);
    return obj == null ? null : obj.transform;
  }

  /// <summary>
  /// FadeOut over time seconds, holding the script until the window is dark.
  /// </summary>
  public static void FadeOutB(string prefabName, float time)
  {
    // The cast truncates, so 0.51 s gives 30 frames, which is 0.5 s.
    FadeOut(prefabName, (int)(time * 60.0f), true);
  }

}
