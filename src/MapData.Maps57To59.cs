/*
 * Builds the minimap layouts for three map entries, m_mapData slots 35 to 37, each with a
 * background size, a position marker, green route segments, grey line segments and text labels.
 * Each Init method sets the size and marker. It then fills routes, labels and lines through
 * SetRoute, SetLineName and SetLine, which turn grid coordinates into pixels by multiplying x by 6
 * and y by -3, so rows go downward as negative y. MAP_DATA is a struct passed by value, but the
 * setters' writes persist because they go into its arrays, which every copy shares. ArySet must
 * therefore have allocated those arrays on each entry before its Init method runs.
 */
using UnityEngine;

public partial class MapData : MonoBehaviour
{
    /// <summary>
    /// Layout of one map: fixed-capacity arrays plus counts of the leading slots in use. Copies of
    /// this struct share the three arrays but not rect, pointData or the counts.
    /// </summary>
    public struct MAP_DATA
    {
        public MiniMapLine.LINE_DATA[] lineData;

        public MiniMapLineName.LINE_NAME_DATA[] lineNameData;

        public MiniMapPoint.POINT_DATA pointData;

        public MiniMapRoute.ROUTE_DATA[] routeData;

        /// <summary>
        /// Map size in pixels; only width and height are set below.
        /// </summary>
        public Rect rect;

        /// <summary>
        /// Number of leading lineData slots in use; the Init methods write all sixteen slots but
        /// set this to 7, 8 or 3.
        /// </summary>
        public int lineNum;

        public int lineNameNum;

        /// <summary>
        /// Number of leading routeData slots in use; five slots are written each time and this is
        /// set to 4, 2 or 3.
        /// </summary>
        public int routeNum;

        /// <summary>
        /// Allocates the arrays at MiniMapWindowManager's capacities. Calling it again replaces
        /// them with fresh default-filled arrays and drops earlier data. The Init methods write up
        /// to index 15 of lineData, 9 of lineNameData and 4 of routeData, so those capacities must
        /// be at least 16, 10 and 5.
        /// </summary>
        public void ArySet()
        {
            lineData = new MiniMapLine.LINE_DATA[MiniMapWindowManager.LINE_MAX];
            lineNameData = new MiniMapLineName.LINE_NAME_DATA[MiniMapWindowManager.LINE_NAME_MAX];
            routeData = new MiniMapRoute.ROUTE_DATA[MiniMapWindowManager.ROUTE_MAX];
        }
    }

    /// <summary>
    /// Fills array slot 35, not 57. The map is 840 by 960 pixels, which is 140 by 320 grid units
    /// under the x*6 and y*3 scales.
    /// </summary>
    private void Init57()
    {
        m_mapData[35].rect.width = 840f;
        m_mapData[35].rect.height = 960f;
        // The marker is written straight in pixel space: (120, -780) is what the x*6, y*-3 scaling
        // gives for grid point (20, 260).
        m_mapData[35].pointData.m_pos = new Vector2(120f, -780f);
        m_mapData[35].pointData.m_isState = MiniMapPoint.ePointState.eStandby;
        // Four routes occupy slots 0–3; slot 4 is overwritten with a transparent, zero-length
        // entry.
        m_mapData[35].routeNum = 4;
        Color routeColor = Color.green;
        // Route 0 is dir 0: its width is 8*6 = 48 pixels, its maximum length 90*6 = 540, and it
        // starts at about (840, -60).
        SetRoute(m_mapData[35], 0, 0, 4, 8f, 90f, routeColor, new Vector2(139.999f, 20f), 0f, 90f, 0);
        // Dir 1 scales length by 3: 204 becomes 612 pixels, while width 2 still becomes 12.
        SetRoute(m_mapData[35], 1, 1, 1, 2f, 204f, routeColor, new Vector2(50f, 20f), 0f, 204f, 0);
        SetRoute(m_mapData[35], 2, 0, 4, 2f, 35f, routeColor, new Vector2(50f, 220f), 0f, 35f, 0);
        SetRoute(m_mapData[35], 3, 1, 1, 2f, 56f, routeColor, new Vector2(15f, 220f), 0f, 56f, 0);
        SetRoute(m_mapData[35], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        // Three labels occupy slots 0–2; slots 3–9 get a transparent colour and single-space text.
        m_mapData[35].lineNameNum = 3;
        Color labelColor = new Color(0.25f, 0.25f, 0.25f);
        SetLineName(m_mapData[35], 0, 0, 0, labelColor, new Vector2(30f, 6f), "route.CIRCLE", 0);
        SetLineName(m_mapData[35], 1, 0, 0, labelColor, new Vector2(15f, 180f), "flower track", 0);
        SetLineName(m_mapData[35], 2, 0, 0, labelColor, new Vector2(30f, 262f), "a vacant lot", 0);
        SetLineName(m_mapData[35], 3, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[35], 4, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[35], 5, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[35], 6, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[35], 7, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[35], 8, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[35], 9, 0, 0, Color.clear, Vector2.zero, " ", 0);
        // Seven lines occupy slots 0–6. All sixteen slots get start frames rising by 10 per slot,
        // from 0 to 150, and a move value of 10, so start order follows slot order.
        m_mapData[35].lineNum = 7;
        Color lineColor = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        SetLine(m_mapData[35], 0, 0, 3, 8f, 140f, lineColor, new Vector2(0f, 20f), 0, 10, 0);
        SetLine(m_mapData[35], 1, 1, 1, 2f, 202f, lineColor, new Vector2(5f, 22f), 10, 10, 0);
        SetLine(m_mapData[35], 2, 0, 4, 2f, 120f, lineColor, new Vector2(0f, 220f), 20, 10, 0);
        SetLine(m_mapData[35], 3, 1, 2, 2f, 100f, lineColor, new Vector2(120f, 220f), 30, 10, 0);
        SetLine(m_mapData[35], 4, 1, 2, 2f, 202f, lineColor, new Vector2(100f, 22f), 40, 10, 0);
        SetLine(m_mapData[35], 5, 1, 2, 2f, 100f, lineColor, new Vector2(15f, 220f), 50, 10, 0);
        SetLine(m_mapData[35], 6, 1, 1, 2f, 202f, lineColor, new Vector2(50f, 22f), 60, 10, 0);
        SetLine(m_mapData[35], 7, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 70, 10, 0);
        SetLine(m_mapData[35], 8, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 80, 10, 0);
        SetLine(m_mapData[35], 9, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 90, 10, 0);
        SetLine(m_mapData[35], 10, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 100, 10, 0);
        SetLine(m_mapData[35], 11, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 110, 10, 0);
        SetLine(m_mapData[35], 12, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 120, 10, 0);
        SetLine(m_mapData[35], 13, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 130, 10, 0);
        SetLine(m_mapData[35], 14, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 140, 10, 0);
        SetLine(m_mapData[35], 15, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 150, 10, 0);
    }

    /// <summary>
    /// Fills slot 36, a 768 by 606 pixel map, with two routes, labels in slots 0–2 and eight lines.
    /// </summary>
    private void Init58()
    {
        m_mapData[36].rect.width = 768f;
        m_mapData[36].rect.height = 606f;
        // (120, -510) is the pixel form of grid point (20, 170).
        m_mapData[36].pointData.m_pos = new Vector2(120f, -510f);
        m_mapData[36].pointData.m_isState = MiniMapPoint.ePointState.eStandby;
        m_mapData[36].routeNum = 2;
        Color routeColor = Color.green;
        // Route 0 at dir 0 reaches 18*6 = 108 pixels; route 1 at dir 1 reaches 150*3 = 450.
        SetRoute(m_mapData[36], 0, 0, 3, 8f, 18f, routeColor, new Vector2(0.001f, 20f), 0f, 18f, 0);
        SetRoute(m_mapData[36], 1, 1, 1, 4f, 150f, routeColor, new Vector2(14f, 36f), 0f, 150f, 0);
        SetRoute(m_mapData[36], 2, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        SetRoute(m_mapData[36], 3, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        SetRoute(m_mapData[36], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        m_mapData[36].lineNameNum = 4;
        Color labelColor = new Color(0.25f, 0.25f, 0.25f);
        SetLineName(m_mapData[36], 0, 0, 0, labelColor, new Vector2(24f, 8f), "route.CIRCLE", 0);
        SetLineName(m_mapData[36], 1, 0, 0, labelColor, new Vector2(30f, 146f), "industrial way", 0);
        SetLineName(m_mapData[36], 2, 0, 0, labelColor, new Vector2(20f, 186f), "MULHOLLAND", 0);
        SetLineName(m_mapData[36], 3, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[36], 4, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[36], 5, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[36], 6, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[36], 7, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[36], 8, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[36], 9, 0, 0, Color.clear, Vector2.zero, " ", 0);
        m_mapData[36].lineNum = 8;
        Color lineColor = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        SetLine(m_mapData[36], 0, 0, 3, 8f, 196f, lineColor, new Vector2(0f, 20f), 0, 10, 0);
        SetLine(m_mapData[36], 1, 1, 1, 2f, 160f, lineColor, new Vector2(180f, 0f), 10, 10, 0);
        SetLine(m_mapData[36], 2, 0, 4, 4f, 196f, lineColor, new Vector2(0f, 160f), 20, 10, 0);
        // Width 4*6 = 24, height 174*3 = 522, placed at (84, -84).
        SetLine(m_mapData[36], 3, 1, 2, 4f, 174f, lineColor, new Vector2(14f, 28f), 30, 10, 0);
        SetLine(m_mapData[36], 4, 0, 3, 2f, 60f, lineColor, new Vector2(0f, 90f), 40, 10, 0);
        SetLine(m_mapData[36], 5, 1, 1, 2f, 60f, lineColor, new Vector2(60f, 34f), 50, 10, 0);
        SetLine(m_mapData[36], 6, 0, 4, 2f, 80f, lineColor, new Vector2(100f, 70f), 60, 10, 0);
        SetLine(m_mapData[36], 7, 1, 1, 2f, 40f, lineColor, new Vector2(100f, 30f), 70, 10, 0);
        SetLine(m_mapData[36], 8, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 80, 10, 0);
        SetLine(m_mapData[36], 9, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 90, 10, 0);
        SetLine(m_mapData[36], 10, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 100, 10, 0);
        SetLine(m_mapData[36], 11, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 110, 10, 0);
        SetLine(m_mapData[36], 12, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 120, 10, 0);
        SetLine(m_mapData[36], 13, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 130, 10, 0);
        SetLine(m_mapData[36], 14, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 140, 10, 0);
        SetLine(m_mapData[36], 15, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 150, 10, 0);
    }

    /// <summary>
    /// Fills slot 37, a 960 by 576 pixel map, with three routes, three labels and three lines.
    /// </summary>
    private void Init59()
    {
        m_mapData[37].rect.width = 960f;
        m_mapData[37].rect.height = 576f;
        // (420, -510) is the pixel form of grid point (70, 170).
        m_mapData[37].pointData.m_pos = new Vector2(420f, -510f);
        m_mapData[37].pointData.m_isState = MiniMapPoint.ePointState.eStandby;
        m_mapData[37].routeNum = 3;
        Color routeColor = Color.green;
        SetRoute(m_mapData[37], 0, 0, 3, 4f, 44f, routeColor, new Vector2(0.001f, 20f), 0f, 44f, 0);
        SetRoute(m_mapData[37], 1, 1, 1, 4f, 136f, routeColor, new Vector2(40f, 24f), 0f, 136f, 0);
        SetRoute(m_mapData[37], 2, 0, 3, 4f, 38f, routeColor, new Vector2(40f, 160f), 0f, 38f, 0);
        SetRoute(m_mapData[37], 3, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        SetRoute(m_mapData[37], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        m_mapData[37].lineNameNum = 3;
        Color labelColor = new Color(0.25f, 0.25f, 0.25f);
        SetLineName(m_mapData[37], 0, 0, 0, labelColor, new Vector2(80f, 174f), "harakiri BC", 0);
        SetLineName(m_mapData[37], 1, 0, 0, labelColor, new Vector2(40f, 8f), "industrial way", 0);
        SetLineName(m_mapData[37], 2, 0, 0, labelColor, new Vector2(60f, 144f), "seppuku ST", 0);
        SetLineName(m_mapData[37], 3, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[37], 4, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[37], 5, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[37], 6, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[37], 7, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[37], 8, 0, 0, Color.clear, Vector2.zero, " ", 0);
        SetLineName(m_mapData[37], 9, 0, 0, Color.clear, Vector2.zero, " ", 0);
        m_mapData[37].lineNum = 3;
        Color lineColor = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        // At dir 0, the length of 160 becomes 960 pixels, the full map width.
        SetLine(m_mapData[37], 0, 0, 3, 4f, 160f, lineColor, new Vector2(0f, 20f), 0, 10, 0);
        SetLine(m_mapData[37], 1, 1, 1, 4f, 140f, lineColor, new Vector2(40f, 20f), 10, 10, 0);
        SetLine(m_mapData[37], 2, 0, 4, 4f, 120f, lineColor, new Vector2(40f, 160f), 20, 10, 0);
        SetLine(m_mapData[37], 3, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 30, 10, 0);
        SetLine(m_mapData[37], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 40, 10, 0);
        SetLine(m_mapData[37], 5, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 50, 10, 0);
        SetLine(m_mapData[37], 6, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 60, 10, 0);
        SetLine(m_mapData[37], 7, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 70, 10, 0);
        SetLine(m_mapData[37], 8, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 80, 10, 0);
        SetLine(m_mapData[37], 9, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 90, 10, 0);
        SetLine(m_mapData[37], 10, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 100, 10, 0);
        SetLine(m_mapData[37], 11, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 110, 10, 0);
        SetLine(m_mapData[37], 12, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 120, 10, 0);
        SetLine(m_mapData[37], 13, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 130, 10, 0);
        SetLine(m_mapData[37], 14, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 140, 10, 0);
        SetLine(m_mapData[37], 15, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 150, 10, 0);
    }

    /// <summary>
    /// Uses the same x*6, y*-3 scaling as the other setters. The int state is cast to the enum
    /// without a range check.
    /// </summary>
    private void SetPoint(MAP_DATA _data, Vector2 _pos, int _state)
    {
        _data.pointData.m_pos = new Vector2(_pos.x * 6f, _pos.y * -3f);
        _data.pointData.m_isState = (MiniMapPoint.ePointState)_state;
    }

    /// <summary>
    /// Width is always scaled by 6. Length is scaled by 6 for dir 0 and by 3 otherwise, matching
    /// the x and y grid scales. The rect starts with zero height and the full length is stored in
    /// m_maxLen, so _maxlen 90 at dir 0 gives 540.
    /// </summary>
    private void SetRoute(MAP_DATA _data, int _id, int _dir, int _movedir, float _w, float _h, Color _color, Vector2 _pos, float _nowlen, float _maxlen, int _state)
    {
        float widthScale = 1f;
        float lengthScale = 1f;
        // Any _dir other than 0, including values outside the enum, takes the 3 scale.
        if (_dir == 0)
        {
            widthScale = 6f;
            lengthScale = 6f;
        }
        else
        {
            widthScale = 6f;
            lengthScale = 3f;
        }
        Vector2 pos = new Vector2(_pos.x * 6f, _pos.y * -3f);
        // This writes into the array element shared with the caller's entry, so it persists
        // although _data is a copy.
        _data.routeData[_id].m_dir = (MiniMapWindowManager.eDir)_dir;
        _data.routeData[_id].m_moveDir = (MiniMapWindowManager.eMoveDir)_movedir;
        _data.routeData[_id].m_rect.width = _w * widthScale;
        _data.routeData[_id].m_rect.height = 0f;
        _data.routeData[_id].m_pos = pos;
        _data.routeData[_id].m_color = _color;
        _data.routeData[_id].m_nowLen = _nowlen;
        _data.routeData[_id].m_maxLen = _maxlen * lengthScale;
        _data.routeData[_id].m_isState = (MiniMapRoute.eRouteState)_state;
    }

    /// <summary>
    /// Only the position is scaled; colour, text and the enum values are stored as given.
    /// </summary>
    private void SetLineName(MAP_DATA _data, int _id, int _dir, int _movedir, Color _color, Vector2 _pos, string _text, int _state)
    {
        Vector2 pos = new Vector2(_pos.x * 6f, _pos.y * -3f);
        _data.lineNameData[_id].m_dir = (MiniMapWindowManager.eDir)_dir;
        _data.lineNameData[_id].m_moveDir = (MiniMapWindowManager.eMoveDir)_movedir;
        _data.lineNameData[_id].m_color = _color;
        _data.lineNameData[_id].m_pos = pos;
        _data.lineNameData[_id].m_text = _text;
        _data.lineNameData[_id].m_isState = (MiniMapLineName.eLineNameState)_state;
    }

    /// <summary>
    /// Width is _w*6, and height is _h*6 for dir 0 or _h*3 otherwise, so _w 2 and _h 202 at dir 1
    /// give 12 by 606. The frame counter, time and saved start are reset to 0 so MiniMapLine.Init
    /// receives a fresh animation state.
    /// </summary>
    private void SetLine(MAP_DATA _data, int _id, int _dir, int _movedir, float _w, float _h, Color _color, Vector2 _pos, int _startframe, int _moveframe, int _state)
    {
        float widthScale = 1f;
        float lengthScale = 1f;
        if (_dir == 0)
        {
            widthScale = 6f;
            lengthScale = 6f;
        }
        else
        {
            widthScale = 6f;
            lengthScale = 3f;
        }
        Vector2 pos = new Vector2(_pos.x * 6f, _pos.y * -3f);
        _data.lineData[_id].m_dir = (MiniMapWindowManager.eDir)_dir;
        _data.lineData[_id].m_moveDir = (MiniMapWindowManager.eMoveDir)_movedir;
        _data.lineData[_id].m_rect.width = _w * widthScale;
        _data.lineData[_id].m_rect.height = _h * lengthScale;
        _data.lineData[_id].m_color = _color;
        _data.lineData[_id].m_pos = pos;
        _data.lineData[_id].m_startFrame = _startframe;
        _data.lineData[_id].m_moveFrame = _moveframe;
        _data.lineData[_id].m_countFrame = 0;
        _data.lineData[_id].m_isState = (MiniMapLine.eLineState)_state;
        _data.lineData[_id].m_time = 0f;
        _data.lineData[_id].m_saveStartPos = 0f;
    }
}
