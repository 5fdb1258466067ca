/*
 * Shows a face sprite by sliding it in from the left, hides it by sliding it back out, and glides
 * the icon between anchored positions. ShowUp and Hide share one visibility coroutine and stop any
 * running slide before starting theirs. Move and SetPosition share a movement coroutine in the
 * same way. A finished hide deactivates the object and then calls the single onHide listener.
 * Build clones the inactive template under the same parent.
 */
using Common;
using TELRIMEX;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FaceContactIcon : MonoRectCached
{
    [SerializeField]
    private Image image;
    [SerializeField]
    private RectFrame frame;

    private Action onHide;

    public bool isOnMove { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        // The template starts hidden until ShowUp activates it.
        gameObject.SetActive(false);
    }

    public void AddListenerOnHide(Action onHide)
    {
        // Replaces any earlier listener, because only one is held.
        this.onHide = onHide;
    }

    private Coroutine coroutVisibility;
    public void ShowUp(string faceTag)
    {
        isOnMove = true;
        gameObject.SetActive(true);

        frame.color = ColorManager.StageColor;
        image.sprite = FaceManager.GetSprite(faceTag);

        if (coroutVisibility != null)
            StopCoroutine(coroutVisibility);
        coroutVisibility = StartCoroutine(Animate(false));
    }

    public void Hide()
    {
        // An inactive object cannot run a coroutine, so the else branch deactivates it and calls
        // onHide at once.
        if (gameObject.activeSelf)
        {
            if (coroutVisibility != null)
                StopCoroutine(coroutVisibility);
            coroutVisibility = StartCoroutine(Animate(true));
        }
        else
        {
            gameObject.SetActive(false);
            if (onHide != null)
                onHide();
        }
    }

    private Coroutine coroutMovement;
    public void Move(Vector2 pos, Action onFinish)
    {
        if (gameObject.activeSelf)
        {
            if (coroutMovement != null)
                StopCoroutine(coroutMovement);
            coroutMovement = StartCoroutine(_Move(pos, onFinish));
        }
        else
        {
            // When inactive, the icon jumps to the position and onFinish runs right away.
            SetPosition(pos);
            onFinish();
        }
    }

    public void SetPosition(Vector2 pos)
    {
        if (coroutMovement != null)
            StopCoroutine(coroutMovement);
        AnchoredPosition = pos;
    }

    public FaceContactIcon Build()
    {
        // The copy is made from an active template, so the copy's Awake runs during Instantiate
        // and hides it. The template is then made inactive again.
        gameObject.SetActive(true);
        var icon = Instantiate(this);
        gameObject.SetActive(false);
        icon.cRectTransform.SetParent(cRectTransform.parent, false);
        icon.AnchoredPosition = AnchoredPosition;
        return icon;
    }

    private IEnumerator _Move(Vector2 moveTo, Action onDone)
    {
        float time = 1;
        Vector3 moveFrom = AnchoredPosition;
        while (time > 0)
        {
            // Time drops by 2 per second, so the glide takes about half a second. The eased
            // progress is 1 - time^4, so at time 0.5 the icon is 0.9375 of the way there.
            AnchoredPosition = Vector2.Lerp(moveFrom, moveTo, 1 - Mathf.Pow(time, 4));
            yield return null;
            time -= Time.deltaTime * 2;
        }
        AnchoredPosition = moveTo;
        onDone();
    }

    private IEnumerator Animate(bool hide)
    {
        // Showing slides x from -256 to 0. Hiding slides from the current x to -256.
        float startingPos = -256, endingPos = 0;
        var rectTransform = image.rectTransform;

        if (hide)
        {
            endingPos = startingPos;
            startingPos = rectTransform.anchoredPosition.x;
        }

        float timer = 1;
        while (timer >= 0)
        {
            rectTransform.anchoredPosition = new Vector2(Mathf.Lerp(startingPos, endingPos, 1 - Mathf.Pow(timer, 4)), 0);
            yield return null;
            timer -= Time.deltaTime * 2;
        }

        rectTransform.anchoredPosition = new Vector2(endingPos, 0);
        if (hide)
            gameObject.SetActive(false);

        if (this.onHide != null)
            if (hide)
                this.onHide();
        // The flag is cleared only when a slide runs to its end.
        isOnMove = false;
    }

    public Rect GetCanvasRect()
    {
        Canvas canvas = image.canvas;
        Transform canvasTransform = canvas.transform;
        Vector3 diff = cRectTransform.position - canvasTransform.position;
        // The x scale converts the world offset into canvas units on both axes.
        Vector2 anchorPos = diff / canvasTransform.lossyScale.x;
        Vector2 pos = anchorPos - cRectTransform.sizeDelta * 0.5f;
        Vector2 size = cRectTransform.sizeDelta;

        // For a centre at (100,50) and a size of 64, pos is (68,18), so the result starts at
        // (64,14) with size 66.
        return new Rect(new Vector2(pos.x - 4, pos.y - 4), new Vector2(size.x + 2, size.y + 2));
    }
}
