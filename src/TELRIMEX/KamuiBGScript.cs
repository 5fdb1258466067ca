/*
 * Animates a background of lines, green strips, scrolling material masks and a grid of cubes in
 * response to byte values. Awake lays out four rows of cubes spaced 60 units across the reference
 * width. Each AnimateBgTween call starts the line and mask sweep unless one is already running.
 * For values other than 50 it then either spins and tints the next column of cubes or animates the
 * whole grid. A coroutine started by the first call fades every cube's tint once four seconds pass
 * without a new value.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace TELRIMEX { 
    public class KamuiBGScript : MonoBehaviour
    {
        //Common
        [SerializeField]
        Material[] _mat;
        float _sin = 0;
        bool _anim = false;

        //背景金線Specturm
        [SerializeField]
        GameObject _lineV;
        [SerializeField]
        GameObject _lineH;
        RectTransform _lineVRT;
        RectTransform _lineHRT;

        //背景画面フラッシュ
        [SerializeField]
        GameObject _green1;
        [SerializeField]
        GameObject _green2;
        RectTransform _green1RT;
        RectTransform _green2RT;

        //前面パーティクル
        [SerializeField]
        GameObject _particle;
        RectTransform _particleRT;
        ParticleSystem _pa;

        //Cubeアニメーション
        [SerializeField]
        GameObject _cube;
        Transform[] _cubes;
        MeshRenderer[] _meshRenderer;
        int _row = 4;
        int _cont;
        int _animIndex = 0;
        bool _animeAll = false;
        bool _isMusicOn = false;
        MaterialPropertyBlock _block;
        float _time;


        private void Awake()
        {
            _lineVRT = _lineV.GetComponent<RectTransform>();
            _lineHRT = _lineH.GetComponent <RectTransform>();
            _green1RT = _green1.GetComponent<RectTransform>();
            _green2RT = _green2.GetComponent<RectTransform>();

            float edge = 60;

            // _cont is the column count: a width of 1920 gives 1920 / 60 = 32, plus 1, so 33
            // columns and 132 cubes.
            _cont = (int)(CanvasScript.Canvas.referenceResolution.x / edge) + 1;
            _row = 4;
            int r = 0;
            int cnt = 1;
            _cubes = new Transform[_cont*_row];
            _meshRenderer = new MeshRenderer[_cont * _row];
            _block = new MaterialPropertyBlock();
            for (int i = 0; i < _cont*_row;i++) {
                // Each cube sits cnt*60 right of the template and r*60 below it, at z -1;
                // SetParent with false keeps these values as local coordinates.
                GameObject g = Instantiate(_cube, new Vector3(_cube.transform.localPosition.x+ cnt * edge, _cube.transform.localPosition.y+r*-edge, -1), Quaternion.identity);
                _cubes[i] = g.transform;
                _meshRenderer[i] = g.GetComponent<MeshRenderer>();
                g.transform.SetParent(transform,false);
                g.name = "cube"+ cnt + "r" + r ;
                cnt++;
                // When cnt passes _cont it resets to 1 and the row advances, so index i maps to
                // column i % _cont and row i / _cont, the layout that AnimateBgTween indexes.
                if ((cnt - 1) % _cont == 0)
                {
                    cnt = 1;
                    r++;
                }
            }
        }
        IEnumerator UpdateSoundCheck()
        {
            float tmp = 0;
            while (_isMusicOn)
            {
                // The fade waits until four seconds have passed since AnimateBgTween last set
                // _time.
                if (Time.time > _time + 4)
                {
                    tmp += Time.deltaTime;
                    for (int i = 0; i < _cubes.Length; i++)
                    {
                        // Alpha falls from 20 to 0 as tmp goes from 0 to 1, so tmp 0.5 gives 10;
                        // Lerp clamps its input, which keeps b between 0 and 20 for ToByte.
                        float b = Mathf.Lerp(20, 0, tmp);
                        _block.SetColor("_TintColor", new Color32(5, 50, 0, System.Convert.ToByte(b)));
                        _meshRenderer[i].SetPropertyBlock(_block);
                    }
                    // After the fade the loop ends with _isMusicOn false, so the next
                    // SetAnimationPos starts a fresh check.
                    if (tmp > 1)
                    {
                        _isMusicOn = false;
                    }
                }
                yield return null;
            }
            tmp = 0;
        }
        public void SetAnimationPos(int n)
        {
            if (!_isMusicOn)
            {
                _isMusicOn = true;
                StartCoroutine(UpdateSoundCheck());
            }
            // _anim stays true until the second mask tween completes, so calls during those two
            // seconds skip the sweep.
            if (!_anim)
            {
                _anim = true;
                // Picks a random x between 0 and the current x plus n*10, or uses 0 once the line
                // is past the reference width; for example, x 300 and n 5 gives a range of 0 to
                // 350.
                _lineVRT.anchoredPosition = new Vector2(Random.Range(0f, _lineVRT.anchoredPosition.x > CanvasScript.Canvas.referenceResolution.x ? 0 : _lineVRT.anchoredPosition.x + n *10),0);
                _lineHRT.anchoredPosition = new Vector2(_lineVRT.anchoredPosition.x,0);
                _green1RT.anchoredPosition = new Vector2(_lineVRT.anchoredPosition.x, _green1.transform.position.y);
                _green2RT.anchoredPosition = new Vector2(_lineVRT.anchoredPosition.x-2048-512, _green2.transform.position.y);
                // Y scale starts at 0, so the lines stay hidden until the sequences grow them.
                _lineVRT.localScale = new Vector3(0.1f,0f,1);
                _lineHRT.localScale = new Vector3(0.1f, 0f, 1);


                Sequence seq = DOTween.Sequence();
                seq.Append(_lineVRT.DOScaleY(2.5f, 1));
                seq.Append(_lineVRT.DOScaleY(0, 1));
                Sequence seq2 = DOTween.Sequence();
                seq2.Append(_lineHRT.DOScaleY(28f, 1));
                seq2.Append(_lineHRT.DOScaleY(0, 1));
                // Each mask offset tweens to -0.5 over two seconds, then snaps to 0.5 for the next
                // sweep.
                _mat[0].DOOffset(new Vector2(-0.5f, 0), "_MaskTex", 2f).OnComplete(() =>
                {
                    _mat[0].SetTextureOffset("_MaskTex", new Vector2(0.5f, 0f));
                });
                _mat[1].DOOffset(new Vector2(-0.5f, 0), "_MaskTex", 2f).OnComplete(() =>
                {
                    _mat[1].SetTextureOffset("_MaskTex", new Vector2(0.5f, 0f));
                    _anim = false;
                });
            }
            
        }

        

        public void AnimateBgTween(byte g)
        {
            int n = System.Convert.ToInt32(g);
            SetAnimationPos(n);
            if (g != -1&&g!=50)
            {
              
                _time = Time.time;
                if (n != 0 && !_animeAll)
                {
                    // _animIndex cycles over the columns. The four writes below tint that column
                    // in every row, and lower rows rotate and scale over 1 to 4 seconds.
                    if (_animIndex >= _cont)
                    {
                        _animIndex = 0;
                    }
                    _block.SetColor("_TintColor", new Color32(5, 50, 0, 60));
                    _meshRenderer[_animIndex].SetPropertyBlock(_block);
                    _meshRenderer[_animIndex+_cont].SetPropertyBlock(_block);
                    _meshRenderer[_animIndex+_cont*2].SetPropertyBlock(_block);
                    _meshRenderer[_animIndex+_cont*3].SetPropertyBlock(_block);

                    _cubes[_animIndex].DOLocalRotate(new Vector3(180,360,0), 1, RotateMode.LocalAxisAdd);
                    // From() makes the cube shrink from 1.2 to its current scale.
                    _cubes[_animIndex].DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1).From();

                    _cubes[_animIndex + _cont].DOLocalRotate(new Vector3(180, 360, 0), 2, RotateMode.LocalAxisAdd);
                    _cubes[_animIndex + _cont].DOScale(new Vector3(1.2f, 1.2f, 1.2f), 2).From();

                    _cubes[_animIndex + _cont*2].DOLocalRotate(new Vector3(180, 360, 0), 3, RotateMode.LocalAxisAdd);
                    _cubes[_animIndex + _cont*2].DOScale(new Vector3(1.2f, 1.2f, 1.2f), 3).From();

                    _cubes[_animIndex + _cont*3].DOLocalRotate(new Vector3(180, 360, 0), 4, RotateMode.LocalAxisAdd);
                    _cubes[_animIndex + _cont*3].DOScale(new Vector3(1.2f, 1.2f, 1.2f), 4).From();
                    _animIndex++;
                    
                }
                else
                {
                    AnimateAllCubes();
                }
            }
        }
        private void AnimateAllCubes() {
            _animeAll = true;
            // Completing every DOTween tween with callbacks jumps any running column, line and
            // mask tweens to their end before the grid starts.
            DOTween.CompleteAll(true);
            Tween t = null;
            for (int i = 0; i < _cubes.Length; i++)
            {
                _block.SetColor("_TintColor", new Color32(5, 50, 0, 20));
                _meshRenderer[i].SetPropertyBlock(_block);
                // Each cube has an even chance to animate. t ends as the last scale tween made,
                // and its completion resets every cube and clears _animeAll.
                if (Random.Range(0, 2) == 0) {
                    t = _cubes[i].DOLocalRotate(new Vector3(180, 360, 0), 2, RotateMode.LocalAxisAdd);
                    t = _cubes[i].DOScale(new Vector3(1.2f, 1.2f, 1.2f), 2).From();
                }
            }
            t.OnComplete(()=> {
                for (int i = 0; i < _cubes.Length; i++)
                {
                    _cubes[i].localScale = new Vector3(1, 1, 1);
                    _cubes[i].localRotation = Quaternion.Euler(new Vector3(0,0,0));
                }
                _animeAll = false;
            });
        }
    }
}
