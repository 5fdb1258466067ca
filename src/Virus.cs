/*
 * Breaks a captured screen image into a 16 by 8 grid of tiles and drops them one by one until all
 * have fallen away. GetTexure, run as a coroutine, grabs the screen and crops it into texture.
 * TaskVirus then has _Init map a slice of that texture onto each tile, and _TaskVirus releases
 * tiles at random and accelerates them downward. GetState reports Start from creation and during a
 * run, and End once the run finishes; Instance is set in Awake and used by the static methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Virus : MonoBehaviour {
	public enum State {
		Start,
		End,
	}

	private const float SPEED = 40.0f;

	private const int lineH = 16; //16回
	private const int lineV = 8; //8回

	/// <summary>
	/// UV tile size: 16 columns of 1/16 width and 8 rows of 2/16 height cover the whole texture.
	/// </summary>
	private const float x = 1.0f/16.0f; // 0.0625f
	private const float y = 2.0f/16.0f; // 0.0625f*2
	private const float w = 1.0f/16.0f; // 0.0625f
	private const float h = 2.0f/16.0f; // 0.0625f*2

	public static Virus Instance;

	private int MAX_BLOCK;

	[SerializeField] private GameObject dammy;

	private GameObject[] block;
	private bool[] isPlay;
	private float[] addSpeed;

	private Texture2D texture;

	private Virus.State state;

	private bool isInit;

	void Awake() {
		Instance = this;

		MAX_BLOCK = lineH*lineV;
		block = new GameObject[MAX_BLOCK];

		// 16 tiles of 84.375 give 1350 across, and 8 rows of 90.75 give 726 down.
		float sizeX = 84.375f;
		float sizeY = 90.75f;

		for(int i=0;i<lineV;i++) {
			for(int j=0;j<lineH;j++) {
				int num = i * lineH + j;
				block[num] = Instantiate(dammy);

				block[num].transform.SetParent(this.transform);
				block[num].transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				block[num].GetComponent<RectTransform>().sizeDelta = new Vector2(sizeX,sizeY);
				block[num].transform.localPosition = new Vector3(0.0f,0.0f,0.0f);

				float xx = sizeX * (float)(j);
				// Row 7 sits at y 0 and row 0 at -635.25, so the row index grows upward, matching
				// the UV rows that grow upward from the texture's bottom edge.
				float yy = -1.0f * (sizeY * (float)(lineV-1-i));

				block[num].GetComponent<RectTransform>().anchoredPosition = new Vector2(xx,yy);
			}
		}

		dammy.SetActive(false);

		isPlay = new bool[MAX_BLOCK];
		addSpeed = new float[MAX_BLOCK];

		for(int i=0;i<MAX_BLOCK;i++) {
			isPlay[i] = false;
			addSpeed[i] = 0.0f;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void TaskVirus() {
		Instance.StartCoroutine(Instance._TaskVirus());
	}

	private IEnumerator _TaskVirus() {
		//イニットで
		isInit = false;		
		// _Init sets isInit after one frame, so the loop below starts one frame later.
		Instance.StartCoroutine(_Init());

		while(!isInit) {
			//待つ
			yield return null;
		}

		//スタートの流れ
		state = Virus.State.Start;

		//End監視をするよ
		bool isEnd = false;

		int num = MAX_BLOCK;

		while(true) {
			// Together with the yield at the end, each step spans five frames.
			for(int i=0;i<4;i++) {
				//待つ
				yield return null;
			}

			// playNum counts among the num tiles not yet playing; once num is 0, Range returns 0
			// and no tile is picked.
			int playNum = Random.Range(0,num);

			//PLAY番号
			for(int i=0;i<MAX_BLOCK;i++) {
				if(isPlay[i])continue;

				if(playNum > 0) {
					playNum--;
				} else {
					isPlay[i] = true;
					num--;
					break;
				}
			}

			isEnd = true;

			//再生
			for(int i=0;i<MAX_BLOCK;i++) {
				if(!isPlay[i])continue;
				if(!block[i].activeSelf)continue;

				// Speed grows once per step by a single frame's deltaTime, about 0.67 per step at
				// 60 fps, and the accumulated amount is subtracted from y each step.
				addSpeed[i] = addSpeed[i] + (SPEED * Time.deltaTime);

				float xx = block[i].GetComponent<RectTransform>().anchoredPosition.x;
				float yy = block[i].GetComponent<RectTransform>().anchoredPosition.y;

				block[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(xx,yy-addSpeed[i]);

				yy = block[i].GetComponent<RectTransform>().anchoredPosition.y;

				if(yy < -1270.0f) {
					block[i].SetActive(false);
				} else {
					isEnd = false;
				}
			}

			yield return null;

			// The run ends on the first step where every tile marked playing has been deactivated.
			if(isEnd) {
				break;
			}
		}

		// Nothing here resets isPlay, addSpeed or tile positions, so a later run begins from where
		// this one stopped.
		state = Virus.State.End;
		yield break;
	}

	private IEnumerator _Init() {
		for(int i=7;i>=0;i--) {
			for(int j=15;j>=0;j--) {
				int num = i * lineH + j;
				block[num].GetComponent<RawImage>().material.mainTexture = texture;
				block[num].GetComponent<RawImage>().uvRect = new Rect(x * (float)(j),y * (float)(i),w,h);
			}
		}
		yield return null;

		isInit = true;

		yield break;
	}

	public IEnumerator GetTexure() {
		yield return new WaitForEndOfFrame();
		texture = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,true);
		texture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		texture.Apply(false);

		// Example for 1600 by 900: crop origin (262, 344) and size 844 by 454; integer division
		// truncates.
		int xx = Screen.width * 131 / 800;
		int yy = Screen.height * 172 / 450;
		int w = Screen.width * 422 / 800;
		int h = Screen.height * 227 / 450;

		Color[] temp = texture.GetPixels(xx,yy,w,h);

		Texture2D temp2 = new Texture2D(w,h);
		temp2.SetPixels(temp);
		temp2.Apply(false);

		// The full-screen capture is destroyed and replaced by the crop, so texture holds only the
		// cropped region.
		Destroy(texture);
		texture = temp2;
	}

	public static void ResetTex() {
		Destroy(Instance.texture);
	}

	public static Virus.State GetState() {
		return Instance.state;
	}
}
