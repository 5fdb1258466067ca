/*
 * Classifies each pointer click on this object as a single or a double click, using the time since
 * the previous click, and keeps the latest result for other code to read through GetState.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleClick : MonoBehaviour,IPointerClickHandler{

    //--------------------状態--------------------
    //----->
    public enum ClickState{
        Click,
        DoubleClick,
        None,
    }
    /// <summary>
    /// Holds the result of the most recent click until the next one arrives; it is None only before
    /// the first click.
    /// </summary>
    private ClickState state;
    //----->終わり
    //--------------------
 
    //--------------------変数--------------------
    //----->
    private float lastTimeClick;
    //----->終わり
    //--------------------

    private void Awake() {
        state = ClickState.None;
    }

    public void OnPointerClick(PointerEventData eventData) {
        state = ClickState.None;
        //--------------------クリック--------------------
        float currentClick = eventData.clickTime;
        // The gap is always measured from the click just before, so three clicks at 10.2, 10.7 and
        // 11.0 give Click, then DoubleClick (0.5 s), then DoubleClick again (0.3 s).
        float dif = Mathf.Abs(currentClick - lastTimeClick);

        //ダブルクリック
        if (dif < 0.75f) {
            state = ClickState.DoubleClick;
            Debug.Log("ダブルクリック");
        } else {
            //クリック
            state = ClickState.Click;
            Debug.Log("クリック");
        }

        //前回クリック時間
        lastTimeClick = currentClick;
        //--------------------
    }

    //--------------------状態返答--------------------
    public ClickState GetState() {
        return state;
    }
    //--------------------
}
