/*
 * Spins twenty digit labels in two counter-rotating rings, and sound callback values change the
 * rings' speed, radius, spacing and centers. Indices 0–9 form the first ring and 10–19 the second,
 * each holding the digits 0 to 9 spaced 36 degrees apart. Update recomputes every position from
 * each ring's rotation, its base radius and decaying offset, and a per-digit offset in delta.
 * DrawBG only changes these fields, and coroutines ease the delta entries back to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Lif_BackGround : MonoBehaviour
{

    const int NUMBER_NUM = 20;
    const float CENTER_Y = -180f;

    /// <summary>
    /// SerializeField
    /// </summary>
    [SerializeField] GameObject textBase;

    private RectTransform[] trans;
    private float radius1;
    private float radius2;
    private float radiusBack;
    private float radiusAdd1;
    private float radiusAdd2;
    private float rotate1;
    private float rotate2;
    private float rotateSpeed1;
    private float rotateSpeed2;
    /// <summary>
    /// Only the x of these centers is read; Update takes y from the newUI flag instead.
    /// </summary>
    Vector2 centerPos1, centerPos2;
    /// <summary>
    /// Radial offset for each digit, added to its ring's radius and eased back to 0 by MoveDelta.
    /// </summary>
    float[] delta;

    private void Awake()
    {
        BGMManager.SetSoundCallBack(DrawBG);

        transform.SetParent(BackGroundManager.GetParentTrans());
        transform.localScale = new Vector3(1f, 1f, 1f);
        transform.localPosition = new Vector3(0f, 0f, 0f);

        trans = new RectTransform[NUMBER_NUM];
        delta = new float[NUMBER_NUM];
        for (int i = 0; i < NUMBER_NUM; i++)
        {
            GameObject obj = Instantiate(textBase, Vector3.zero, Quaternion.identity);
            trans[i] = obj.GetComponent<RectTransform>();
            obj.GetComponent<Text>().text = ( i % 10 ).ToString();

            obj.transform.SetParent(transform);
            obj.transform.localScale = new Vector3(1.5f, 0.75f, 1f);
            obj.transform.localPosition = new Vector3(0f, 0f, 0f);
        }

        centerPos1 = new Vector2(0, CENTER_Y);
        centerPos2 = new Vector2(0, CENTER_Y);
        rotateSpeed1 = 20f;
        rotateSpeed2 = -20f;
        radiusBack = 180f;
        radiusAdd1 = 0f;
        radiusAdd2 = 0f;
        radius1 = 300f;
        radius2 = 240f;

        textBase.SetActive(false);
    }
    private void Update()
    {
		// The remainder keeps the sign, so with a negative speed rotate2 stays between -360 and 0.
		rotate1 = ( rotate1 + rotateSpeed1 * Time.deltaTime ) % 360f;
		rotate2 = ( rotate2 + rotateSpeed2 * Time.deltaTime ) % 360f;

		float angle = 360f / 10 ;
		for ( int i = 0; i < 10; i++ )
		{
			//オブジェクトのanchoredPositionを取得
			Vector2 pos = new Vector2( centerPos1.x ,BackGroundManager.Instance.newUI ? CENTER_Y : 0f);
			float rad = ( rotate1 - angle * i ) * Mathf.Deg2Rad;

			// Each digit sits at the ring angle minus 36 degrees per index, at a distance of base
			// radius plus the ring offset plus its own delta.
			pos.x = pos.x + ( radius1 + radiusAdd1 + delta[ i ] ) * Mathf.Cos( rad );
			pos.y = pos.y + ( radius1 + radiusAdd1 + delta[ i ]) * Mathf.Sin( rad );

			trans[ i ].anchoredPosition = pos;
		}

		for ( int i = 0; i < 10; i++ )
		{
			//オブジェクトのanchoredPositionを取得
			Vector2 pos = new Vector2( centerPos2.x, BackGroundManager.Instance.newUI ? CENTER_Y : 0f );
			float rad = ( rotate2 - angle * i ) * Mathf.Deg2Rad;

			pos.x = pos.x + ( radius2 + radiusAdd2 + delta[ 10 + i ] ) * Mathf.Cos( rad );
			pos.y = pos.y + ( radius2 + radiusAdd2 + delta[ 10 + i ] ) * Mathf.Sin( rad );

			trans[ 10 + i ].anchoredPosition = pos;
		}
        // Each ring offset shrinks toward zero by radiusBack per second without crossing it, so
        // 180 with radiusBack 180 is back to 0 after one second; callbacks 40 to 49 set radiusBack
        // to (value - 40) * 180, and 40 stops the decay.
        if (radiusAdd1 > 0f)
        {
            radiusAdd1 = Mathf.Max(0f, radiusAdd1 - radiusBack * Time.deltaTime);
        }
        if (radiusAdd1 < 0f)
        {
            radiusAdd1 = Mathf.Min(0f, radiusAdd1 + radiusBack * Time.deltaTime);
        }
        if (radiusAdd2 > 0f)
        {
            radiusAdd2 = Mathf.Max(0f, radiusAdd2 - radiusBack * Time.deltaTime);
        }
        if (radiusAdd2 < 0f)
        {
            radiusAdd2 = Mathf.Min(0f, radiusAdd2 + radiusBack * Time.deltaTime);
        }

    }

    public void DrawBG(byte gSoundCallback)
    {
        if (gSoundCallback != 255)
        {
            if (gSoundCallback < 10)
            {
                //ベロシティ
            }
            else if (gSoundCallback < NUMBER_NUM)
            {
                //ノート
                float speed = 5f * Mathf.Min(5f, gSoundCallback - 10);
                // Values 10 to 19 set both rings to 5 times (value - 10) degrees per second,
                // capped at 25 and in opposite directions: 12 gives 10, and 15 or more gives 25.
                Debug.Log("speed : " + speed);
                rotateSpeed1 = +speed;
                rotateSpeed2 = -speed;
            }
            else if (gSoundCallback < 40)
            {
                //セカンダリディレイ
                if (gSoundCallback < 30)
                {
                    // Maps 20–24 to -5..-1 and 25–29 to 1..5, skipping 0, so 27 pushes the first
                    // ring out by 180 and 22 pulls it in by 180.
                    int num = gSoundCallback - 25;
                    if (gSoundCallback >= 25)
                    {
                        num += 1;
                    }
                    radiusAdd1 += num * 60f;
                }
                else
                {
                    // Values 30 to 39 use the same mapping for the second ring.
                    int num = gSoundCallback - 35;
                    if (gSoundCallback >= 35)
                    {
                        num += 1;
                    }
                    radiusAdd2 += num * 60f;
                }
            }
            else if(gSoundCallback<50)
            {
                //プライマリディレイ
                radiusBack = (gSoundCallback - 40f) * 180f;
            }
            else if(gSoundCallback<60)
            {
                //ディレイ1タイム
                StartCoroutine(MoveDelta(gSoundCallback - 50, -50));
            }
            else if(gSoundCallback<70)
            {
                //ディレイ2タイム
                StartCoroutine(MoveDelta(gSoundCallback - 50, 50));
            }
            else if(gSoundCallback<80)
            {
                // 70 gives concentric rings of radius 300 and 240, 71 gives two rings of radius
                // 300 centered at x 200 and -200, 72 centers both at 200 and 73 both at -200; 74
                // to 79 match no case.
                switch(gSoundCallback - 70)
                {
                    case 0:
                        radius1 = 300;
                        radius2 = 240;
                        centerPos1 = new Vector2(0, CENTER_Y);
                        centerPos2 = new Vector2(0, CENTER_Y);
                        break;
                    case 1:
                        radius1 = 300;
                        radius2 = 300;
                        centerPos1 = new Vector2(200, CENTER_Y);
                        centerPos2 = new Vector2(-200, CENTER_Y);
                        break;
                    case 2:
                        radius1 = 300;
                        radius2 = 300;
                        centerPos1 = new Vector2(200, CENTER_Y);
                        centerPos2 = new Vector2(200, CENTER_Y);
                        break;
                    case 3:
                        radius1 = 300;
                        radius2 = 300;
                        centerPos1 = new Vector2(-200, CENTER_Y);
                        centerPos2 = new Vector2(-200, CENTER_Y);
                        break;
                }
            }
            else if(gSoundCallback<100)
            {
                //ディレイポジション
            }
            else
            {
                if(gSoundCallback == 127)
                {
                    //畳み込み
                }
            }
        }
    }

    /// <summary>
    /// Callbacks 50–59 pull digit (value - 50) of the first ring in by 50, and 60–69 push index
    /// (value - 50), that is 10–19 of the second ring, out by 50; the offset fades linearly over
    /// 0.25 s and is then set to 0.
    /// </summary>
    private IEnumerator MoveDelta(int deltaNum,float addDelta)
    {
        float time = 0f;
        float timeMax = 0.25f;

        while (time < timeMax)
        {
            delta[deltaNum] = addDelta * (1f - time / timeMax);
            time += Time.deltaTime;
            yield return null;
        }
        delta[deltaNum] = 0f;
    }
    /// <summary>
    /// Adds param to radius1, moves param toward zero by radiusBack per second each frame, then
    /// restores the starting radius.
    /// </summary>
    private IEnumerator MoveRadius1(float param)
	{
        float firstRadius = radius1;

        while(param > 0f)
        {
            radius1 = firstRadius + param;
            param -= radiusBack * Time.deltaTime;
            yield return null;
        }
        while(param < 0f)
        {
            radius1 = firstRadius + param;
            param += radiusBack * Time.deltaTime;
            yield return null;
        }
        radius1 = firstRadius;
    }
    /// <summary>
    /// Moves param toward zero in the same way, applied to radius2.
    /// </summary>
    private IEnumerator MoveRadius2(float param)
    {
        float firstRadius = radius2;

        while (param > 0f)
        {
            radius2 = firstRadius + param;
            param -= radiusBack * Time.deltaTime;
            yield return null;
        }
        while (param < 0f)
        {
            radius2 = firstRadius + param;
            param += radiusBack * Time.deltaTime;
            yield return null;
        }
        radius1 = firstRadius;
    }
}
