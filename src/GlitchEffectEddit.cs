/*
 * Runs a timed glitch burst on a UI image and the main camera. Update starts the Intensity
 * coroutine whenever getRandom is set, after a random wait. Each frame of the burst, the coroutine
 * drives the image material's shader values and the camera glitch component from one sine-shaped
 * intensity. When the burst ends, ResetShader clears those values and detaches the material, and
 * getRandom re-arms the next cycle. OnEnable and OnDisable keep that cycle and the camera effect
 * in step with the component's active state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GlitchEffectEddit : MonoBehaviour
{
    private float glitchupTime = 0.05f;
    private float glitchdownTime = 0.05f;
    private float flickerTime = 0.5f;

    public Texture2D displacementMap;

    float glitchup;
    float glitchdown;
    float flicker;


    /// <summary>
    /// Current burst strength, from 0 up to a peak of 2 at the middle of a burst.
    /// </summary>
    [SerializeField] float _intensity;
    public Animator[] _numberYear;
    public Material glich;
    int _playNumbers = Animator.StringToHash("playNumbers");

    Material _material;
    RawImageBlack _ri;
    TELRIMEX.DigitalGlitch _camGlitch;

    bool getRandom = true;

    /// <summary>
    /// Caches the camera glitch and image components and leaves the camera effect off until the
    /// first burst.
    /// </summary>
    void Start()
    {
        _camGlitch = Camera.main.GetComponent<TELRIMEX.DigitalGlitch>();
        _ri = GetComponent<RawImageBlack>();
        _ri.material = glich;
        _material = GetComponent<RawImageBlack>().material;
        _camGlitch.enabled = false;
    }
    /// <summary>
    /// Re-arms the cycle so that a re-enabled object schedules a fresh burst.
    /// </summary>
    private void OnEnable()
    {
        getRandom = true;
    }

    private void OnDisable()
    {

        if (_camGlitch != null && _camGlitch.isActiveAndEnabled)
        {
            _camGlitch.enabled = false;
        }
    }

    void Update()
    {
        if (getRandom)
        {
            getRandom = false;
            // The integer Random.Range excludes its upper bound, so the wait is 3 to 6 whole
            // seconds.
            StartCoroutine(Intensity(Random.Range(3, 7)));
        }

    } // func Update

    IEnumerator Intensity(int rand)
    {
        yield return new WaitForSeconds(rand);
        // Reassigned on every burst because ResetShader sets the image material to null.
        _ri.material = glich;
        GlitchNumbers();
        var t = 0f;
        // Runs for about one second of frame time.
        while (t < 1)
        {
            t += Time.deltaTime;

            // Traces a half sine: t = 0.5 gives 2, and t = 0 or 1 gives 0.
            _intensity = Mathf.Sin(t * Mathf.PI) * 2;

            _camGlitch.enabled = true;
            // Scales the camera effect down, so its peak is 2 / 14, about 0.14.
            _camGlitch.intensity = _intensity / 14;

            _material.SetFloat("_Intensity", _intensity);
            _material.SetTexture("_DispTex", displacementMap);

            // The timers advance faster at higher intensity, so the shader values change more
            // often near the peak.
            glitchup += Time.deltaTime * _intensity;
            glitchdown += Time.deltaTime * _intensity;
            flicker += Time.deltaTime * _intensity;

            if (flicker > flickerTime)
            {
                _material.SetFloat("filterRadius", Random.Range(-3f, 3f) * _intensity);
                flicker = 0;
                // The next flicker threshold is random in 0 to 1.
                flickerTime = Random.value;
            }

            if (glitchup > glitchupTime)
            {
                // The chance peaks at 0.2 when intensity is 2.
                if (Random.value < 0.1f * _intensity)
                    _material.SetFloat("flip_up", Random.Range(0, 1f) * _intensity);
                else
                    _material.SetFloat("flip_up", 0f);

                glitchup = 0f;
                glitchupTime = Random.value / 10f;

            }

            if (glitchdown > glitchdownTime)
            {
                // The idle value for flip_down is 1, which matches the value ResetShader uses.
                if (Random.value < 0.1f * _intensity)
                    _material.SetFloat("flip_down", 1 - Random.Range(0, 1f) * _intensity);
                else
                    _material.SetFloat("flip_down", 1f);

                glitchdown = 0f;
                glitchdownTime = Random.value / 10f;

            }

            // At most a 0.1 chance per frame, reached at peak intensity.
            if (Random.value < 0.05 * _intensity)
            {
                _material.SetFloat("displace", Random.value * _intensity);
                _material.SetFloat("scale", 1 - Random.value * _intensity);
            }
            else
                _material.SetFloat("displace", 0f);

            yield return null;
        }
        _camGlitch.enabled = false;
        _intensity = 0;
        ResetShader();
        getRandom = true;

    }

    /// <summary>
    /// Zeroes every shader value the burst writes, with flip_down at 1, clears the displacement
    /// texture and removes the material from the image.
    /// </summary>
    public void ResetShader()
    {
        StopAllCoroutines();
        _material.SetFloat("_Intensity", 0f);
        _material.SetFloat("filterRadius", 0f);
        _material.SetFloat("displace", 0);
        _material.SetFloat("scale", 0f);
        _material.SetFloat("flip_up", 0f);
        _material.SetFloat("flip_down", 1f);
        _material.SetTexture("_DispTex", null);
        _ri.material = null;
    }

    /// <summary>
    /// Fires the playNumbers trigger on every assigned animator at the start of each burst.
    /// </summary>
    void GlitchNumbers()
    {
        for (int i = 0; i < _numberYear.Length; i++)
        {
            _numberYear[i].SetTrigger(_playNumbers);
        }
    }

}//class GlitchEffectEddit
