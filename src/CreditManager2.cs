/*
 * Plays an end-credits sequence on a grid of text rows. Awake builds Y_NUM row objects and starts
 * the test coroutine. That coroutine fades in from black, starts a music track, steps through a
 * fixed script of Draw blocks, then fades to black and sets isEnd. Each Draw block shows groups of
 * creditList entries one time unit apart, starting a separate _Draw coroutine per group, and then
 * hides rows. _Draw moves arrow objects across the screen while the row shows its text, then
 * destroys them. Blocks run one after another because test yields on each one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class CreditManager2 : MonoBehaviour {

    /// <summary>
    /// One credit entry: which row it goes on, the column it starts at, and the text to show.
    /// </summary>
    private class CreditData
    {
        /// <summary>
        /// Row index into lines, so it must lie in 0..Y_NUM-1. Every entry here uses 1..11.
        /// </summary>
        public int line;
        /// <summary>
        /// Starting column. _Draw adds text.Length to it, counting one column per character, to
        /// find the right edge of the arrow sweep.
        /// </summary>
        public int startX;
        public string text;

        public CreditData(int _line, int _startX, string _text)
        {
            line = _line;
            startX = _startX;
            text = _text;
        }
    }

    /// <summary>
    /// Gap between boxes. Added to BOX_HEIGHT or BOX_WIDTH it gives the 110-unit pitch used for
    /// rows and columns.
    /// </summary>
    public const float BOX_SPACE = 10;   // 箱の間隔

    /// <summary>
    /// Also the starting value for minX in _Draw, so any startX below it can become the minimum.
    /// </summary>
    public const int X_NUM = 23; // x方向につける箱の数
    /// <summary>
    /// Number of row objects built in Awake and the length of lines.
    /// </summary>
    public const int Y_NUM = 13; // y方向につける箱の数

    /// <summary>
    /// Horizontal offset of column 0, used for rows and for the vertical arrows.
    /// </summary>
    public const float LEFT_PADDING = 15;

    /// <summary>
    /// Vertical offset of row 0. Row y is -(5 + 110 * row), so row 3 sits at -335.
    /// </summary>
    public const float TOP_PADDING = 5;

    public const float BOX_HEIGHT = 100;
    public const float BOX_WIDTH = 100;

    [SerializeField]
    private GameObject creditLine;

    [SerializeField]
    private GameObject toTop;
    [SerializeField]
    private GameObject toBottom;
    [SerializeField]
    private GameObject toLeft;
    [SerializeField]
    private GameObject toRight;

    [SerializeField]
    private UnityEngine.UI.Image FadeImage;

    [SerializeField]
    private Transform parentTransform;

    /// <summary>
    /// One CreditLine2 per row, indexed by row number. Filled in Awake and used by Draw, Hide and
    /// _Draw.
    /// </summary>
    private CreditLine2[] lines;

    /// <summary>
    /// The script in test refers to entries by their index in this array, so inserting, removing or
    /// reordering entries changes what every later Draw call shows.
    /// </summary>
    private CreditData[] creditList = new CreditData[]
    {
        new CreditData(6,3,"HD Version Staff"),
        new CreditData(6,2,"Bright Lantern Works"),
        new CreditData(1,1,"Director"),
        new CreditData(3,2,"Peter Hollin"),
        new CreditData(4,1,"Project Manager"),
        new CreditData(6,2,"Jin Kuramochi"),
        new CreditData(9,1,"Associate Producer"),
        new CreditData(11,2,"Masanori Kitahara"),
        new CreditData(7,6,"Lead Programmer"),
        new CreditData(9,7,"Aiko Morimoto"),
        new CreditData(3,1,"Programmer"),
        new CreditData(5,2,"Oskar Brandt"),
        new CreditData(8,1,"Additional Programmer"),
        new CreditData(10,2,"Haruki Nishimura"),
        new CreditData(1,1,"2D Designer"),
        new CreditData(3,2,"Antonio Bellaventa"),
        new CreditData(6,1,"SCDF Design"),
        new CreditData(8,2,"Daisuke Komatsuda"),
        new CreditData(3,1,"Lead 3D Designer"),
        new CreditData(5,2,"Kousuke Hanazawa"),
        new CreditData(8,1,"3D Designer"),
        new CreditData(10,2,"Marcus Whitfieldson"),
        new CreditData(11,2,"Oliver Bream"),
        new CreditData(1,1,"Localization"),
        new CreditData(2,1,"Project Manager"),
        new CreditData(4,2,"Minjae Paul Hwangbo"),
        new CreditData(7,1,"Localization"),
        new CreditData(9,2,"Henry Caldwell"),
        new CreditData(4,1,"QA Manager"),
        new CreditData(6,2,"Miguel Serrano"),
        new CreditData(9,1,"QA Test Leader"),
        new CreditData(11,2,"Nadia Kobayama"),
        new CreditData(1,7,"QA Testers"),
        new CreditData(3,8,"Sam Pickford"),
        new CreditData(4,8,"Gregory Alvers"),
        new CreditData(5,8,"Victor Imaoka"),
        new CreditData(6,8,"Rina Shimazono"),
        new CreditData(4,5,"Promotion"),
        new CreditData(5,5,"[LUMIGRO]"),
        new CreditData(7,6,"Kenta Oshikawa"),
        new CreditData(8,6,"Edward Linsey"),
        new CreditData(9,6,"Ben Marsh"),
        new CreditData(10,6,"Ian Fletton"),
        new CreditData(11,6,"Claire Dunmore"),
        new CreditData(7,6,"Riku Naganuma"),
        new CreditData(8,6,"Yuto Kurosaki"),
        new CreditData(9,6,"Hideaki Furuya"),
        new CreditData(10,6,"Tomoya Ichinoseki"),
        new CreditData(1,1,"Special Thanks"),
        new CreditData(3,2,"Unai Goiburu"),
        new CreditData(3,2,"Makoto Harunobe"),
        new CreditData(4,2,"Sayaka Tonou"),
        new CreditData(5,2,"Paolo Renzi"),
        new CreditData(6,2,"Wesley Harmon"),
        new CreditData(7,2,"Lucas Medina"),
        new CreditData(3,2,"Ray Pullman"),
        new CreditData(4,2,"Rebecca Thornton"),
        new CreditData(5,2,"Hiroshi Ueno"),
        new CreditData(6,2,"Calvin Leung"),
        new CreditData(7,2,"Kevin Ho"),
        new CreditData(8,2,"Patrick Doyle"),
        new CreditData(3,2,"Grant Petrovitch"),
        new CreditData(4,2,"Tyler Ransome"),
        new CreditData(5,2,"Tom O'Hallor"),
        new CreditData(6,2,"Andy Loewe"),
        new CreditData(7,2,"Simon McAllard"),
        new CreditData(8,2,"Enzo Ferrao"),
        new CreditData(3,2,"Omar Haddad"),
        new CreditData(4,2,"Nick Barlow"),
        new CreditData(5,2,"Kyle Brent"),
        new CreditData(6,2,"Juan Ramos"),
        new CreditData(7,2,"Jonah T.B. Ray"),
        new CreditData(3,2,"KAZRO"),
        new CreditData(4,2,"Mio Tachibana"),
        new CreditData(5,2,"Emi Kageyama"),
        new CreditData(6,2,"Hayashi Chiharu"),
        new CreditData(7,2,"Jeff Rowe"),
        new CreditData(3,2,"Mark Ellis"),
        new CreditData(4,2,"Stuart Keller"),
        new CreditData(5,2,"Adam Cranbrook"),
        new CreditData(6,2,"Destructoid"),
        new CreditData(7,2,"Hardcore Gamer"),
        new CreditData(6,3,"Tidal Honeycomb"),
        new CreditData(2,5,"Producer"),
        new CreditData(4,6,"Budi Hartanto"),
        new CreditData(7,5,"Managing Director"),
        new CreditData(9,6,"Agus Prasetyo"),
        new CreditData(1,1,"3D Technical Artist"),
        new CreditData(2,1,"Project Manager"),
        new CreditData(4,2,"Wahyu Nugrahadi"),
        new CreditData(7,1,"3D Artist / Animator"),
        new CreditData(9,2,"Eko Bayu Saputra"),
        new CreditData(10,2,"Hendra Wijayanto"),
        new CreditData(2,3,"3D Character Artist"),
        new CreditData(3,3,"Rigger"),
        new CreditData(5,4,"A. Fadlan"),
        new CreditData(8,3,"2D Artist"),
        new CreditData(10,4,"Yoga Putra Hidayat"),
        new CreditData(4,1,"IT / Backend"),
        new CreditData(6,2,"Andi Setiawan"),
        new CreditData(9,1,"Video Compositor / VFX"),
        new CreditData(11,2,"Ronald Panjaitan"),
        new CreditData(5,3,"FIREFLYWORK"),
        new CreditData(6,9,"STUDIOHOUSE"),
        new CreditData(1,1,"Sound"),
        new CreditData(3,2,"Satoru Ikeno"),
        new CreditData(6,1,"Additional Music"),
        new CreditData(8,2,"Neo Pulse"),
        new CreditData(9,2,"Ryota with"),
        new CreditData(10,3,"The Circuit Crew"),
        new CreditData(9,5,"Co.Producer"),
        new CreditData(11,6,"Nobuyuki Tanabe"),
        new CreditData(1,1,"Special Thanks"),
        new CreditData(3,2,"Yusuke Hamadaira"),
        new CreditData(3,2,"Goro Matsudaira"),
        new CreditData(4,2,"Isamu Kuroyanagi"),
        new CreditData(5,2,"Masatoshi Hiranuma"),
        new CreditData(6,2,"Shota Kumano"),
        new CreditData(7,2,"Yoshiki Sawamura"),
        new CreditData(8,2,"Kazuma Tsukioka"),
        new CreditData(3,2,"Taichi Ebara"),
        new CreditData(5,2,"Naoki Shibayama"),
        new CreditData(7,2,"Akihiko Sugiyama"),
        new CreditData(3,2,"Ryuji Kameda"),
        new CreditData(5,2,"IMAGE4"),
        new CreditData(6,2,"IMAGE5"),
        new CreditData(8,2,"Norihiko Fukuhara"),
        new CreditData(9,2,"Tatsunori Endo"),
        new CreditData(11,2,"Junpei Oda"),
        new CreditData(4,7,"Producer"),
        new CreditData(5,3,"Original Director"),
        new CreditData(7,8,"KOGA77"),
    };

    /// <summary>
    /// Stays false until the closing fade to black finishes at the end of test.
    /// </summary>
    public bool isEnd;

    // 経過時間を保存する変数
    float _time;

    /// <summary>
    /// Builds the rows before anything is drawn, because test and _Draw index lines directly.
    /// </summary>
    void Awake()
    {
        isEnd = false;

        lines = new CreditLine2[Y_NUM];

        // Runs from the last row to the first. Each row's position depends only on i, so the order
        // only affects sibling order under parentTransform.
        for (int i = Y_NUM - 1; i >= 0; i--)
        {
            GameObject newLine = (GameObject)Instantiate(creditLine, Vector3.zero, Quaternion.identity);
            lines[i] = newLine.GetComponent<CreditLine2>();
            newLine.transform.SetParent(parentTransform);
            newLine.transform.localScale = new Vector3(1, 1, 1);
            newLine.transform.localPosition = new Vector3(0, 0, 0);
            RectTransform rect = newLine.GetComponent<RectTransform>();
            // Places row i at x = 15 and y = -(5 + 110 * i). Row 0 is at -5 and row 12 at -1325.
            rect.anchoredPosition = new Vector2(LEFT_PADDING, -1 * (TOP_PADDING + (BOX_HEIGHT + BOX_SPACE) * i));
            // Init is called after the row is parented and positioned.
            lines[i].Init();

        }

        // The templates are deactivated after the rows are copied. Arrows made from them later in
        // _Draw are therefore copies of inactive objects, which is why _Draw calls SetActive(true)
        // on each one.
        creditLine.SetActive(false);
        toTop.SetActive(false);
        toBottom.SetActive(false);
        toLeft.SetActive(false);
        toRight.SetActive(false);

        StartCoroutine(test());
    }

    /// <summary>
    /// The whole sequence. Each Draw block waits 1 unit, then 1 unit per group, then 7 minus the
    /// group count, so a block lasts 8 units (about 3.39 s) whatever its group count, up to 7
    /// groups.
    /// </summary>
    IEnumerator test()
    {
        float time = 0.0f;
        float transDuration = 0.2f;
        while (time < transDuration)
        {
            // Alpha goes from 1 to 0 over 0.2 s. The first frame uses time 0, so the screen starts
            // fully black.
            FadeImage.color = new Color(0, 0, 0, 1 - time / transDuration);
            yield return null;  //null を返すと、更新処理がその場で一時中断され、次のフレームで再開されます
            time += Time.deltaTime;
        }

        // The loop exits once time passes the duration, before the alpha is written for that
        // value, so alpha is set to exactly 0 here.
        FadeImage.color = new Color(0, 0, 0, 0);

        yield return new WaitForSeconds(1.0f);

        // 楽曲再生
        SoundPlayer.PlayOnce("Sound/Remix/D07_Moon", 1f, 1f);

        yield return new WaitForSeconds(3.4f);

        // Each inner array is one group, shown together. The groups are shown one time unit apart.
        yield return Draw(new int[][] {
            new int[]{ 0 }
        });

        yield return Draw(new int[][] {
            new int[]{ 1 }
        });

        yield return Draw(new int[][] {
            new int[]{ 2 },
            new int[]{ 3 }
        });

        yield return Draw(new int[][] {
            new int[]{ 4,6 },
            new int[]{ 5,7 }
        });


        yield return Draw(new int[][] {
            new int[]{ 8 },
            new int[]{ 9 }
        });

        // Y_NUM is 13 here, so this is entry 13. Changing Y_NUM would change which entry this
        // group shows.
        yield return Draw(new int[][] {
            new int[]{ 10,12 },
            new int[]{ 11,Y_NUM }
        });

        yield return Draw(new int[][] {
            new int[]{ 14,16 },
            new int[]{ 15,17 }
        });

        yield return Draw(new int[][] {
            new int[]{ 18,20 },
            new int[]{ 19,21,22 }
        });

        // X_NUM is 23, so the first value is entry 23.
        yield return Draw(new int[][] {
            new int[]{ 0+X_NUM,24,26 },
            new int[]{ 25,27 }
        });

        yield return Draw(new int[][] {
            new int[]{ 28,30 },
            new int[]{ 29,31 }
        });

        yield return Draw(new int[][] {
            new int[]{ 32 },
            new int[]{ 33,34,35,36 }
        });

        // The second argument replaces the default hide list: these rows are hidden at the end of
        // the block instead of the rows the entries use.
        yield return Draw(new int[][] {
            new int[]{ 37,38 },
            new int[]{ 39,40,41,42,43 }
        },
        new int[] { 7, 8, 9, 10, 11 });

        yield return Draw(new int[][] {
            new int[]{ 44,45,46,47 }
        },
        new int[] { 4,5,7,8,9,10 });

        yield return Draw(new int[][] {
            new int[]{ 48 },
            new int[]{ 49 }
        },
        new int[] { 3 });

        yield return Draw(new int[][] {
            new int[]{ 50,51,52,53, 54 }
        });

        yield return Draw(new int[][] {
            new int[]{ 55,56,57,58,59,60 }
        });

        yield return Draw(new int[][] {
            new int[]{ 61,62,63,64,65,66 }
        });

        yield return Draw(new int[][] {
            new int[]{ 67,68,69,70,71 }
        });

        yield return Draw(new int[][] {
            new int[]{ 72,73,74,75,76 }
        });


        yield return Draw(new int[][] {
            new int[]{ 77,78,79,80,81 },
        },
        new int[] { 1,3,4,5,6,7 });

        yield return Draw(new int[][] {
            new int[]{ 82 },
        });

        yield return Draw(new int[][] {
            new int[]{ 83,85 },
            new int[]{ 84,86 }
        });

        yield return Draw(new int[][] {
            new int[]{ 87,88,90 },
            new int[]{ 89, 91,92 }
        });

        yield return Draw(new int[][] {
            new int[]{ 93,94,96 },
            new int[]{ 95,97 }
        });


        yield return Draw(new int[][] {
            new int[]{ 98,100 },
            new int[]{ 99,101 }
        });

        yield return Draw(new int[][] {
            new int[]{ 102 },
            new int[]{ 103 }
        });

        yield return Draw(new int[][] {
            new int[]{ 104 },
            new int[]{ 105 }
        });

        yield return Draw(new int[][] {
            new int[]{ 106 },
            new int[]{ 107,108 },
            new int[]{ 109 }
        });

        yield return Draw(new int[][] {
            new int[]{ 110 },
            new int[]{ 111 }
        });

        yield return Draw(new int[][] {
            new int[]{ 112 },
            new int[]{ 113 }
        },
        new int[] { 3 });

        yield return Draw(new int[][] {
            new int[]{ 114,115,116,117,118,119 }
        });

        yield return Draw(new int[][] {
            new int[]{ 120,121,122 }
        });

        yield return Draw(new int[][] {
            new int[]{ 123,124,125,126,127,128 }
        },
        new int[] { 1, 3, 5, 6, 8, 9, 11 });

        // Last block. The empty hide list means nothing is hidden afterward. The true flag makes
        // every row fade out just before the third group is drawn.
        yield return Draw(new int[][] {
            new int[]{ 129 },
            new int[]{ 130 },
            new int[]{ 131 }
        },
        new int[0],
        true);

        // 最後残り
        yield return new WaitForSeconds(2.5f);

        // 全体黒フェード
        time = 0.0f;
        // Closing fade: alpha rises from 0 to 1 over 3 s.
        transDuration = 3;
        while (time < transDuration)
        {
            FadeImage.color = new Color(0, 0, 0, time / transDuration);
            yield return null;  //null を返すと、更新処理がその場で一時中断され、次のフレームで再開されます
            time += Time.deltaTime;
        }

        // Forces full black, because the loop can stop with alpha just under 1.
        FadeImage.color = new Color(0, 0, 0, 1);

        isEnd = true;

    }


    /// <summary>
    /// Calls Hide on each listed row. A row listed twice gets Hide called twice.
    /// </summary>
    void Hide(int[] list)
    {
        for(int i = 0; i < list.Length; i++)
        {
            lines[list[i]].Hide();
        }
    }

    // 二重配列　ソロ列降りてくる数　ソロでブロックが増えていく、横方向の演出あり
    IEnumerator Draw(int[][] idList, int[] hideLineList = null, bool fadeOutFlag = false)
    {

        // Logs _time, which adds 7 units per block. The first wait of each block is not added to
        // it.
        Debug.Log("time : " + this._time);

        // With no hide list given, the list is built from the row of every entry in idList. For
        // example, groups {4,6},{5,7} give rows 6, 1, 9, 4, filled from the end of the array
        // backward.
        if (hideLineList == null)
        {
            int hideSize = 0;
            for (int i = 0; i < idList.Length; i++)
            {
                hideSize += idList[i].Length;
            }

            hideLineList = new int[hideSize];

            for (int i = 0; i < idList.Length; i++)
            {
                for (int j = 0; j < idList[i].Length; j++)
                {
                    hideLineList[--hideSize] = this.creditList[idList[i][j]].line;
                }
            }
        }

        // Length of one step, in seconds. Every wait in this method is a multiple of it.
        float UNIT_TIME = 0.4242f;

        yield return new WaitForSeconds(UNIT_TIME);

        for (int i = 0; i < idList.Length; i++)
        {

            // With fadeOutFlag set, FadeOut on every row runs just before the last group is drawn,
            // so that group is drawn after the fade starts.
            if (fadeOutFlag && i == idList.Length -1)
            {
                for(int j = 0; j < lines.Length; j++)
                {
                    lines[j].FadeOut();
                }
            }

            CreditData[] list = new CreditData[idList[i].Length];
            for (int j = 0; j < idList[i].Length; j++)
            {
                list[j] = this.creditList[idList[i][j]];
            }

            // Starts _Draw as its own coroutine without waiting for it. Its arrow movement runs on
            // while this method moves to the next group.
            Draw(list);

            this._time += UNIT_TIME;

            yield return new WaitForSeconds(UNIT_TIME);
        }

        this._time += UNIT_TIME * (7 - idList.Length);

        // Pads the block to 8 units total. All blocks in test use at most 3 groups, so this wait
        // is at least 4 units.
        yield return new WaitForSeconds(UNIT_TIME * (7 - idList.Length));

        // Hiding happens only after the padding wait, so the last group stays visible for at least
        // 5 units.
        Hide(hideLineList);
    }

    /// <summary>
    /// Lets Draw(int[][]…) start a group without yielding on it.
    /// </summary>
    void Draw(CreditData[] list)
    {
        StartCoroutine(_Draw(list));
    }

    /// <summary>
    /// Creates one left-moving and one right-moving arrow per entry and one up-moving and one
    /// down-moving arrow per column in the group's span. It shows the entries' text, moves the
    /// arrows across the screen, then destroys them. Per-column arrows start 0.05 s apart.
    /// </summary>
    IEnumerator _Draw(CreditData[] list)
    {
        GameObject[] objArrow1 = new GameObject[list.Length];
        GameObject[] objArrow2 = new GameObject[list.Length];
        RectTransform[] rectArrow1 = new RectTransform[list.Length];
        RectTransform[] rectArrow2 = new RectTransform[list.Length];

        int minX = X_NUM;
        int maxX = 0;

        // 左右矢印_生成
        for (int i = 0; i < list.Length; i++)
        {
            // toLeft生成
            objArrow1[i] = (GameObject)Instantiate(toLeft, Vector3.zero, Quaternion.identity);
            objArrow1[i].transform.SetParent(parentTransform);
            objArrow1[i].transform.localScale = new Vector3(1, 1, 1);
            objArrow1[i].transform.localPosition = new Vector3(0, 0, 0);
            rectArrow1[i] = objArrow1[i].GetComponent<RectTransform>();
            // The left-moving arrow starts at x 2560, at the bottom edge of the entry's row (row
            // top plus BOX_HEIGHT).
            rectArrow1[i].anchoredPosition = new Vector2(2560, -1 * (TOP_PADDING + (BOX_HEIGHT + BOX_SPACE) * list[i].line  + BOX_HEIGHT));
            objArrow1[i].SetActive(true);

            // toRight生成
            objArrow2[i] = (GameObject)Instantiate(toRight, Vector3.zero, Quaternion.identity);
            objArrow2[i].transform.SetParent(parentTransform);
            objArrow2[i].transform.localScale = new Vector3(1, 1, 1);
            objArrow2[i].transform.localPosition = new Vector3(0, 0, 0);
            rectArrow2[i] = objArrow2[i].GetComponent<RectTransform>();
            // The right-moving arrow starts at x 0, at the top edge of the row.
            rectArrow2[i].anchoredPosition = new Vector2(0, -1 * (TOP_PADDING + (BOX_HEIGHT + BOX_SPACE) * list[i].line));
            objArrow2[i].SetActive(true);

            if (list[i].startX < minX)
            {
                minX = list[i].startX;
            }


            // The right edge is startX plus the character count. For example, startX 2 with an
            // 8-character text gives 10.
            if (list[i].startX + list[i].text.Length > maxX)
            {
                maxX = list[i].startX + list[i].text.Length;
            }
        }

        // Number of columns the group covers. For a single entry at startX 2 with 8 characters
        // this is 8, and the sweep then lasts 1 + 0.05 * 8 = 1.4 s.
        int widthLength = maxX - minX;

        GameObject[] objArrow3 = new GameObject[widthLength];
        GameObject[] objArrow4 = new GameObject[widthLength];
        RectTransform[] rectArrow3 = new RectTransform[widthLength];
        RectTransform[] rectArrow4 = new RectTransform[widthLength];

        // 上下矢印_生成
        for (int i = 0; i < widthLength; i++)
        {
            // toTop生成
            objArrow3[i] = (GameObject)Instantiate(toTop, Vector3.zero, Quaternion.identity);
            objArrow3[i].transform.SetParent(parentTransform);
            objArrow3[i].transform.localScale = new Vector3(1, 1, 1);
            objArrow3[i].transform.localPosition = new Vector3(0, 0, 0);
            rectArrow3[i] = objArrow3[i].GetComponent<RectTransform>();
            // The up-moving arrow starts at y -1440, at the right edge of its column.
            rectArrow3[i].anchoredPosition = new Vector2(LEFT_PADDING + (BOX_WIDTH + BOX_SPACE) * (minX + i) + BOX_WIDTH, -1440);
            objArrow3[i].SetActive(true);

            // toBottom生成
            objArrow4[i] = (GameObject)Instantiate(toBottom, Vector3.zero, Quaternion.identity);
            objArrow4[i].transform.SetParent(parentTransform);
            objArrow4[i].transform.localScale = new Vector3(1, 1, 1);
            objArrow4[i].transform.localPosition = new Vector3(0, 0, 0);
            rectArrow4[i] = objArrow4[i].GetComponent<RectTransform>();
            // The down-moving arrow starts at y 0, at the left edge of its column.
            rectArrow4[i].anchoredPosition = new Vector2(LEFT_PADDING + (BOX_WIDTH + BOX_SPACE) * (minX + i), 0);
            objArrow4[i].SetActive(true);
        }

        for (int i = 0; i < list.Length; i++)
        {
            // The text is handed to the rows in the same frame the arrows appear, before any arrow
            // moves.
            lines[list[i].line].Draw(list[i].startX, list[i].text);
        }

        float time = 0;

        float moveTime = 1.0f;

        // The loop lasts moveTime plus 0.05 s per column. That is long enough for the last column,
        // which starts 0.05 * (widthLength - 1) s late, to reach its full 2880-unit travel.
        while (time < moveTime + 0.05f * widthLength)
        {
            for (int i = 0; i < list.Length; i++)
            {
                // Row arrows cover 5120 units over the whole loop length. Over the 1.4 s example
                // that is about 3657 units per second.
                rectArrow1[i].anchoredPosition = new Vector2(
                    2560 - 5120 * time / (moveTime + 0.05f * widthLength),
                    rectArrow1[i].anchoredPosition.y
                );
                rectArrow2[i].anchoredPosition = new Vector2(
                    0 + 5120 * time / (moveTime + 0.05f * widthLength),
                    rectArrow2[i].anchoredPosition.y
                );
            }

            for(int i = 0; i < widthLength; i++)
            {
                // Column i is offset by 0.05 * i s. Before that delay time - 0.05 * i is negative,
                // so the arrow sits past its start point and moves in as time catches up.
                rectArrow3[i].anchoredPosition = new Vector2(
                    rectArrow3[i].anchoredPosition.x,
                    -1440 + 2880 * (time - 0.05f * i) / moveTime
                );

                rectArrow4[i].anchoredPosition = new Vector2(
                    rectArrow4[i].anchoredPosition.x,
                    0 - 2880 * (time - 0.05f * i) / moveTime
                );
            }

            yield return null;
            time += Time.deltaTime;
        }


        // All arrows are destroyed after the loop. The text stays on the rows until a later Hide
        // or FadeOut.
        for (int i = 0; i < list.Length; i++)
        {
            Destroy(objArrow1[i]);
            Destroy(objArrow2[i]);
        }

        for (int i = 0; i < widthLength; i++)
        {
            Destroy(objArrow3[i]);
            Destroy(objArrow4[i]);
        }

        yield return null;
    }
}
