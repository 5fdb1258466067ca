/*
 * Draws a closed ellipse of _segments sides with this object's LineRenderer in local space and can
 * scroll its material's texture. Awake sizes the line, then CreatePoints places each vertex,
 * stores it in _pos and starts the scroll if isAnimated is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TELRIMEX
{
    public class TurnTableLineRender : MonoBehaviour
    {
        private LineRenderer _lr;
        [SerializeField] private int _segments;
        [SerializeField] private float _xradius;
        [SerializeField] private float _yradius;
        private List<Vector3> _pos = new List<Vector3>();
        public bool isAnimated;

        private void Awake()
        {
            _lr = transform.GetComponent<LineRenderer>();
            // One extra vertex repeats the first point to close the ring. A _segments of 0 gives a
            // single point.
            _lr.SetVertexCount((_segments +1) );
            _lr.useWorldSpace = false;
            CreatePoints();
        }

        void CreatePoints()
        {
            float x,y;
            float z = 0f;
            // The 20-degree start rotates the shape. Angles run clockwise from the top, so with 4
            // segments the corners sit at 20, 110, 200 and 290 degrees.
            float angle = 20f;

            for (int i = 0; i < _segments + 1; i++)
            {
                x = Mathf.Sin(Mathf.Deg2Rad * angle) * _xradius;
                y = Mathf.Cos(Mathf.Deg2Rad * angle) * _yradius;
                _pos.Add(new Vector3(x,y,z));
                _lr.SetPosition(i, new Vector3(x,y,z));
                // Float division: with 7 segments the step is 51.43, so the last point meets the
                // first and the ring closes.
                angle += (360f / _segments);
            }

            // isAnimated is read only here during Awake, so it must be set in the inspector;
            // changing it later has no effect.
            if (isAnimated)
            {
                StartCoroutine(Animate());
            }
        }
        
        IEnumerator Animate()
        {
            while (true)
            {
                // Only the vertical offset moves, and Tan(Time.time) repeats every π seconds.
                // Reading material gives this renderer its own material instance, so other
                // renderers sharing the asset do not scroll.
                _lr.material.mainTextureOffset = new Vector2(0, Mathf.Tan(Time.time));
                yield return null;
            }
        }
    }
}
