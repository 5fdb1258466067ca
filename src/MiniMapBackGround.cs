/*
 * Sizes the attached RectTransform to a map rectangle's width and height.
 */
using UnityEngine;

public class MiniMapBackGround : MonoBehaviour
{
    private void Awake()
    {
    }

    private void Update()
    {
    }

    public void Init(Rect _rect)
    {
        base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(_rect.width, _rect.height);
    }
}
