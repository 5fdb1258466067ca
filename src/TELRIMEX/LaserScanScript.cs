/*
 * Draws a three-beam laser fan from a start point to an end point and places particle emitters at
 * the beam tips. Start collects the LineRenderers under the first child, so that child needs at
 * least three of them. Update then recomputes the tips from lasersize and angle on every frame,
 * and also in the editor because of ExecuteInEditMode.
 */
using UnityEngine;

namespace TELRIMEX
{
    [ExecuteInEditMode]
    public class LaserScanScript : MonoBehaviour
    {
        GameObject _laser;
        LineRenderer[] _beans;

        [SerializeField] Color _c1;
        [SerializeField] Color _c2;

        [SerializeField] Transform _startPoint;
        [SerializeField] Transform _endPoint;
        [SerializeField] Transform _particlesUP;
        [SerializeField] Transform _particlesDown;
        [SerializeField] Transform _particlesMiddle;

        [Range(0f, 100f)]
        public float lasersize = 50f;
        [SerializeField] ParticleSystem _middleParticle;

        [Range(-3.14f, 3.14f)]
        public float angle = 1.6f;

        /// <summary>
        /// Unity module handle, so setting radius on it changes the particle system itself.
        /// </summary>
        ParticleSystem.ShapeModule ShapeModule;

        Vector3 _laserUp;
        Vector3 _laserDown;

        float radius;

        private void Start()
        {
            _laser = transform.GetChild(0).gameObject;
            var n = _laser.transform.childCount;
            _beans = new LineRenderer[n];
            for (int i = 0; i < n; i++)
            {
                _beans[i] = _laser.transform.GetChild(i).GetComponent<LineRenderer>();
            }
            ShapeModule = _middleParticle.shape;
        }

        void Update()
        {
            // Integer halving: lasersize 50 gives 25, and 51 also gives 25.
            float distance = (int)lasersize >> 1;
            radius = distance;
            float x = Mathf.Cos(angle) * radius;
            float y = Mathf.Sin(angle) * radius;

            // Because distance equals radius, this works out to the end point offset by (x, y).
            // With angle 1.6 and radius 25 that is about (-0.7, 25).
            _laserUp = new Vector3(_endPoint.position.x + x, _endPoint.position.y + distance + y - radius, _endPoint.position.z);
            _beans[0].SetPosition(0, _startPoint.position);
            _beans[0].SetPosition(1, _laserUp);

            _beans[1].SetPosition(0, _startPoint.position);
            _beans[1].SetPosition(1, _endPoint.position);

            // Mirror of the upper tip, which works out to the end point offset by (-x, -y).
            _laserDown = new Vector3(_endPoint.position.x - x, _endPoint.position.y - distance - y - radius * -1, _endPoint.position.z);
            _beans[2].SetPosition(0, _startPoint.position);
            _beans[2].SetPosition(1, _laserDown);


            // Alpha is re-randomized every frame, so the two side beams flicker. Their far ends
            // stay nearly transparent at 0 to 0.1.
            _beans[0].SetColors(new Color(_c1.r, _c1.g, _c1.b, Random.Range(.3f, .7f)), new Color(_c2.r, _c2.g, _c2.b, Random.Range(.0f, .1f)));
            _beans[2].SetColors(new Color(_c1.r, _c1.g, _c1.b, Random.Range(.3f, .7f)), new Color(_c2.r, _c2.g, _c2.b, Random.Range(.0f, .1f)));

            _particlesMiddle.position = _endPoint.position;
            _particlesUP.position = _laserUp;
            _particlesDown.position = _laserDown;

            // The middle beam's width equals the full lasersize, which is twice the fan's
            // half-height.
            _beans[1].SetWidth(lasersize, lasersize);
            ShapeModule.radius = distance;
        }
    }
}
