/*
 * Plays MIDI notes as square-wave tones, with one pooled GameObject for each sounding note. The
 * static Play takes a player from the queue or creates one, registers it in playingDic under a key
 * built from pitch and channel, and starts it. The static Stop, or the end of playback, hands the
 * player to Acquire, which deactivates it and queues it again. Each player's streaming clip is
 * filled sample by sample in OnAudioRead from freq and position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MidiPlayer : MonoBehaviour
{
    const int channels = 2;
    const int samplerate = 22000;
    const float fadeTimeLength = 1f;

    private static Queue<MidiPlayer> pool = new Queue<MidiPlayer>();
    private static Dictionary<int, MidiPlayer> playingDic = new Dictionary<int, MidiPlayer>();

    // Chのインデックスに掛け合わせる値。
    static float[] channelFreq = new float[] { 300f, 400f, 600f, 880f, 1000, 0, 0, 600f };

    AudioSource audioSource;
    AudioClip audioClip;
    int position = 0;
    float freq;
    int id;
    int length = int.MaxValue;

    void OnAudioRead(float[] data)
    {
        for (var i = 0; i < data.Length; ++i)
        {
            // Taking the sign of the sine turns the tone into a square wave of ±1. The clip is
            // mono, so each element is one sample and position counts samples.
            data[i] = Mathf.Sign(Mathf.Sin(2 * Mathf.PI * freq * position / samplerate));
            position++;
        }
    }

    void OnAudioSetPosition(int newPosition)
    {
        position = newPosition;
    }

    public static void Play(byte pitch, byte midiChannel, byte velocity)
    {
        var id = CreateId(pitch, midiChannel);

        // A note already sounding with the same key is ignored, so one Stop always finds the
        // single player for it.
        if (playingDic.ContainsKey(id))
        {
            return;
        }

        MidiPlayer p;
        if (pool.Count > 0)
        {
            p = pool.Dequeue();
        }
        else
        {
            p = new GameObject(typeof(MidiPlayer).ToString()).AddComponent<MidiPlayer>();
        }

        playingDic.Add(id, p);
        p.Play(id, pitch, midiChannel);
    }

    public static void Stop(byte pitch, byte midiChannel)
    {
        var id = CreateId(pitch, midiChannel);

        if (playingDic.ContainsKey(id))
        {
            playingDic[id].Acquire();
        }
    }

    /// <summary>
    /// The channel sits in the low four bits and the pitch above it, so pitch 60 on channel 1 gives
    /// 961. Keys stay distinct while the channel is below 16.
    /// </summary>
    static int CreateId(byte a, byte b) { return (b + (a << 4)); }

    public static void DestroyPool()
    {
        while (pool.Count > 0)
        {
            Destroy(pool.Dequeue().gameObject);
        }

        pool.Clear();
    }

    void Awake()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
        audioSource.loop = false;
        audioSource.volume = 0.05f;
        audioClip = AudioClip.Create("midi", length, 1, samplerate, true, OnAudioRead, OnAudioSetPosition);
        audioSource.clip = audioClip;
        DontDestroyOnLoad(this);
    }

    void Acquire()
    {
        audioSource.Stop();
        // Deactivating also halts WatchIfPlaying, so a stopped note is not queued a second time.
        gameObject.SetActive(false);

        playingDic.Remove(id);

        pool.Enqueue(this);
    }

    void Play(int id, byte pitch, byte midiChannel)
    {
        this.id = id;
        // The pitch is tuned in equal temperament around note 69 and scaled by a factor for the
        // channel. Pitch 81 on channel 0 gives 2 × 300 = 600 Hz, and channels past the table use
        // its last entry.
        freq = Mathf.Pow(2, (pitch - 69) / 12f) * channelFreq[Mathf.Min(midiChannel, channelFreq.Length - 1)];
        gameObject.SetActive(true);
        audioSource.Play();

        // Clears a watcher left from an earlier use of this pooled player before starting a new
        // one.
        StopAllCoroutines();
        StartCoroutine(WatchIfPlaying());
    }

    IEnumerator WatchIfPlaying()
    {
        while (audioSource.isPlaying)
        {
            yield return null;
        }

        Acquire();
    }

    void OnDestroy()
    {
        Destroy(audioClip);
    }
}
