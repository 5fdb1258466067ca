/*
 * Animates one map line as a UI Image that slides in from beyond the map edge to its target
 * position. Init copies a LINE_DATA, rotates and places the object off-map according to the move
 * direction, records that starting coordinate and hides the object. StateStart then shows it, and
 * each LineUpdate call lerps one axis from the saved start toward the target until the normalised
 * time passes 1. The frame counter advances only through CountUpFrame, so a caller can compare it
 * with GetStartFrame before calling StateStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapLine : MonoBehaviour
{
    /// <summary>
    /// eStandby until StateStart, eStarted while sliding, and eFinish once the time exceeds 1.
    /// </summary>
    public enum eLineState
    {
        eStandby,
        eStarted,
        eFinish
    }

    public struct LINE_DATA
    {
        public MiniMapWindowManager.eDir m_dir;

        public MiniMapWindowManager.RECT m_rect;

        public MiniMapWindowManager.eMoveDir m_moveDir;

        public Color m_color;

        public Vector2 m_pos;

        public int m_startFrame;

        public int m_moveFrame;

        public int m_countFrame;

        public eLineState m_isState;

        /// <summary>
        /// Normalised slide progress; the slide finishes once this passes 1.
        /// </summary>
        public float m_time;

        /// <summary>
        /// Off-map coordinate on the moving axis, set by Init: y for up and down, x for left and
        /// right.
        /// </summary>
        public float m_saveStartPos;
    }

    private LINE_DATA m_lineData;

    /// <summary>
    /// Hides the object and sets neutral defaults; Init replaces all of them.
    /// </summary>
    private void Awake()
    {
        base.gameObject.SetActive(false);
        m_lineData = default(LINE_DATA);
        m_lineData.m_dir = MiniMapWindowManager.eDir.YOKO;
        m_lineData.m_rect.height = 0f;
        m_lineData.m_rect.width = 0f;
        m_lineData.m_moveDir = MiniMapWindowManager.eMoveDir.eNONE;
        m_lineData.m_color = Color.clear;
        m_lineData.m_pos = Vector2.zero;
        m_lineData.m_startFrame = 0;
        m_lineData.m_moveFrame = 0;
        m_lineData.m_countFrame = 0;
        m_lineData.m_isState = eLineState.eStandby;
        m_lineData.m_time = 0f;
        m_lineData.m_saveStartPos = 0f;
    }

    private void Update()
    {
    }

    /// <summary>
    /// The state is forced to eStandby whatever _data holds. m_time is copied as given; SetLine
    /// sets it to 0, and a nonzero value would start the slide partway.
    /// </summary>
    public void Init(LINE_DATA _data, Rect _maprect)
    {
        m_lineData = _data;
        m_lineData.m_isState = eLineState.eStandby;
        // Move directions not listed, such as eNONE, leave the rotation, position and saved start
        // as they were.
        switch (m_lineData.m_moveDir)
        {
            case MiniMapWindowManager.eMoveDir.eDOWN:
                base.gameObject.GetComponent<RectTransform>().eulerAngles = new Vector3(0f, 0f, 0f);
                // Starts at y = height, above the map's top edge since map rows have y ≤ 0, so a
                // 606-high line starts at y 606 and slides to its target y.
                base.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(m_lineData.m_pos.x, 0f + m_lineData.m_rect.height);
                m_lineData.m_saveStartPos = base.gameObject.GetComponent<RectTransform>().anchoredPosition.y;
                break;
            case MiniMapWindowManager.eMoveDir.eUP:
                // Rotated 180 degrees, with x shifted by the width and y placed below the map
                // bottom at -mapHeight - height. Move's target subtracts the height to match this
                // offset.
                base.gameObject.GetComponent<RectTransform>().eulerAngles = new Vector3(0f, 0f, 180f);
                base.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(m_lineData.m_pos.x + m_lineData.m_rect.width, _maprect.height * -1f - m_lineData.m_rect.height);
                m_lineData.m_saveStartPos = base.gameObject.GetComponent<RectTransform>().anchoredPosition.y;
                break;
            case MiniMapWindowManager.eMoveDir.eRIGHT:
                base.gameObject.GetComponent<RectTransform>().eulerAngles = new Vector3(0f, 0f, 90f);
                // Quarter turn; starts left of the map at x = -height, with y shifted down by the
                // width. Only x changes afterwards.
                base.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f - m_lineData.m_rect.height, m_lineData.m_pos.y - m_lineData.m_rect.width);
                m_lineData.m_saveStartPos = base.gameObject.GetComponent<RectTransform>().anchoredPosition.x;
                break;
            case MiniMapWindowManager.eMoveDir.eLEFT:
                base.gameObject.GetComponent<RectTransform>().eulerAngles = new Vector3(0f, 0f, -90f);
                // Starts right of the map at x = mapWidth + height; Move's target adds the height
                // back.
                base.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(_maprect.width + m_lineData.m_rect.height, m_lineData.m_pos.y);
                m_lineData.m_saveStartPos = base.gameObject.GetComponent<RectTransform>().anchoredPosition.x;
                break;
        }
        base.gameObject.GetComponent<Image>().color = m_lineData.m_color;
        // Size is set unrotated; the rotation above turns it on screen.
        base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_lineData.m_rect.width, m_lineData.m_rect.height);
        // Stays hidden until StateStart.
        base.gameObject.SetActive(false);
    }

    public void LineUpdate()
    {
        // Lines in standby or already finished are left untouched.
        if (m_lineData.m_isState != eLineState.eStarted)
        {
            return;
        }
        Move();
    }

    /// <summary>
    /// Counts whenever called, regardless of state.
    /// </summary>
    public void CountUpFrame()
    {
        m_lineData.m_countFrame++;
    }

    public int GetFrame()
    {
        return m_lineData.m_countFrame;
    }

    public int GetStartFrame()
    {
        return m_lineData.m_startFrame;
    }

    public void StateStart()
    {
        m_lineData.m_isState = eLineState.eStarted;
        base.gameObject.SetActive(true);
    }

    public eLineState GetState()
    {
        return m_lineData.m_isState;
    }

    private void Move()
    {
        // Holding Submit multiplies speed by the configured accel factor. At factor 1 the time
        // grows by 4 per second, so at 60 fps each frame adds about 0.067 and the time passes 1 on
        // roughly the 16th frame.
        float num = (!SilverInput.GetButton("Submit")) ? 1f : SilverSettings.PropMoveSpeed.GetAccelSpeed();
        m_lineData.m_time += Time.deltaTime * 4f * num;
        switch (m_lineData.m_moveDir)
        {
            case MiniMapWindowManager.eMoveDir.eDOWN:
                // Mathf.Lerp clamps t to 0..1, so the frame that overshoots still lands exactly on
                // the target.
                base.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(base.gameObject.GetComponent<RectTransform>().anchoredPosition.x, Mathf.Lerp(m_lineData.m_saveStartPos, m_lineData.m_pos.y, m_lineData.m_time / 1f));
                break;
            case MiniMapWindowManager.eMoveDir.eUP:
                base.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(base.gameObject.GetComponent<RectTransform>().anchoredPosition.x, Mathf.Lerp(m_lineData.m_saveStartPos, m_lineData.m_pos.y - m_lineData.m_rect.height, m_lineData.m_time / 1f));
                break;
            case MiniMapWindowManager.eMoveDir.eRIGHT:
                base.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.Lerp(m_lineData.m_saveStartPos, m_lineData.m_pos.x, m_lineData.m_time / 1f), base.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                break;
            case MiniMapWindowManager.eMoveDir.eLEFT:
                base.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.Lerp(m_lineData.m_saveStartPos, m_lineData.m_pos.x + m_lineData.m_rect.height, m_lineData.m_time / 1f), base.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                break;
        }
        // The test is strictly greater: a frame where the time is exactly 1 stays eStarted, and
        // the next call finishes it.
        if (m_lineData.m_time > 1f)
        {
            m_lineData.m_isState = eLineState.eFinish;
        }
    }
}
