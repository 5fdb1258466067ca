/*
 * Plays Unity AudioClips loaded from Resources through pooled players, each of which owns one
 * AudioSource, and tracks at most one player per clip in the static nowPlayingDic. The static
 * entry points resolve a path (SE names get the "Sound/SE/" prefix), reuse or fetch a player,
 * configure it and start it. A watcher coroutine calls Acquire once the source stops, and the
 * Acquire pool event drops the dictionary entry and resets the player. The effective volume is
 * each player's own volume times a global volume fed by a settings listener, and SaveData records
 * looping players by path so they can be restarted.
 */
#region

using System.Collections;
using System.Collections.Generic;
using Common.SimplePool;
using UnityEngine;
using Object = UnityEngine.Object;

#endregion

public class SoundPlayer : PoolItemList<SoundPlayer>
{
    //====================================================================
    //============= static ===============================================
    //====================================================================
    private static Dictionary<AudioClip, SoundPlayer> nowPlayingDic = new Dictionary<AudioClip, SoundPlayer>();
    /// <summary>
    /// LoadAudio fills this with the first path each clip was loaded from; SaveData.Save reads it
    /// to store looping clips by path.
    /// </summary>
    private static Dictionary<AudioClip, string> audioClipPathDic = new Dictionary<AudioClip, string>();
    /// <summary>
    /// The Volume setter multiplies this into every player's source volume; only SetGlobalVolume
    /// changes it.
    /// </summary>
    private static float GLOBAL_VOLUME;

    static SoundPlayer()
    {
        // Every change to the sound setting is passed on to SetGlobalVolume.
        SilverSettings.AddListener<SilverSettings.PropSound>(() =>
        {
            SetGlobalVolume( SilverSettings.PropSound.GetValue() );
        } );
    }

    public static void SetGlobalVolume( float value )
    {
        GLOBAL_VOLUME = value;

        // Only players still in nowPlayingDic are updated here; any other player picks up the new
        // value the next time its Volume is set.
        foreach ( var kv in nowPlayingDic )
        {
            kv.Value.Volume = kv.Value.Volume; //sets volume again so that GlobalVolume is taken into account
        }
    }

    public static SoundPlayer PlayOnce( string resourcePath, float volume = 1f, float pitch = 1f )
    {
        var audioClip = LoadAudio( resourcePath );

        return PlayOnce( audioClip, volume, pitch );
    }

    public static SoundPlayer PlayOnceSE( string seName, float volume = 1f, float pitch = 1f )
    {
        return PlayOnce( GetPathSE( seName ), volume, pitch );
    }

    public static SoundPlayer PlayLoop( string resourcePath, float volume = 1f, float pitch = 1f )
    {
        var audioClip = LoadAudio( resourcePath );

        return PlayLoop( audioClip, volume, pitch );
    }

    public static SoundPlayer PlayLoopSE( string seName, float volume = 1f, float pitch = 1f )
    {
        return PlayLoop( GetPathSE( seName ), volume, pitch );
    }

    /// <summary>
    /// The clip is loaded only to serve as the dictionary key, so a path that was never played does
    /// nothing.
    /// </summary>
    public static void Stop( string resourcePath )
    {
        var audioClip = LoadAudio( resourcePath );

        Stop( audioClip );
    }

    public static void StopSE( string seName )
    {
        Stop( GetPathSE( seName ) );
    }

    /// <summary>
    /// Returns true while the clip has an entry in nowPlayingDic, which lasts until its player's
    /// Acquire pool event or its destruction; the source itself is not checked.
    /// </summary>
    public static bool IsPlay( string resourcePath )
    {
        var audioClip = LoadAudio( resourcePath );

        return IsPlay( audioClip );
    }

    public static bool IsPlaySE( string seName )
    {
        return IsPlay( GetPathSE( seName ) );
    }

    /// <summary>
    /// Returns a configured player without starting it and without adding it to nowPlayingDic, so
    /// the static Stop, IsPlay and fade methods do not see it, and calling Play on it starts no
    /// watcher.
    /// </summary>
    public static SoundPlayer GetSoundPlayerSE( string seName, float volume = 1f, float pitch = 1f )
    {
        var audioClip = LoadAudio( GetPathSE( seName ) );

        var soundPlayer = Fetch();
        soundPlayer.SetAudioClip( audioClip );
        soundPlayer.Volume = volume;
        soundPlayer.Pitch = pitch;

        return soundPlayer;
    }

    private static AudioClip LoadAudio( string resPath )
    {
        // Resources.Load returns null for a missing path, and each caller turns that into a null
        // return, false, or no action.
        var audioClip = Resources.Load<AudioClip>( resPath );

        if ( audioClip != null && !audioClipPathDic.ContainsKey( audioClip ) )
        {
            audioClipPathDic.Add( audioClip, resPath );
        }

        return audioClip;
    }

    private static string GetPathSE( string seName )
    {
        return "Sound/SE/" + seName;
    }

    /// <summary>
    /// Playing a clip that already has a player reuses that player and restarts it from the
    /// beginning, so these methods never play one clip twice at once.
    /// </summary>
    private static SoundPlayer PlayOnce( AudioClip audioClip, float volume = 1f, float pitch = 1f )
    {
        if ( audioClip == null )
        {
            return null;
        }

        SoundPlayer soundPlayer;
        if ( !nowPlayingDic.TryGetValue( audioClip, out soundPlayer ) )
        {
            soundPlayer = Fetch();
            nowPlayingDic.Add( audioClip, soundPlayer );
        }

        soundPlayer.Volume = volume;
        soundPlayer.Pitch = pitch;
        soundPlayer.Loop = false;

        soundPlayer.PlayAudioClip( audioClip );

        return soundPlayer;
    }

    /// <summary>
    /// Same as PlayOnce except that Loop is set, so the watcher keeps waiting until Stop is called.
    /// </summary>
    private static SoundPlayer PlayLoop( AudioClip audioClip, float volume = 1f, float pitch = 1f )
    {
        if ( audioClip == null )
        {
            return null;
        }

        SoundPlayer soundPlayer;
        if ( !nowPlayingDic.TryGetValue( audioClip, out soundPlayer ) )
        {
            soundPlayer = Fetch();
            nowPlayingDic.Add( audioClip, soundPlayer );
        }

        soundPlayer.Volume = volume;
        soundPlayer.Pitch = pitch;
        soundPlayer.Loop = true;

        soundPlayer.PlayAudioClip( audioClip );

        return soundPlayer;
    }

    public static void VolumeFade( string resourcePath, int startVol, int endVol, int fadeTime )
    {
        var audioClip = LoadAudio( resourcePath );

        // The ints are scaled to floats: startVol 127 and endVol 0 become 1.0 and 0.0, and
        // fadeTime 120 becomes 2, which the coroutine counts in seconds of Time.deltaTime.
        VolumeFade( audioClip, startVol / 127f, endVol / 127f, fadeTime / 60f );
    }

    public static void VolumeFadeSE( string seName, int startVol, int endVol, int fadeTime )
    {
        VolumeFade( GetPathSE( seName ), startVol, endVol, fadeTime );
    }

    /// <summary>
    /// Does nothing unless the clip currently has a player. The fade runs on that player and is
    /// cancelled if the clip is replayed, because PlayAndAcquire stops all of its coroutines.
    /// </summary>
    private static void VolumeFade( AudioClip audioClip, float startVol, float endVol, float fadeTime )
    {
        if ( audioClip == null )
        {
            return;
        }

        SoundPlayer soundPlayer;
        if ( !nowPlayingDic.TryGetValue( audioClip, out soundPlayer ) )
        {
            return;
        }

        soundPlayer.StartCoroutine( soundPlayer.VolumeFade( startVol, endVol, fadeTime ) );
    }

    public static void PitchFade( string resourcePath, int startVol, int endVol, int fadeTime )
    {
        var audioClip = LoadAudio( resourcePath );

        // Uses the same division by 127 and 60 as VolumeFade, so a start value of 127 reaches the
        // coroutine as pitch 1.0.
        PitchFade( audioClip, startVol / 127f, endVol / 127f, fadeTime / 60f );
    }

    public static void PitchFadeSE( string seName, int startVol, int endVol, int fadeTime )
    {
        PitchFade( GetPathSE( seName ), startVol, endVol, fadeTime );
    }

    private static void PitchFade( AudioClip audioClip, float startVol, float endVol, float fadeTime )
    {
        if ( audioClip == null )
        {
            return;
        }

        SoundPlayer soundPlayer;
        if ( !nowPlayingDic.TryGetValue( audioClip, out soundPlayer ) )
        {
            return;
        }

        soundPlayer.StartCoroutine( soundPlayer.PitchMove( startVol, endVol, fadeTime ) );
    }

    public static void PanMove( string resourcePath, int startVol, int endVol, int fadeTime )
    {
        var audioClip = LoadAudio( resourcePath );

        // Values from -127 to 127 map to panStereo -1 to 1, and fadeTime is divided by 60 as in
        // VolumeFade.
        PanMove( audioClip, startVol / 127f, endVol / 127f, fadeTime / 60f );
    }

    public static void PanMoveSE( string seName, int startVol, int endVol, int fadeTime )
    {
        PanMove( GetPathSE( seName ), startVol, endVol, fadeTime );
    }

    private static void PanMove( AudioClip audioClip, float startPan, float endPan, float moveTime )
    {
        if ( audioClip == null )
        {
            return;
        }

        SoundPlayer soundPlayer;
        if ( !nowPlayingDic.TryGetValue( audioClip, out soundPlayer ) )
        {
            return;
        }

        soundPlayer.StartCoroutine( soundPlayer.PanMove( startPan, endPan, moveTime ) );
    }

    private static void Stop( AudioClip audioClip )
    {
        if ( audioClip == null )
        {
            return;
        }

        SoundPlayer soundPlayer;
        if ( nowPlayingDic.TryGetValue( audioClip, out soundPlayer ) )
        {
            soundPlayer.Stop();
        }
    }

    private static bool IsPlay( AudioClip audioClip )
    {
        if ( audioClip == null )
        {
            return false;
        }

        SoundPlayer soundPlayer;
        if ( nowPlayingDic.TryGetValue( audioClip, out soundPlayer ) )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// How far away a sound is heard: the distance sets its volume (DISTANCE_MID half).
    /// </summary>
    public enum PLAY_DISTANCE
    {
        DISTANCE_MID,
    }

    /// <summary>
    /// Loops an SE on a numbered channel, at the volume of its distance. pan runs from -127 (left)
    /// to 127 (right) as in PanMove, and fadeTime is the fade-in in seconds, 0 for none.
    /// </summary>
    public static SoundPlayer PlayLoopSEEx( int channel, string seName, PLAY_DISTANCE distance, int pan, float fadeTime )
    {
        // DISTANCE_MID is the enum's only member, so the volume always comes out 0.5.
        var volume = distance == PLAY_DISTANCE.DISTANCE_MID ? 0.5f : 1f;
        var soundPlayer = PlayLoopSE( seName, volume );

        if ( soundPlayer != null )
        {
            soundPlayer.channel = channel;
            soundPlayer.Pan = pan / 127f;

            if ( fadeTime > 0 )
            {
                // A later replay of the same clip stops this fade through StopAllCoroutines.
                soundPlayer.StartCoroutine( soundPlayer.VolumeFade( 0f, volume, fadeTime ) );
            }
        }

        return soundPlayer;
    }

    /// <summary>
    /// True while a sound plays on the channel; sounds started without a channel play on 0.
    /// </summary>
    public static bool IsPlaySEEx( int channel )
    {
        // Only players in nowPlayingDic are checked, and the first match ends the search.
        foreach ( var kv in nowPlayingDic )
        {
            if ( kv.Value.channel == channel )
            {
                return true;
            }
        }

        return false;
    }

    //====================================================================
    //============= non static ===========================================
    //====================================================================
    //常に最大音量がデフォのボリューム
    private float vol = 1f;

    /// <summary>
    /// Channel for IsPlaySEEx; set by PlayLoopSEEx, back to 0 when the player returns to the pool.
    /// </summary>
    private int channel;

    /// <summary>
    /// Awake adds this source, and every property below reads or writes it.
    /// </summary>
    private AudioSource audioSource;

    protected override void Awake()
    {
        base.Awake();

        // Clean runs only after the source exists, because it writes through it.
        audioSource = gameObject.AddComponent<AudioSource>();

        Clean();
    }

    public void PlayAudioClip( AudioClip audioClip )
    {
        SetAudioClip( audioClip );

        PlayAndAcquire();
    }

    public void SetAudioClip( AudioClip audioClip )
    {
        this.audioSource.clip = audioClip;
    }

    /// <summary>
    /// Stopping first makes Play restart from the beginning when the source is already playing.
    /// </summary>
    public void Play()
    {
        audioSource.Stop();
        audioSource.Play();
    }

    public void Stop()
    {
        audioSource.Stop();
    }

    private void PlayAndAcquire()
    {
        Play();

        // Stops the previous watcher and any running fade or move before the new watcher starts,
        // so a reused player has only one watcher.
        StopAllCoroutines();
        StartCoroutine( WatchIsPlaying() );
    }

    private IEnumerator WatchIsPlaying()
    {
        // Checked once per frame. A looping source stays playing until Stop is called; a one-shot
        // source stays playing until its clip ends.
        while ( audioSource.isPlaying )
        {
            yield return null;
        }

        // Reached a frame or more after playback ends, whether the clip finished or Stop was
        // called.
        Acquire();
    }

    /// <summary>
    /// Interpolates linearly by the elapsed Time.deltaTime, one step per frame, then sets endVol
    /// exactly. A fadeTime of 0 or less skips the loop, so endVol is applied at once and no
    /// division by zero occurs. For a fade from 0 to 1 over 2 seconds, the value 0.5 seconds in is
    /// 0.25.
    /// </summary>
    public IEnumerator VolumeFade( float startVol, float endVol, float fadeTime )
    {
        var now = 0f;

        while ( now < fadeTime )
        {
            Volume = startVol + ( endVol - startVol ) * now / fadeTime;
            now += Time.deltaTime;

            yield return null;
        }

        Volume = endVol;
    }

    /// <summary>
    /// Uses the same linear scheme as VolumeFade, applied to panStereo.
    /// </summary>
    public IEnumerator PanMove( float startPan, float endPan, float moveTime )
    {
        float now = 0;

        while ( now < moveTime )
        {
            Pan = startPan + ( endPan - startPan ) * now / moveTime;
            now += Time.deltaTime;

            yield return null;
        }

        Pan = endPan;
    }

    /// <summary>
    /// Uses the same linear scheme as VolumeFade, applied to the source pitch.
    /// </summary>
    public IEnumerator PitchMove( float startPitch, float endPitch, float moveTime )
    {
        float now = 0;
        while ( now < moveTime )
        {
            Pitch = startPitch + ( endPitch - startPitch ) * now / moveTime;
            now += Time.deltaTime;

            yield return null;
        }

        Pitch = endPitch;
    }

    /// <summary>
    /// vol keeps the unscaled value, so the getter and SaveData see the level callers set while the
    /// source gets vol times GLOBAL_VOLUME.
    /// </summary>
    public float Volume
    {
        set
        {
            vol = value;
            audioSource.volume = vol * GLOBAL_VOLUME;
        }

        get { return vol; }
    }

    public float Pitch
    {
        set { audioSource.pitch = value; }
        get { return audioSource.pitch; }
    }

    public float Pan
    {
        set { audioSource.panStereo = value; }
        get { return audioSource.panStereo; }
    }

    public bool Loop
    {
        set { audioSource.loop = value; }
        get { return audioSource.loop; }
    }

    /// <summary>
    /// Resets channel, pan, volume, loop and clip; pitch is left as it was.
    /// </summary>
    private void Clean()
    {
        channel = 0;
        audioSource.playOnAwake = false;

        audioSource.panStereo = 0f;
        Volume = 1f;

        audioSource.loop = false;

        audioSource.clip = null;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        RemoveFromDic();
    }

    /// <summary>
    /// Checks that the entry belongs to this player before removing it, together with the clip's
    /// recorded path.
    /// </summary>
    private void RemoveFromDic()
    {
        var audioClip = audioSource.clip;

        if ( audioClip && nowPlayingDic.ContainsKey( audioClip ) && nowPlayingDic[audioClip] == this )
        {
            nowPlayingDic.Remove( audioClip );
            audioClipPathDic.Remove( audioClip );
        }
    }

    protected override void _OnPoolEvent( PoolEventType poolEvent )
    {
        switch ( poolEvent )
        {
            case PoolEventType.Acquire:
            {
                // RemoveFromDic must run before Clean, because Clean clears the clip that
                // identifies the entry.
                RemoveFromDic();
                Clean();
            }
                break;
        }
    }

    //====================================================================
    public class SaveData
    {
        public SoundPlayerSettings[] loopSndList;

        public struct SoundPlayerSettings
        {
            public float volume;
            public float pitch;

            public string clipPath;
        }

        /// <summary>
        /// Stores only looping players, and for each only its unscaled volume, pitch and path; pan
        /// and channel are not kept.
        /// </summary>
        public void Save()
        {
            var list = new List<SoundPlayerSettings>();

            foreach ( var kv in nowPlayingDic )
            {
                var sndPlayer = kv.Value;

                if ( sndPlayer.Loop )
                {
                    var settings = new SoundPlayerSettings();

                    settings.volume = sndPlayer.Volume;
                    settings.pitch = sndPlayer.Pitch;
                    // Each tracked clip reached its player through LoadAudio, which recorded its
                    // path.
                    settings.clipPath = audioClipPathDic[kv.Key];


                    list.Add( settings );
                }
            }

            loopSndList = list.ToArray();
        }

        public void Load()
        {
            for ( int i = 0, max = loopSndList.Length; i < max; i++ )
            {
                var settings = loopSndList[i];

                // The stored paths are full resource paths, so the string PlayLoop is used rather
                // than the SE form, which would add the prefix a second time.
                PlayLoop( settings.clipPath, settings.volume, settings.pitch );
            }
        }
    }
}
