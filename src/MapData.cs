/*
 * Builds a fixed table of map layout records and hands them out by map ID. Awake creates
 * MAP_DATA_MAX records, calls ArySet on each, then runs the numbered Init methods in a fixed
 * order. GetData returns a record by casting a MapDefine.eMap value to its array index. Each
 * layout holds a canvas size, a start point, and three sections (routes, line names, lines); each
 * section has a count field plus entries written by SetRoute, SetLineName and SetLine. Some slots
 * get the small shared PlainLayout, and a few Init methods leave their slot exactly as ArySet left
 * it.
 */
using UnityEngine;

//---------------------------------------------------
//	マップデータ
//	整合性は手動での確認が必須なため、コンパイルでのエラーが止められません（外部ファイル化してるなら動的に取り込むようにしても良し）
//---------------------------------------------------
public partial class MapData : MonoBehaviour
{
    //マップデータの内容
    /*
    [マップ名]
    rect.width               サイズ幅.
    rect.height              サイズ高さ
    PointData.m_pos.x        始まり表示座標x
    PointData.m_pos.y        始まり表示座標y
    PointData.m_isState      始まり表示有無 状態管理

    [ルートデータ]
    routeNum                 生成するルートの数
    rote[0].m_mapNum         移動してくるマップID
    rote[0].m_lineNum        移動してくるルートのルートID
    rote[0].width            ラインの太さ
    rote[0].height           ラインの長さ
    rote[0].color            ラインの色
    rote[0].pos.x            配置座標x
    rote[0].pos.y            配置座標y
    rote[0].rot              何度回転させて設置するか
    rote[0].grid.x           回転させたことによる修正値座標x
    rote[0].grid.y           回転させたことによる修正値座標y

    [ラインネームデータ]
    lineNameNum              生成するラインネームの数
    lineName[0].m_mapNum     対象となるマップID
    lineName[0].m_lineNum    対象となるルートのルートID
    lineName[0].m_fontColor  ラインネームの色
    lineName[0].m_pos        配置座標
    lineName[0].m_name       表示する文言
    lineName[0].m_angle      何度回転させて設置するか

    [ラインデータ]
    lineNum                  生成するラインの数
    line[0].m_roteNum        回転前のlineの情報に必要となるルートID
    line[0].m_lineNum        回転前のlineの情報に必要となるルートID
	line[0].width            ラインの太さ
	line[0].height           ラインの長さ
	line[0].color            ラインの色
	line[0].pos.x            配置座標x
	line[0].pos.y            配置座標y
	line[0].nodeID           始まり表示ノードID
	line[0].nodeAdd          ラインが配置された時に前のノードに足されるノード量
    */
    private const int MAP_DATA_MAX = 38;

    /// <summary>
    /// One record per map, indexed by the integer value of MapDefine.eMap. The array stays null
    /// until Awake runs, so any read before that throws a NullReferenceException.
    /// </summary>
    private MAP_DATA[]  m_mapData;

    //------------------------------
	//	
	//------------------------------
	void Awake()
    {
        // The array length fixes the valid IDs at 0 to 37. Every Init method and every GetData
        // call must use an index in that range, or the array access throws
        // IndexOutOfRangeException.
        m_mapData = new MAP_DATA[MAP_DATA_MAX];

        // Every slot must exist before the Init methods run, because they write fields on
        // m_mapData[n] directly. An empty slot would make the first field write throw.
        for(int i = 0;i < MAP_DATA_MAX;i++)
        {
            m_mapData[i]    = new MAP_DATA();
            // ArySet runs on every record before any layout data is written. Slots that an Init
            // method leaves untouched, or writes only partly, keep whatever ArySet gave them.
            m_mapData[i].ArySet();
        }
        // The layouts are filled one after another in this order. Each Init method writes only its
        // own slot, so the order does not change the final data. All of it must finish before
        // another component reads GetData; in Unity that depends on script execution order if the
        // caller also reads during Awake.
        Init00();
        Init01();
        Init02();
        Init03();
        Init04();
        Init05();
        Init06();
        Init07();
        Init08();
        Init09();
        Init10();
        Init11();
        Init12();
        Init13();
        Init14();
        Init15();
        Init16();
        Init17();
        Init18();
        Init19();
        Init20();
        Init21();
        Init22();
        Init23();
        Init24();
        Init25();
        Init26();
        Init27();
        Init28();
        // After Init28 the sequence jumps to the 50s. These method numbers are not array indexes:
        // Init51, for one, writes slot 29.
        Init51();
        Init52();
        Init53();
        Init54();
        Init55();
        Init56();
        Init57();
        Init58();
        Init59();
    }

    //------------------------------
    //	指定されたマップデータを参照出来るよう
    //------------------------------
    public MAP_DATA GetData(MapDefine.eMap _id)
    {
        // There is no range check. An eMap value outside 0 to 37 throws here, and a valid ID whose
        // Init left the slot empty returns the record as ArySet prepared it.
        return m_mapData[(int)_id];
    }

    //------------------------------
	//	マップデータ作成
	//------------------------------
	//マップ作成時は参照する配置情報(mapdataの0列)からはじめ、座標は最近位置を基点とする
	//ラインは繋がって配置するほどラインは長く設定する 
	private void Init00()
	{
        // Slot 0 is all zeros: a zero-sized canvas, a start point at the origin, and eNothing for
        // the start-point state.
        m_mapData[0].rect.width             = 0;                    //サイズ幅.
        m_mapData[0].rect.height            = 0;                    //サイズ高さ
        m_mapData[0].pointData.m_pos        = new Vector2( 0, -0 ); //始まり表示座標
        m_mapData[0].pointData.m_isState    = MiniMapPoint.ePointState.eNothing;     //始まり表示有無

        // The count is 0, yet all five route entries (0 to 4) are still written, each with zero
        // size, zero position and Color.clear.
        m_mapData[0].routeNum               = 0;                    //生成ルートの数
        SetRoute(   m_mapData[0],   0,  0,  0,      0,  0,      Color.clear ,                           Vector2.zero,           0,      0,      0   );                  //0,  bank.babylon ver
        SetRoute(   m_mapData[0],   1,  0,  0,      0,  0,      Color.clear,                            Vector2.zero,           0,      0,      0   );                //1,  bank
        SetRoute(   m_mapData[0],   2,  0,  0,      0,  0,      Color.clear,                            Vector2.zero,           0,      0,      0   );                 //2,  basin
        SetRoute(   m_mapData[0],   3,  0,  0,      0,  0,      Color.clear,                            Vector2.zero,           0,      0,      0   );                 //3,  fab
        SetRoute(   m_mapData[0],   4,  0,  0,      0,  0,      Color.clear,                            Vector2.zero,           0,      0,      0   );                 //4,  sewer

        // No line names are counted, and the ten name entries (0 to 9) all hold a single-space
        // string, Color.clear and a zero position.
        m_mapData[0].lineNameNum            = 0;                    //生成するラインネームの数
        SetLineName(m_mapData[0],   0,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //0, No Name
        SetLineName(m_mapData[0],   1,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //1, No Name
        SetLineName(m_mapData[0],   2,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //2, No Name
        SetLineName(m_mapData[0],   3,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //3, No Name
        SetLineName(m_mapData[0],   4,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //4, No Name
        SetLineName(m_mapData[0],   5,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //5, No Name
        SetLineName(m_mapData[0],   6,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //6, No Name
        SetLineName(m_mapData[0],   7,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //7, No Name
        SetLineName(m_mapData[0],   8,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //8, No Name
        SetLineName(m_mapData[0],   9,  0,  0,      Color.clear,                                        Vector2.zero,          " ", 0);           //9, No Name

        // All sixteen line entries in this slot have zero width, zero height, Color.clear and a
        // zero position, whatever the count says.
        m_mapData[0].lineNum                = 7;                    //ラインの数
        SetLine(m_mapData[0],   0,  0,  0,          0,      0,      Color.clear,  		   new Vector2(0,0),      0,      0,  0 );           //0,
        SetLine(m_mapData[0],   1,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );          //1,
        SetLine(m_mapData[0],   2,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //2,
        SetLine(m_mapData[0],   3,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //3,
        SetLine(m_mapData[0],   4,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //4,
        SetLine(m_mapData[0],   5,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //5,
        SetLine(m_mapData[0],   6,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //6,
        SetLine(m_mapData[0],   7,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //7,
        SetLine(m_mapData[0],   8,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //8,
        SetLine(m_mapData[0],   9,  0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //9,
        SetLine(m_mapData[0],   10, 0,  0,          0,      0,      Color.clear,  		   new Vector2(0,0),      0,      0,  0 );           //10,
        SetLine(m_mapData[0],   11, 0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //11,
        SetLine(m_mapData[0],   12, 0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //12,
        SetLine(m_mapData[0],   13, 0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //13,
        SetLine(m_mapData[0],   14, 0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //14,
        SetLine(m_mapData[0],   15, 0,  0,          0,      0,      Color.clear,           new Vector2(0,0),      0,      0,  0 );           //15,
	}
    //------------------------------
	//	マップデータ作成
	//------------------------------
	private void Init01()
	{
        // Map 1 uses a 1176 by 768 canvas, the same size as maps 2 and 4.
        m_mapData[1].rect.width             = 1176;                                     //サイズ幅.
        m_mapData[1].rect.height            = 768;                                      //サイズ高さ
        // The start point sits at the origin with state eNothing, while maps 2, 3 and 4 use
        // eStandby. The y value is written as -0, which is equal to 0.
        m_mapData[1].pointData.m_pos        = new Vector2( 0, -0 );                     //始まり表示座標
        m_mapData[1].pointData.m_isState    = MiniMapPoint.ePointState.eNothing;        //始まり表示有無

        // One route is counted, so only entry 0 carries real values. Entries 1 to 4 keep zero
        // sizes and Color.clear.
        m_mapData[1].routeNum               = 1;                                        //生成ルートの数
        {
            // Each section is wrapped in its own brace block, so it can declare a fresh local
            // _color without clashing with the other sections.
            Color _color = Color.green; //変更する際の参照色(ルートは色参照する場合がある)
            SetRoute(m_mapData[1],  0,  0,  4,  6,  196,    _color,                     new Vector2( 195.99f, (7.0f * 20.0f) ),     0, 196, 0); //0, 変更地点のルートIDとラインIDの設定
            SetRoute(m_mapData[1],  1,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //1,  bank
            SetRoute(m_mapData[1],  2,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //2,  basin
            SetRoute(m_mapData[1],  3,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //3,  fab
            SetRoute(m_mapData[1],  4,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //4,  sewer
        }
        // One name is counted, so only entry 0, "bank", has a colour and position. Entries 1 to 9
        // stay blank.
        m_mapData[1].lineNameNum            = 1;                                        //生成するラインネームの数
        { //ラインネームは自由に名称や配置を変更出来るようにするためべた打ちに着地しました
            Color _color = new Color( 0.25f, 0.25f, 0.25f ); //変更する際の参照色
            // Labels are written as literal text and coordinates, with a final angle of 0, so
            // nothing is rotated.
            SetLineName(m_mapData[1], 0,  0,  0,  _color,                    new Vector2( 86 , 154 ),          "bank", 0);           //0, bank 
            SetLineName(m_mapData[1], 1,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //1, No Name
            SetLineName(m_mapData[1], 2,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //2, No Name
            SetLineName(m_mapData[1], 3,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //3, No Name
            SetLineName(m_mapData[1], 4,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //4, No Name
            SetLineName(m_mapData[1], 5,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //5, No Name
            SetLineName(m_mapData[1], 6,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //6, No Name
            SetLineName(m_mapData[1], 7,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //7, No Name
            SetLineName(m_mapData[1], 8,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //8, No Name
            SetLineName(m_mapData[1], 9,  0,  0,  Color.clear,               Vector2.zero,                     " ", 0);           //9, No Name
        }
        // A count of 7 matches the coloured entries 0 to 6. Entries 7 to 15 are zero-sized and
        // Color.clear.
        m_mapData[1].lineNum                = 7;                                        //ラインの数
        {
            // Every used line in maps 1 to 4 shares this grey. Labels use a darker grey (0.25),
            // and routes use Color.green.
            Color _color = new Color( 0.3764706f, 0.3764706f, 0.3764706f ); //変更する際の参照色
            //(表示物)ライン配置座標はemitter位置で記載方法、左下をpivot扱いで管理、ラインの太さ、配置の長さはemitterの数から乗算する形で再算出する
            //(動く物)ライン配置座標はagent位置で記載方法、最終地点節点を左下をpivot扱いで管理
            //(ラインの太さ、配置の長さはagentのサイズ分加算しても良い、状況に応じて各サイドを加算)
            SetLine(m_mapData[1],   0,  0,  4,          6,      196,    _color,  		    new Vector2( 0,    140 ),                        0,  10, 0 );  //0, 左配置固定、次、最終地点 、パスを間違わないように①始まり、smt　一段作ってコメント、ライン修正は本人に聞いて欲しい
            SetLine(m_mapData[1],   1,  1,  1,          2,      140,    _color,  		    new Vector2( 64,   0 ),                      10,  10, 0 );            //1, smt, basin, 
            SetLine(m_mapData[1],   2,  1,  2,          2,      140,    _color,		        new Vector2( 160,  0 ),                      20,  10, 0 );            //2, smt, fab,
            SetLine(m_mapData[1],   3,  0,  3,          2,      65,     _color,		        new Vector2( 0,   60 ),                      30,  10, 0 );            //3, left, bank(end)
            SetLine(m_mapData[1],   4,  1,  1,          2,      140,    _color,		        new Vector2( 90,   0 ),                      40,  10, 0 );            //4, smt, basin(end)
            SetLine(m_mapData[1],   5,  0,  4,          2,      30,     _color,		        new Vector2( 130, 80 ),                      50,  10, 0 );            //5, left, sewer 
            SetLine(m_mapData[1],   6,  1,  2,          2,      140,    _color,		        new Vector2( 130,  0 ),                      60,  10, 0 );            //6, smt, fab(end)
            // These entries lie beyond the count of 7. All their values are zero or Color.clear.
            SetLine(m_mapData[1],   7,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );   
            SetLine(m_mapData[1],   8,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );   
            SetLine(m_mapData[1],   9,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[1],   10, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[1],   11, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[1],   12, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[1],   13, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[1],   14, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[1],   15, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
        }
	}
    //------------------------------
	//	マップデータ作成
	//------------------------------
	private void Init02()
	{
        // The same 1176 by 768 canvas as map 1, with two more lines and one more label.
        m_mapData[2].rect.width             = 1176;                                     //サイズ幅.
        m_mapData[2].rect.height            = 768;                                      //サイズ高さ
        // Unlike maps 0 and 1, the start point is set, at (1020, -468) with state eStandby. As in
        // maps 3 and 4, its y is negative, while line and label positions use positive y.
        m_mapData[2].pointData.m_pos        = new Vector2( 1020, -468 );                //始まり表示座標
        m_mapData[2].pointData.m_isState    = MiniMapPoint.ePointState.eStandby;        //始まり表示有無

        m_mapData[2].routeNum               = 1;                                        //生成ルートの数
        {
            Color _color = Color.green; //変更する際の参照色(ルートは色参照する場合がある)
            SetRoute(m_mapData[2],  0,  0,  3,  6,  178,    _color,                     new Vector2( 0.001f, (7.0f * 20.0f) ),     0, 178, 0); //0, 変更地点のルートIDとラインIDの設定
            SetRoute(m_mapData[2],  1,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //1,  bank
            SetRoute(m_mapData[2],  2,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //2,  basin
            SetRoute(m_mapData[2],  3,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //3,  fab
            SetRoute(m_mapData[2],  4,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //4,  sewer
        }
        // Two labels are counted: "bank" at (86, 154) and "cauliflower" at (120, 172). Entries 2
        // to 9 are blank.
        m_mapData[2].lineNameNum            = 2;                                        //生成するラインネームの数
        {
            Color _color = new Color( 0.25f, 0.25f, 0.25f ); //変更する際の参照色
            SetLineName(m_mapData[2], 0,  0,  0,  _color,       new Vector2( 86 , 154 ),    "bank", 0);          //0, bank 
            SetLineName(m_mapData[2], 1,  0,  0,  _color,       new Vector2( 120 , 172 ),   "cauliflower", 0);   //1, cauliflower
            SetLineName(m_mapData[2], 2,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //2, No Name
            SetLineName(m_mapData[2], 3,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //3, No Name
            SetLineName(m_mapData[2], 4,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //4, No Name
            SetLineName(m_mapData[2], 5,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //5, No Name
            SetLineName(m_mapData[2], 6,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //6, No Name
            SetLineName(m_mapData[2], 7,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //7, No Name
            SetLineName(m_mapData[2], 8,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //8, No Name
            SetLineName(m_mapData[2], 9,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //9, No Name
        }
        // Nine lines are counted, matching the coloured entries 0 to 8.
        m_mapData[2].lineNum                = 9;                                       //ラインの数
        {
            Color _color = new Color( 0.3764706f, 0.3764706f, 0.3764706f ); //変更する際の参照色
            //(表示物)ライン配置座標はemitter位置で記載方法、左下をpivot扱いで管理、ラインの太さ、配置の長さはemitterの数から乗算する形で再算出する
            //(動く物)ライン配置座標はagent位置で記載方法、最終地点節点を左下をpivot扱いで管理
            //(ラインの太さ、配置の長さはagentのサイズ分加算しても良い、状況に応じて各サイドを加算)
            SetLine(m_mapData[2],   0,  0,  4,          6,      196,    _color,  		    new Vector2( 0,     140 ),                      0,  10, 0 );  //0, 左配置固定、次、最終地点 、パスを間違わないように①始まり、smt　一段作ってコメント、ライン修正は本人に聞いて欲しい
            SetLine(m_mapData[2],   1,  1,  1,          2,      140,    _color,  		    new Vector2( 120,   0 ),                    10,  10, 0 );            //1, smt, basin, 
            SetLine(m_mapData[2],   2,  0,  3,          2,      70,    _color,		        new Vector2( 10,   60 ),                    20,  10, 0 );            //2, smt, fab,
            SetLine(m_mapData[2],   3,  1,  2,          2,      140,     _color,		        new Vector2( 80,   0 ),                     30,  10, 0 );            //3, left, bank(end)
            SetLine(m_mapData[2],   4,  0,  4,          2,      54,    _color,		        new Vector2( 142, 100 ),                    40,  10, 0 );            //4, smt, basin(end)
            SetLine(m_mapData[2],   5,  1,  1,          2,      100,     _color,		        new Vector2( 142, 0 ),                      50,  10, 0 );            //5, left, sewer 
            SetLine(m_mapData[2],   6,  1,  2,          2,      140,    _color,		        new Vector2( 10,    0 ),                    60,  10, 0 );            //6, smt, fab(end)
            SetLine(m_mapData[2],   7,  0,  4,          2,      22,    _color,		        new Vector2( 120,    80 ),                  70,  10, 0 );            //7, smt, fab(end)
            // This is the last counted entry; its start value of 80 is 8 × 10. Adding a tenth line
            // means raising the count to 10 and giving entry 9 a start value of 90.
            SetLine(m_mapData[2],   8,  1,  2,          2,      80,    _color,		        new Vector2( 20,    60 ),                   80,  10, 0 );            //8, smt, fab(end)
            // Entries 9 to 15 fall outside the count and hold only zeros and Color.clear.
            SetLine(m_mapData[2],   9,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );   
            SetLine(m_mapData[2],   10, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );   
            SetLine(m_mapData[2],   11, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[2],   12, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[2],   13, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[2],   14, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[2],   15, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
        }
	}
    //------------------------------
	//	マップデータ作成
	//------------------------------
	private void Init03()
	{
        // Map 3 is the only map here with a portrait canvas, 768 by 960.
        m_mapData[3].rect.width             = 768;                                      //サイズ幅.
        m_mapData[3].rect.height            = 960;                                      //サイズ高さ
        // The start point's y is built as -(4.5f * 20.0f), which gives -90. Map 4 uses the same
        // 20-unit multiplier.
        m_mapData[3].pointData.m_pos        = new Vector2( 288, -( 4.5f * 20.0f ) );    //始まり表示座標
        m_mapData[3].pointData.m_isState    = MiniMapPoint.ePointState.eStandby;        //始まり表示有無

        m_mapData[3].routeNum               = 1;                                        //生成ルートの数
        {
            Color _color = Color.green; //変更する際の参照色(ルートは色参照する場合がある)
            SetRoute(m_mapData[3],  0,  1,  1,  6,  290,    _color,                     new Vector2( 40, 30 ),     0, 290, 0); //0, 変更地点のルートIDとラインIDの設定
            SetRoute(m_mapData[3],  1,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //1,  bank
            SetRoute(m_mapData[3],  2,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //2,  basin
            SetRoute(m_mapData[3],  3,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //3,  fab
            SetRoute(m_mapData[3],  4,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //4,  sewer
        }
        // Two labels are counted: "hospital" near the bottom left at (48, 48), and "route.A44" at
        // (12, 200).
        m_mapData[3].lineNameNum            = 2;                                        //生成するラインネームの数
        {
            Color _color = new Color( 0.25f, 0.25f, 0.25f ); //変更する際の参照色
            SetLineName(m_mapData[3], 0,  0,  0,  _color,       new Vector2( 48 , 48  ),    "hospital", 0);    //0, hospital
            SetLineName(m_mapData[3], 1,  0,  0,  _color,       new Vector2( 12 , 200 ),    "route.A44", 0);   //1, route.A44
            SetLineName(m_mapData[3], 2,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //2, No Name
            SetLineName(m_mapData[3], 3,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //3, No Name
            SetLineName(m_mapData[3], 4,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //4, No Name
            SetLineName(m_mapData[3], 5,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //5, No Name
            SetLineName(m_mapData[3], 6,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //6, No Name
            SetLineName(m_mapData[3], 7,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //7, No Name
            SetLineName(m_mapData[3], 8,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //8, No Name
            SetLineName(m_mapData[3], 9,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);           //9, No Name
        }
        // Four lines are counted, so only entries 0 to 3 are coloured. This is the shortest list
        // among the hand-written maps.
        m_mapData[3].lineNum                = 4;                                        //ラインの数
        {
            Color _color = new Color( 0.3764706f, 0.3764706f, 0.3764706f ); //変更する際の参照色
            //(表示物)ライン配置座標はemitter位置で記載方法、左下をpivot扱いで管理、ラインの太さ、配置の長さはemitterの数から乗算する形で再算出する
            //(動く物)ライン配置座標はagent位置で記載方法、最終地点節点を左下をpivot扱いで管理
            //(ラインの太さ、配置の長さはagentのサイズ分加算しても良い、状況に応じて各サイドを加算)
            SetLine(m_mapData[3],   0,  1,  2,          6,     320,    _color,  		    new Vector2( 40,    0 ),                    0,  10, 0 );  //0, 左配置固定、次、最終地点 、パスを間違わないように①始まり、smt　一段作ってコメント、ライン修正は本人に聞いて欲しい
            SetLine(m_mapData[3],   1,  0,  4,          4,      60,    _color,  		    new Vector2( 40,    140 ),                  10,  10, 0 );            //1, smt, basin, 
            SetLine(m_mapData[3],   2,  1,  1,          4,      320,    _color,		        new Vector2( 100,   0 ),                    20,  10, 0 );            //2, smt, fab,
            // The line at y 290 lines up with the route length of 290 in this map's route entry.
            SetLine(m_mapData[3],   3,  0,  3,          2,      40,     _color,		        new Vector2( 0,     290 ),                  30,  10, 0 );            //3, left, bank(end)
            SetLine(m_mapData[3],   4,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );   
            SetLine(m_mapData[3],   5,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );   
            SetLine(m_mapData[3],   6,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   7,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   8,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   9,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   10, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   11, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   12, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   13, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   14, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[3],   15, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
        }
	}
    //------------------------------
	//	マップデータ作成
	//------------------------------
	private void Init04()
	{
        // Map 4 goes back to the 1176 by 768 canvas. It has the most routes, labels and lines in
        // this file.
        m_mapData[4].rect.width             = 1176;                                     //サイズ幅.
        m_mapData[4].rect.height            = 768;                                      //サイズ高さ
        // The start point's y is -(30.3f * 20.0f), which gives -606, at x 240 with state eStandby.
        m_mapData[4].pointData.m_pos        = new Vector2( 240, -( 30.3f * 20.0f ) );   //始まり表示座標
        m_mapData[4].pointData.m_isState    = MiniMapPoint.ePointState.eStandby;        //始まり表示有無

        // Two routes are counted, so entries 0 and 1 are real and entries 2 to 4 are blank.
        m_mapData[4].routeNum               = 2;                                        //生成ルートの数
        {
            Color _color = Color.green; //変更する際の参照色(ルートは色参照する場合がある)
            // Route 0 sits at y -0.001, just below zero. Its length of 200 is repeated after the
            // rotation value, as in every route in this file.
            SetRoute(m_mapData[4],  0,  1,  1,  6,  200,    _color,                     new Vector2( 150, -0.001f),     0, 200, 0); //0, 変更地点のルートIDとラインIDの設定
            SetRoute(m_mapData[4],  1,  0,  4,  4,  110,    _color,                     new Vector2( 150, 192 ),     0, 110, 0); //1, 変更地点のルートIDとラインIDの設定
            SetRoute(m_mapData[4],  2,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //2,  basin
            SetRoute(m_mapData[4],  3,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //3,  fab
            SetRoute(m_mapData[4],  4,  0,  0,  0,  0,      Color.clear,                Vector2.zero,   0,      0,      0   ); //4,  sewer
        }
        // Three labels are counted: "babylon street", "route.A44" and "sewer". Entries 3 to 9 are
        // blank.
        m_mapData[4].lineNameNum            = 3;                                        //生成するラインネームの数
        {
            Color _color = new Color( 0.25f, 0.25f, 0.25f ); //変更する際の参照色
            SetLineName(m_mapData[4], 0,  0,  0,  _color,       new Vector2( 10 , 178 ),    "babylon street", 0);  //0, babylon street
            SetLineName(m_mapData[4], 1,  0,  0,  _color,       new Vector2( 132 , 140 ),   "route.A44", 0);       //1, route.A44
            SetLineName(m_mapData[4], 2,  0,  0,  _color,       new Vector2( 50 , 206 ),    "sewer", 0);           //2, sewer
            SetLineName(m_mapData[4], 3,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);              //3, No Name
            SetLineName(m_mapData[4], 4,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);              //4, No Name
            SetLineName(m_mapData[4], 5,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);              //5, No Name
            SetLineName(m_mapData[4], 6,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);              //6, No Name
            SetLineName(m_mapData[4], 7,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);              //7, No Name
            SetLineName(m_mapData[4], 8,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);              //8, No Name
            SetLineName(m_mapData[4], 9,  0,  0,  Color.clear,  Vector2.zero,               " ", 0);              //9, No Name
        }
        // Twelve lines are counted, matching the coloured entries 0 to 11. This is the largest
        // line count in this file; entry slots run only to 15.
        m_mapData[4].lineNum                = 12;                                       //ラインの数
        {
            Color _color = new Color( 0.3764706f, 0.3764706f, 0.3764706f ); //変更する際の参照色
            //(表示物)ライン配置座標はemitter位置で記載方法、左下をpivot扱いで管理、ラインの太さ、配置の長さはemitterの数から乗算する形で再算出する
            //(動く物)ライン配置座標はagent位置で記載方法、最終地点節点を左下をpivot扱いで管理
            //(ラインの太さ、配置の長さはagentのサイズ分加算しても良い、状況に応じて各サイドを加算)
            SetLine(m_mapData[4],   0,  1,  2,          6,     256,    _color,  		    new Vector2( 150,    0 ),                    0,  10, 0 );  //0, 左配置固定、次、最終地点 、パスを間違わないように①始まり、smt　一段作ってコメント、ライン修正は本人に聞いて欲しい
            SetLine(m_mapData[4],   1,  0,  3,          4,      196,    _color,  		    new Vector2( 0,    192 ),                  10,  10, 0 );            //1, smt, basin, 
            SetLine(m_mapData[4],   2,  0,  4,          2,      46,    _color,		        new Vector2( 150,   80 ),                    20,  10, 0 );            //2, smt, fab,
            SetLine(m_mapData[4],   3,  1,  2,          2,      64,    _color,		        new Vector2( 120,   192 ),                  30,  10, 0 );            //3, left, bank(end)
            SetLine(m_mapData[4],   4,  0,  3,          2,      150,    _color,		        new Vector2( 0,    60 ),                    40,  10, 0 );            //4, smt, basin(end)
            SetLine(m_mapData[4],   5,  1,  1,          2,      194,     _color,		        new Vector2( 80,   0 ),                   50,  10, 0 );            //5, left, sewer 
            SetLine(m_mapData[4],   6,  1,  2,          2,      60,    _color,		        new Vector2( 95,    0 ),                    60,  10, 0 );            //6, smt, fab(end)
            SetLine(m_mapData[4],   7,  1,  1,          2,      64,    _color,		        new Vector2( 20,   194 ),                    70,  10, 0 );            //7, smt, fab(end)
            SetLine(m_mapData[4],   8,  1,  1,          2,      132,    _color,		        new Vector2( 130,  62 ),                    80,  10, 0 );            //8, smt, fab(end)
            SetLine(m_mapData[4],   9,  1,  2,          2,      60,    _color,		        new Vector2( 30,    0 ),                    90,  10, 0 );            //9, smt, fab(end)
            // Entry 10 starts at 100, which is 10 × 10, so the step of 10 holds at this larger
            // index.
            SetLine(m_mapData[4],   10,  0,  4,          2,      46,    _color,		        new Vector2( 150,    10 ),                    100,  10, 0 );            //10, smt, fab(end)
            // This is the last counted entry, with a start value of 110. A thirteenth line would
            // need a start value of 120 and a count of 13.
            SetLine(m_mapData[4],   11,  1,  1,          2,      70,    _color,		        new Vector2( 170,    12 ),                    110,  10, 0 );            //11, smt, fab(end)
            // Entries 12 to 15 lie beyond the count and stay zero-sized with Color.clear.
            SetLine(m_mapData[4],   12,  0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );   
            SetLine(m_mapData[4],   13, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[4],   14, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
            SetLine(m_mapData[4],   15, 0,  0,          0,      0,      Color.clear,		    new Vector2(0,0),                             0,  0,  0 );
        }
	}

    //------------------------------
	//	マップデータ作成(配置データなし)
	//------------------------------
    /// <summary>
    /// The layouts of areas _05 to _28 and _51 are not in the project. An empty slot, as ArySet
    /// prepared it, never closes: the mini-map waits for its first line, label and route to finish.
    /// An area that a chapter shows gets the plainest layout that finishes (PlainLayout).
    /// </summary>
    private void PlainLayout(int _slot)
    {
        // The shared layout uses a small 240 by 240 canvas for every slot that calls it.
        m_mapData[_slot].rect.width = 240f;
        m_mapData[_slot].rect.height = 240f;
        // The state is set to eNothing, but pointData.m_pos is not written here, so it keeps the
        // value ArySet left.
        m_mapData[_slot].pointData.m_isState = MiniMapPoint.ePointState.eNothing;
        // Only entry 0 of each section is written. Route entries 1 to 4, name entries 1 to 9 and
        // line entries 1 to 15 keep their ArySet values, which differs from the hand-written maps
        // that overwrite every slot.
        m_mapData[_slot].routeNum = 1;
        // The single route has width 2, length 10 and tags (0, 4), and it starts at the origin.
        // Its value after the rotation is 10, equal to its length, as in the hand-written maps.
        SetRoute(m_mapData[_slot], 0, 0, 4, 2f, 10f, Color.green, Vector2.zero, 0f, 10f, 0);
        m_mapData[_slot].lineNameNum = 1;
        // The one counted label is blank: a single space in Color.clear at the origin.
        SetLineName(m_mapData[_slot], 0, 0, 0, Color.clear, Vector2.zero, " ", 0);
        m_mapData[_slot].lineNum = 1;
        // The single line matches the route: tags (0, 4), width 2 and length 10 at the origin. Its
        // start value is 0 with a step of 10, which is the same first step that lines in maps 1 to
        // 4 begin with.
        SetLine(m_mapData[_slot], 0, 0, 4, 2f, 10f, new Color(0.3764706f, 0.3764706f, 0.3764706f), Vector2.zero, 0, 10, 0);
    }
    /// <summary>
    /// Each of these methods hands its own slot number to PlainLayout. The slot number matches the
    /// method's number from 05 to 28.
    /// </summary>
    private void Init05()
    {
        PlainLayout(5);
    }
    private void Init06()
    {
        PlainLayout(6);
    }
    private void Init07()
    {
        PlainLayout(7);
    }
    private void Init08()
    {
        PlainLayout(8);
    }
    private void Init09()
    {
        PlainLayout(9);
    }
    private void Init10()
    {
        PlainLayout(10);
    }
    /// <summary>
    /// The body is empty, so slot 11 keeps exactly what ArySet set up and receives no layout
    /// values.
    /// </summary>
    private void Init11()
    {
    }
    private void Init12()
    {
        PlainLayout(12);
    }
    private void Init13()
    {
        PlainLayout(13);
    }
    private void Init14()
    {
        PlainLayout(14);
    }
    private void Init15()
    {
        PlainLayout(15);
    }
    private void Init16()
    {
        PlainLayout(16);
    }
    private void Init17()
    {
        PlainLayout(17);
    }
    private void Init18()
    {
        PlainLayout(18);
    }
    /// <summary>
    /// Init19 to Init25 are all empty, so slots 19 to 25 also stay as ArySet left them.
    /// </summary>
    private void Init19()
    {
    }
    private void Init20()
    {
    }
    private void Init21()
    {
    }
    private void Init22()
    {
    }
    private void Init23()
    {
    }
    private void Init24()
    {
    }
    private void Init25()
    {
    }
    private void Init26()
    {
        PlainLayout(26);
    }
    private void Init27()
    {
        PlainLayout(27);
    }
    private void Init28()
    {
        PlainLayout(28);
    }
    private void Init51()
    {
        // Slot 29 gets the plain layout, not slot 51. An index of 51 would be outside the 38 slots
        // and would throw.
        PlainLayout(29);
    }
}
