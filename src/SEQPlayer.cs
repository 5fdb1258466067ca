/*
 * Plays sound clips loaded from Resources through pooled players, optionally alongside a MIDI file
 * stored under the same resource path. The usual order is GetPlayer (take from pool and reset),
 * Open (load clip and MIDI), a Play or BGM variant, then Close (unload and return to pool). The
 * effective volume is the player's own vol multiplied by the shared GLOBAL_VOLUME. Fades are timed
 * in frames at a fixed 60 per second and measured in signed-byte units where 127 means full
 * volume. During BGM playback a coroutine steps the MIDI sequencer along with the audio time and
 * sends notes to MidiPlayer and text events to onTextByte.
 */
using SmfLite;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SEQPlayer : MonoBehaviour
{
    [Serializable] public class SEQPlayerEvent : UnityEvent<byte>
    {
    }

    // ボリュームコントロール用
    private static float GLOBAL_VOLUME = 1f;
    private float vol = 1f;

    // プーリング
    private static List<SEQPlayer> pool = new List<SEQPlayer>();
    /// <summary>
    /// Holds every live player, pooled or not, so SetGlobalVolume can reach all of them.
    /// </summary>
    private static HashSet<SEQPlayer> allSet = new HashSet<SEQPlayer>();

    private AudioSource audioSource;
    private AudioClip audioClip;
    private SmfLite.MidiTrackSequencer smfSeq;
    private string audioClipResPath;
    private string remixAudioClipResPath;
    private XA_STATE state;

    private bool isPaused;
    private bool isBGM;

    public bool playMidi = false;

    private Coroutine soundLerp; // Corのstopフラグ制御用
    private Coroutine smfPlayer; // Corのstopフラグ制御用

    public SEQPlayerEvent onTextByte { get; private set; }

    // ディレイ対応用
    float TimeDelta
    {
        get
        {
            // Fades only advance in the play state; in any other state the delta is 0 and a
            // running LerpVolume holds its current level.
            switch (state)
            {
                //各ステートの時間監視を切り替え
                case XA_STATE.XA_STOP_STATE:
                case XA_STATE.XA_READY_STATE:
                    return 0;

                case XA_STATE.XA_PLAY_STATE:
                    return Time.deltaTime;
            }
            return 0;
        }
    }

    public float Volume
    {
        get
        {
            return vol;
        }
        set
        {
            vol = value;
            // Example: vol 0.5 with a global volume of 0.8 sets the source to 0.4.
            audioSource.volume = vol * GLOBAL_VOLUME;
        }
    }

    public float VolumeStatic
    {
        get; private set;
    }

    public bool IsPlaying
    {
        get
        {
            return audioSource.isPlaying;
        }
    }

    public static void SetGlobalVolume(float value)
    {
        GLOBAL_VOLUME = value;

        foreach (var p in allSet)
        {
            // Assigning the value back runs the setter again, so the new global factor reaches
            // audioSource.volume.
            p.Volume = p.Volume;
        }
    }

    static SEQPlayer()
    {
        // Runs once before SEQPlayer is first used, so every later change to the music setting is
        // applied to all players.
        SilverSettings.AddListener<SilverSettings.PropMusic>(() =>
        {
            SetGlobalVolume(SilverSettings.PropMusic.GetValue());
        });
    }

    //////////////////////////////////////////

    public static SEQPlayer GetPlayer(string audioClipResourcePath)
    {
        SEQPlayer ret;

        if (pool.Count > 0)
        {
            ret = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
        }
        else
        {
            ret = new GameObject(typeof(SEQPlayer).ToString()).AddComponent<SEQPlayer>();
        }

        // The same name is looked up in two folders; Open chooses between them depending on the HD
        // setting.
        ret.SetAudioClipResourcePath("Sound/" + audioClipResourcePath, "Sound/Remix/" + audioClipResourcePath);

        // Resets the pan, the volume and the looping left over from an earlier user of a pooled
        // player.
        ret.Clean();

        return ret;
    }

    public static void DestroyPool()
    {
        for (int i = 0, n = pool.Count; i < n; i++)
        {
            Destroy(pool[i].gameObject);
        }
        pool.Clear();
    }

    /// <summary>
    /// リソースをオーディオソースにセットし再生待機状態に持っていく。
    /// ポジション0
    /// </summary>
    public void Open()
    {
        isBGM = false;

        // A player that was Closed and then reopened directly is still in the pool. The pool is
        // rebuilt without it so GetPlayer cannot hand it out while it is in use.
        if (pool.Contains(this))
        {
            var copy = new SEQPlayer[pool.Count];
            pool.CopyTo(copy, 0);

            pool = new List<SEQPlayer>(copy.Length);

            int l = copy.Length;
            for (int i = 0; i < l; ++i)
            {
                if (copy[i] != this)
                {
                    pool.Add(copy[i]);
                }
            }

            Clean();
        }

        Active(true);

        if (SilverSettings.PropMusicType.IsHD())
        {
            audioClip = Resources.Load<AudioClip>(remixAudioClipResPath);

            if (audioClip == null)
            {
                Debug.Log("Remix BGM is nothing.");
                audioClip = Resources.Load<AudioClip>(audioClipResPath);
            }
        }
        else
        {
            audioClip = Resources.Load<AudioClip>(audioClipResPath);
        }

        // The MIDI data sits under the same path as the plain clip. Only its first track is
        // sequenced, starting at 120 BPM.
        var midiTextAsset = Resources.Load<TextAsset>(audioClipResPath);
        smfSeq = null;
        if (midiTextAsset != null)
        {
            var smf = MidiFileLoader.Load(midiTextAsset.bytes);
            smfSeq = new SmfLite.MidiTrackSequencer(smf.tracks[0], smf.division, 120.0f);
        }

        audioSource.clip = audioClip;
        state = XA_STATE.XA_READY_STATE;
    }

    /// <summary>
    /// AudioClipを解放して非アクティブにし、プールに格納する。
    /// 基本Openとセットで使う
    /// </summary>
    public void Close()
    {
        // Active(false) clears the clip references after it is unloaded.
        Resources.UnloadAsset(audioClip);
        Active(false);
        pool.Add(this);
    }

    public bool IsLoaded()
    {
        return (audioClip != null);
    }

    /// <summary>
    /// 再生開始
    /// </summary>
    public void Play()
    {
        isBGM = false;
        StartPlaying();
    }
    public void Play2(SByte voll, SByte volr)
    {
        SetVol(voll, volr);
        Play();
    }
    public void BGM_Play()
    {
        isBGM = true;
        StartPlaying();

        // When the player was already playing, StartPlaying does not call Stop, so an earlier MIDI
        // coroutine is stopped here before a new one starts.
        StopCoroutineSmfPlayer();

        smfPlayer = StartCoroutine(SmfPlayer());
    }
    public void BGM_Play2(SByte voll, SByte volr)
    {
        SetVol(voll, volr);
        BGM_Play();
    }
    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        state = XA_STATE.XA_STOP_STATE;
        audioSource.Stop();
        // Also rewinds, so the next StartPlaying begins from the start of the clip.
        audioSource.time = 0;
        StopCoroutines();
    }

    public void BGM_Stop()
    {
        Stop();
    }

    /// <summary>
    /// 再生中の曲を一時停止する
    /// </summary>
    public void Pause()
    {
        audioSource.Pause();
        // The state stays at play, so a later StartPlaying resumes instead of restarting.
        isPaused = true;
    }

    /// <summary>
    /// 最初から鳴らす。BGMとして鳴っている曲ならBGMとして、
    /// SEとして鳴っている曲ならSEとして鳴らす
    /// </summary>
    public void Replay()
    {
        Stop();

        // Stop has just set the stop state, so either path restarts from time 0.
        if (isBGM)
            BGM_Play();
        else
            Play();
    }

    /// <summary>
    /// 再生し、現在のボリュームから指定量だけ上げる
    /// </summary>
    /// <param name="time"></param>
    /// <param name="vol"></param>
    public void Crescendo(int time, SByte vol = 64)
    {
        Play();
        //一度Playを通す
        SByte oldVol = FloatToNegativeByte(Volume);
        // The sum is clamped to the SByte range before the cast.
        LerpVolume(time, (SByte)Mathf.Clamp(oldVol + vol, SByte.MinValue, SByte.MaxValue));
    }

    /// <summary>
    /// FadeOutと同じ
    /// </summary>
    /// <param name="time"></param>
    /// <param name="vol"></param>
    public void Decrescendo(int time, SByte vol = 64)
    {
        FadeOut(time, vol);
    }

    /// <summary>
    /// ボリュームを指定量だけ下げる（vol負数可能）
    /// </summary>
    /// <param name="time"></param>
    /// <param name="vol"></param>
    public void FadeOut(int time = 30, SByte vol = 127)
    {
        SByte oldVol = FloatToNegativeByte(Volume);
        // With the defaults, a volume of 1 gives 127 − 127 = 0, a fade to silence over 30 frames
        // (half a second) that ends with Pause.
        LerpVolume(time, (SByte)(oldVol - vol));
    }

    /// <summary>
    /// フェードイン
    /// </summary>
    /// <param name="time"></param>
    /// <param name="vol"></param>
    public void FadeIn(int time, SByte vol = 127)
    {
        Play();
        //一度Playを経由する
        Volume = 0;
        LerpVolume(time, vol);
    }

    /// <summary>
    /// BGMとして再生しフェードイン
    /// </summary>
    /// <param name="time"></param>
    /// <param name="vol"></param>
    public void BGM_FadeIn(int time = 60, SByte vol = 127)
    {
        BGM_Play();
        // BGM_Play has already set the play state, so the Play inside FadeIn does not restart the
        // clip or the MIDI coroutine.
        FadeIn(time, vol);
    }

    public void BGM_FadeOut(int time, SByte vol)
    {
        FadeOut(time, vol);
    }

    /// <summary>
    /// BGM_FadeOut with the volume as a fraction: lowers the volume by vol (1 is full volume) over
    /// time frames.
    /// </summary>
    public void BGM_FadeOut(int time, float vol)
    {
        StopCoroutineLerp();
        soundLerp = StartCoroutine(LerpVolume(FrameCountToSeconds(time), Mathf.Max(Volume - vol, 0f)));
    }

    /// <summary>
    /// BGM_FadeOut to run as a coroutine: lowers the volume by vol (1 is full volume) over time
    /// frames and ends when the fade does.
    /// </summary>
    public IEnumerator BGM_FadeOutCoroutine(int time, float vol)
    {
        StopCoroutineLerp();
        // The fade runs nested in this coroutine and is not stored in soundLerp.
        yield return LerpVolume(FrameCountToSeconds(time), Mathf.Max(Volume - vol, 0f));
    }

    public void SetVol(SByte voll, SByte volr)
    {
        var l = NegativeByteToFloat(voll);
        var r = NegativeByteToFloat(volr);

        // Pan is the right level minus the left. Example: voll 127 and volr 64 give l = 1 and r ≈
        // 0.504, so pan ≈ −0.496 (toward the left) and volume 1.
        audioSource.panStereo = r - l;
        Volume = Mathf.Max(l, r);
    }

    public IEnumerator PlayB()
    {
        // Keeps the value returned by ScriptManager.SetBlock so it can be passed back when
        // playback ends.
        var old = ScriptManager.SetBlock(true);
        Play();

        // Clean turns looping on, so with a repeating clip this wait only ends once the source is
        // stopped or paused.
        while (audioSource.isPlaying)
        {
            yield return null;//end waiting
        }
        state = XA_STATE.XA_READY_STATE;

        ScriptManager.SetBlock(false, old);

    }
    public void Play2B(SByte voll, SByte volr)
    {
        SetVol(voll, volr);
        StartCoroutine(PlayB());
    }

    /// <summary>
    /// シーク状態にし、再生位置を先頭に戻す
    /// </summary>
    public void Seek()
    {
        state = XA_STATE.XA_SEEK_STATE;
        // Rewinds without stopping the source. TimeDelta gives 0 in this state, so running fades
        // hold their level.
        audioSource.time = 0;
    }
    public void SeekB()
    {
        Seek();
    }


    public XA_STATE PlayCheck()
    {
        // A paused source also reports the stop state here.
        if (!audioSource.isPlaying)
        {
            return XA_STATE.XA_STOP_STATE;
        }
        return state;
    }

    /// <summary>
    /// Loopの可否を指定する
    /// 基本XA_MODE_REPEATを指定
    /// </summary>
    /// <param name="mode"></param>
    public void SetPlayMode(XA_MODE mode)
    {
        switch (mode)
        {
            case XA_MODE.XA_REPEAT_MODE:
                audioSource.loop = true;
                break;
        }
    }


    /////////////////////////////////////////
    void Awake()
    {
        audioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        audioSource.playOnAwake = false;

        if (onTextByte == null)
        {
            onTextByte = new SEQPlayerEvent();
        }

        allSet.Add(this);
    }

    void StartPlaying()
    {
        // Restarts from the start unless in play state; a paused player resumes, and a call
        // during playback leaves it running.
        if (state != XA_STATE.XA_PLAY_STATE)
        {
            Stop();
            state = XA_STATE.XA_PLAY_STATE;
            audioSource.Play();
        }
        else if (isPaused)
        {
            audioSource.UnPause();
        }

        isPaused = false;
    }

    void LerpVolume(int frameCount, SByte toVol)
    {
        var seconds = FrameCountToSeconds(frameCount);
        var f = NegativeByteToFloat(toVol);

        StopCoroutineLerp();
        // Only one fade runs at a time; starting a new one stops the previous fade.
        soundLerp = StartCoroutine(LerpVolume(seconds, f));
    }

    void StopCoroutineLerp()
    {
        if (soundLerp != null)
        {
            StopCoroutine(soundLerp);
            soundLerp = null;
        }
    }

    void StopCoroutineSmfPlayer()
    {
        if (smfPlayer != null)
        {
            StopCoroutine(smfPlayer);
            smfPlayer = null;
        }
    }

    public void SetStaticVolume(float volume)
    {
        StopCoroutineLerp();
        Volume = volume;
        VolumeStatic = volume;
    }

    /// <summary>
    /// フェードアウトが終了したら停止してCloseする。
    /// </summary>
    /// <param name="frameCount"></param>
    public void FadeOutClose(int frameCount)
    {
        StartCoroutine(_FadeOutClose(frameCount));
    }

    IEnumerator _FadeOutClose(int frameCount)
    {
        var seconds = FrameCountToSeconds(frameCount);
        soundLerp = StartCoroutine(LerpVolume(seconds, 0));

        // Waits for the Pause that LerpVolume calls when it reaches 0. Any other Pause call also
        // ends the wait.
        while (!isPaused)
        {
            yield return null;
        }

        Stop();
        Close();
    }

    /// <summary>
    /// ViewからlerpするのでTimeDelta
    /// </summary>
    /// <param name="time"></param>
    /// <param name="lerpTo"></param>
    /// <returns></returns>
    IEnumerator LerpVolume(float time, float lerpTo)
    {
        var rate = 0.0f;
        // Example: a time of 0.5 s at 60 fps adds 1/30 each frame, so the fade takes about 31
        // frames.
        var invTime = 1f / time;
        var initVol = Volume;

        Debug.Log("initVol : " + initVol);
        Debug.Log("lerpTo : " + lerpTo);

        // Reports the target right away, before the fade has reached it.
        VolumeStatic = lerpTo;

        while (rate <= 1f)
        {
            Volume = Mathf.Lerp(initVol, lerpTo, rate);
            rate += TimeDelta * invTime; // Time.deltaTime*逆数　;秒/秒
            yield return null;
        }

        // Snaps to the exact target, because the last step usually ends with rate just above 1.
        Volume = lerpTo;

        if (lerpTo == 0)
        {
            Pause();
        }
    }

    IEnumerator SmfPlayer()
    {
        List<SmfLite.MidiTrack.DeltaEventPair> eventList;

        if (smfSeq == null)
        {
            yield break;
        }

        eventList = smfSeq.Start();
        HandleEvent(eventList);

        var midiTime = 0f;
        // The isPaused check keeps the loop running while the audio is paused, so the sequencer
        // carries on when playback resumes.
        while (audioSource.isPlaying || isPaused)
        {
            // The audio time went backwards (the clip looped or was rewound, for example from 95.2
            // s to 0.3 s), so the sequencer is restarted.
            if (midiTime > audioSource.time)
            {
                smfSeq.Start();
            }

            eventList = smfSeq.AdvanceByTime(audioSource.time);
            HandleEvent(eventList);
            midiTime = audioSource.time;

            yield return null;
        }
    }

    void HandleEvent(List<SmfLite.MidiTrack.DeltaEventPair> eventList)
    {
        if (eventList == null)
        {
            return;
        }

        for (int i = 0, n = eventList.Count; i < n; i++)
        {
            var e = eventList[i];

            switch (e.eventType)
            {
                case SmfLite.EventType.MIDI:
                    // Note events are sent only when playMidi is set; other MIDI event types are
                    // ignored.
                    if (playMidi)
                    {
                        var midiEvent = smfSeq.GetMidiEvent(e.id);
                        switch (midiEvent.type)
                        {
                            case SmfLite.MidiEventType.NOTE_ON:
                                // By the MIDI standard, data1 is the note number and data2 is the
                                // velocity.
                                MidiPlayer.Play(midiEvent.data1, midiEvent.channel, midiEvent.data2);
                                break;
                            case SmfLite.MidiEventType.NOTE_OFF:
                                MidiPlayer.Stop(midiEvent.data1, midiEvent.channel);
                                break;
                        }
                    }
                    break;

                case SmfLite.EventType.META:
                    var metaEvent = smfSeq.GetMetaEvent(e.id);
                    switch (metaEvent.type)
                    {
                        case MetaEventType.TEXT:
                            onTextByte.Invoke(metaEvent.GetTextByte());
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// サウンドPlayのやり方が異なるので、AudioClipのパスは分けて保持しておく。
    /// </summary>
    /// <param name="audioClipPath"></param>
    /// <param name="remixAudioClipPath"></param>
    void SetAudioClipResourcePath(string audioClipPath, string remixAudioClipPath)
    {
        audioClipResPath = audioClipPath;
        remixAudioClipResPath = remixAudioClipPath;
    }

    float FrameCountToSeconds(int frameCount)
    {
        // The rate is fixed at 60 per second whatever the real frame rate, so 30 frames is 0.5 s.
        return frameCount / 60f;
    }

    float NegativeByteToFloat(SByte value)
    {
        // 127 maps to 1, 64 to about 0.504 and −127 to −1.
        return value / 127f;
    }

    SByte FloatToNegativeByte(float value)
    {
        // Truncates: 0.5 becomes 63, not 64.
        return (SByte)(value * 127.0f);
    }

    /// <summary>
    /// Gameobject状態の初期化。AudioClipはここでは受け取れない
    /// </summary>
    void Clean()
    {
        audioSource.panStereo = 0;
        Volume = 1;
        VolumeStatic = 1;
        SetPlayMode(XA_MODE.XA_REPEAT_MODE);
    }

    void Active(bool value)
    {
        gameObject.SetActive(value);

        if (!value)
        {
            // Also drops the clip and stops both coroutines, so a pooled player holds nothing from
            // its last use.
            audioSource.Stop();
            audioClip = null;
            audioSource.clip = null;
            StopCoroutines();
        }
    }

    void StopCoroutines()
    {
        StopCoroutineLerp();
        StopCoroutineSmfPlayer();
    }

    public enum XA_STATE
    {
        XA_STOP_STATE,//終了
        XA_READY_STATE,//待機状態
        XA_PLAY_STATE,//再生中
        XA_SEEK_STATE,//シーク中
    }

    public enum XA_MODE
    {
        XA_REPEAT_MODE,//繰り返し
    }

    private void OnDestroy()
    {
        allSet.Remove(this);
        // Object.Destroy takes effect at the end of the frame, so this runs after DestroyPool has
        // already cleared the list.
        pool.Remove(this);
    }
}
