/*
 * Plays a timed cutscene in the LUN_SCN_TOWER 3D scene as a coroutine. TASK_3D3 loads the scene,
 * opens the film window and steps through camera shots, music and looping engine sound. Between
 * shots it waits either for LocalFlag to change or for a measured time to pass. Two helper
 * coroutines run beside it and share state with it through speed and carAnimNo: MoveBank2 scrolls
 * model 0 while speed is non-negative, and CarAnimation3 moves model 2 along the path that
 * carAnimNo selects. TASK_3D3 stops and restarts CarAnimation3 whenever it changes carAnimNo, ends
 * MoveBank2 by making speed negative, and stops the last CarAnimation3 before it destroys the
 * scene.
 */
using UnityEngine;
using System.Collections;
using Window3DGeneric = SolneVik.Window3DGeneric<int>;

public partial class LunScript : MonoBehaviour, ISilverChapter
{

    /// <summary>
    /// Each step waits for LocalFlag to leave a value before going on; the script system changes
    /// the flag between shots, and the order of these waits must match it.
    /// </summary>
    // Written Start, as LunScript.OpeningStage's task is, which keeps that name: one class holds one Start.
    // PROCESS2_START_EVENT and TASK_3D1 start it as TASK_3D3.
    public IEnumerator TASK_3D3()
    {
        // Each while-yield pair here returns control to Unity once per frame until the flag
        // differs from the value shown, so it passes at once if the flag already holds another
        // value.
        while ( FlagManager.GetValue( FlagManager.ID.LocalFlag ) == 9 )
            yield return null;

        // 箱読み込み
        Window3DGeneric.CreateB( "LUN_SCN_TOWER" );

        // Lets one frame pass after the load request before IsLoaded is first polled.
        yield return null;

        while ( !Window3DGeneric.IsLoaded( "LUN_SCN_TOWER" ) )
            yield return null;

        // ウィンドウ準備
        while ( FlagManager.GetValue( FlagManager.ID.LocalFlag ) == 7 )
            yield return null;

        Window3DGeneric.CameraPlay( LunConst.CA_TOW2_9, 0f );
        // The field value 200 is the start of the ramp in the loop below and must match
        // nearTimer's initial 200, or the field jumps on the loop's first frame.
        Window3DGeneric.CameraSetField( 200 );

        Common.WindowGeneric<int>.Open();

        // Open only begins opening the window; the 2-second hold below does not start counting
        // until the state reports WINDOW_OPENED.
        while ( Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_OPENED )
            yield return null;

        {
            // timer sums Time.deltaTime after each yield, so the hold is about 2 seconds of scaled
            // game time at any frame rate; the later timer blocks follow the same pattern.
            float timer = 0f;
            while ( timer < 2f )
            {
                yield return null;

                timer += Time.deltaTime;
            }
        }

        // se stays null until the engine cue in the loop below assigns it, and every later se call
        // depends on that assignment.
        SoundPlayer se = null;

        // BGM
        BGMManager.Create( "0BGM0" );
        BGMManager.Get( "0BGM0" ).Open();

        {
            // Despite its name, frame counts seconds. The loop lasts 22 * 60 / 72 ≈ 18.33 s, the
            // music cue falls at ≈ 6.67 s and the engine cue at ≈ 13.33 s, so se is assigned as
            // long as no single deltaTime covers the whole 5-second gap.
            float frame = 0f;
            // nearTimer rises by 60 per second from 200 and stops changing once it reaches 960,
            // about 12.7 s in; the int cast truncates, so for example 961.4 is sent as 961.
            float nearTimer = 200f;

            bool bgmFadeIn = false;
            bool seFadeIn = false;
            const float bgmFadeInFrame = 8f * 60f / 72f;
            const float seFadeInFrame = 16f * 60f / 72f;

            while ( frame < 22f * 60f / 72f )
            {
                if ( nearTimer < 960f )
                {
                    // 画角移動
                    nearTimer += Time.deltaTime * 60f;
                    Window3DGeneric.CameraSetField( (int)nearTimer );
                }

                // Each one-shot flag lets its cue fire on the first frame past its time and never
                // again.
                if ( ( !bgmFadeIn ) && ( frame >= bgmFadeInFrame ) )
                {
                    bgmFadeIn = true;

                    BGMManager.Get( "0BGM0" ).BGM_FadeIn( 670, 127 );
                }

                if ( ( !seFadeIn ) && ( frame >= seFadeInFrame ) )
                {
                    seFadeIn = true;

                    // 車のエンジン音
                    se = SoundPlayer.PlayLoopSE( "SE_CARENGIN", 0f, 68f / 127f );
                    // The volume, pan and pitch ramps all last 125/30 ≈ 4.17 s and run as
                    // coroutines on se itself rather than on this script.
                    se.StartCoroutine( se.VolumeFade( 0f, 90f / 127f, 125f / 30f ) );
                    se.StartCoroutine( se.PanMove( 127f / 255f, 64f / 255f, 125f / 30f ) );
                    se.StartCoroutine( se.PitchMove( 80f / 127f, 90f / 127f, 125f / 30f ) );
                }

                yield return null;

                frame += Time.deltaTime;
            }
        }

        // 車近づいてくる
        se.StartCoroutine( se.PitchMove( 90f / 127f, 60f / 127f, 75f / 30f ) );

        {
            // The pitch drop started just above runs 75/30 = 2.5 s, which matches this loop. Here
            // the lerp moves part 0 of model 1 from x -35 to -20; for example, timer 1.25 gives
            // -27.5. The lerp overwrites the -50 start value on the first pass.
            float kirbyPosX = -50f;
            float timer = 0f;
            while ( timer < 2.5f )
            {
                kirbyPosX = Mathf.Lerp( -35f, -20f, timer / 2.5f );
                Window3DGeneric.MotionSetModelPos( 1, 0, kirbyPosX, 18.05f, -23f );

                yield return null;

                timer += Time.deltaTime;
            }
        }

        SoundPlayer.StopSE( "SE_CARENGIN" );
        // se is reassigned, so the ramps that follow act on this new player; both last 160/30 ≈
        // 5.33 s.
        se = SoundPlayer.PlayLoopSE( "SE_CARENGIN", 1f, 68f / 127f );
        se.StartCoroutine( se.PanMove( 64f / 255f, 0f, 160f / 30f ) );
        se.StartCoroutine( se.PitchMove( 90f / 127f, 60f / 127f, 160f / 30f ) );

        {
            Window3DGeneric.CameraPlay( LunConst.CA_TOW2_18, 0f );

            {
                float frame = 0f;

                float kirbyRotY = 0f;

                // The keys hold x at -20 from key 300 on, then rock the last value to +0.5, -0.5
                // and 0 at 330, 375 and 405. CarAnimation3 compares frame * 60 with a table's last
                // key, which treats key times as sixtieths of a second; read that way, 405 is
                // about 6.75 s, inside this 7 s loop.
                var motionData = new ModelAnimation.ModelAnimationKeyData[] {
                    new ModelAnimation.ModelAnimationKeyData(   0f, -50f, 18.05f, -23f + 0f, 0f, 90f, 0f),

                    new ModelAnimation.ModelAnimationKeyData(  300f,-20f, 18.05f, -23f + 0f, 0f, 90f, 0f),
                    new ModelAnimation.ModelAnimationKeyData(  300f + 30f,-20f, 18.05f, -23f + 0f, 0f, 90f, 0.5f),
                    new ModelAnimation.ModelAnimationKeyData(  300f + 75f,-20f, 18.05f, -23f + 0f, 0f, 90f, -0.5f),
                    new ModelAnimation.ModelAnimationKeyData(  300f + 105f,-20f, 18.05f, -23f + 0f, 0f, 90f, 0f),

                };

                var animTable = new ModelAnimation.ModelAnimationKeyData( 0f, 0f, 0f, 0f, 0f, 0f, 0f );

                while ( frame < 7f )
                {
                    animTable = ModelAnimation.GetAnimData( motionData, frame, false );

                    Window3DGeneric.MotionSetModelPos( 1, 0, animTable.posX, animTable.posY, animTable.posZ );

                    Window3DGeneric.MotionSetModelRot( 1, 1, animTable.rotX, animTable.rotY, animTable.rotZ );

                    // The spin builds at 1000 per second only for the first 5 s and then holds, so
                    // parts 2 to 5 of model 1 keep a final angle of about 5000.
                    if ( frame < 5f )
                    {
                        kirbyRotY += 1000f * Time.deltaTime;
                    }

                    Window3DGeneric.MotionSetModelRot( 1, 2, kirbyRotY, 0f, 0f );
                    Window3DGeneric.MotionSetModelRot( 1, 3, kirbyRotY, 0f, 0f );
                    Window3DGeneric.MotionSetModelRot( 1, 4, kirbyRotY, 0f, 0f );
                    Window3DGeneric.MotionSetModelRot( 1, 5, kirbyRotY, 0f, 0f );

                    yield return null;

                    frame += Time.deltaTime;
                }
            }

            // After the motion ends, a 0.25 s pause comes before the part flags switch: 6, 7 and 8
            // off, 9 on.
            float timer = 0f;
            while ( timer < 0.25f )
            {
                yield return null;

                timer += Time.deltaTime;
            }
            Window3DGeneric.MotionSetModelFlag( 1, 6, false );
            Window3DGeneric.MotionSetModelFlag( 1, 7, false );
            Window3DGeneric.MotionSetModelFlag( 1, 8, false );
            Window3DGeneric.MotionSetModelFlag( 1, 9, true );

            // While this fade runs, the 4 s loop below waits; at its 2 s mark the engine also
            // fades from 90/127 to 0 over 0.5 s.
            BGMManager.Get( "0BGM0" ).FadeOut( 180, 127 );

            float bgmTimer = 0f;
            bool seFill = false;

            while ( bgmTimer < 4f)
            {
                if ( ( !seFill ) && ( bgmTimer >= 2f ) )
                {
                    seFill = true;

                    se.StartCoroutine( se.VolumeFade( 90f / 127f, 0f, 0.5f ) );
                }

                yield return null;

                bgmTimer += Time.deltaTime;
            }
        }

        // エンジン音も止める
        SoundPlayer.StopSE( "SE_CARENGIN" );

        // The music is closed in two steps, first the player through Get and then the entry by
        // name; 0BGM0 is not referred to again.
        BGMManager.Get( "0BGM0" ).Close();
        BGMManager.Close( "0BGM0" );

        // This releases the script block with (false, 1), after which the task waits through flag
        // values 6 and then 5. The same call recurs before each later flag wait and once at the
        // very end.
        ScriptManager.SetBlock( false, 1 );

        while ( FlagManager.GetValue( FlagManager.ID.LocalFlag ) == 6 )
            yield return null;

        while ( FlagManager.GetValue( FlagManager.ID.LocalFlag ) == 5 )
            yield return null;

        // リグレットが降りる前のロング
        {
            Window3DGeneric.CameraPlay( LunConst.CA_TOW2_14, 0f );
            // The shot is started and frozen at once. It stays paused until LocalFlag leaves 7 and
            // a further second passes, then runs for 2 s.
            Window3DGeneric.CameraPause( true );

            while ( FlagManager.GetValue( FlagManager.ID.LocalFlag ) == 7 )
                yield return null;

            {
                float timer = 0f;
                while ( timer < 1f )
                {
                    yield return null;
                    timer += Time.deltaTime;
                }
            }

            Window3DGeneric.CameraPause( false );

            {
                float timer = 0f;
                while ( timer < 2f )
                {
                    yield return null;
                    timer += Time.deltaTime;
                }
            }
        }

        // Holds the running CarAnimation3 enumerator so StopCoroutine can end that exact instance;
        // it stays null until the first start.
        IEnumerator animCoroutine = null;

        // リグレット降りる
        {
            // BGM
            BGMManager.Create( "0BGM2" );
            BGMManager.Get( "0BGM2" ).Open();
            // The 4 s wait below lets this fade-in play before the engine loop starts.
            BGMManager.Get( "0BGM2" ).BGM_FadeIn( 6, 127 );

            {
                float timer = 0f;
                while ( timer < 4f )
                {
                    yield return null;
                    timer += Time.deltaTime;
                }
            }
            // SE
            se = SoundPlayer.PlayLoopSE( "SE_CARENGINKOUAN", 90f / 127f, 64f / 127f );
            se.StartCoroutine( se.PanMove( -32f / 255f, 0f, 10f ) );
            // The pan ramp lasts 10 s and the pitch ramp 56/6 ≈ 9.33 s.
            se.StartCoroutine( se.PitchMove( 80f / 127f, 90f / 127f, 56f / 6f ) );

            Window3DGeneric.CameraPlay( LunConst.CA_TOW2_17, 0f );

            // Order matters here. speed must be non-negative before MoveBank2 starts, or its loop
            // ends at once and resets model 0 to the origin. carAnimNo must be set before
            // StartCoroutine, because CarAnimation3 runs its first pass right away, up to its
            // first yield.
            speed = 1f;
            StartCoroutine( MoveBank2() );
            carAnimNo = 0;
            animCoroutine = CarAnimation3();
            StartCoroutine( animCoroutine );

            // 途中でボリューム絞る
            {
                float timer = 0f;
                bool bgmDecrescendoFlag = false;
                while ( timer < 6f )
                {
                    // Decrescendo(60, 32) fires once at 5 s, which leaves 1 s of the 6 s shot
                    // after it.
                    if ( ( !bgmDecrescendoFlag ) && ( timer >= 5f ) )
                    {
                        bgmDecrescendoFlag = true;
                        BGMManager.Get( "0BGM2" ).Decrescendo( 60, 32 );
                    }

                    yield return null;
                    timer += Time.deltaTime;
                }
            }

            ScriptManager.SetBlock( false, 1 );

            while ( FlagManager.GetValue( FlagManager.ID.LocalFlag ) == 8 )
                yield return null;
        }

        // リグレット下りて声かける
        {
            // カメラを少し待つ
            {
                float timer = 0f;
                while ( timer < 1f )
                {
                    yield return null;
                    timer += Time.deltaTime;
                }
            }

            // レートを反転して加速をはじめる
            speed = -1f;

            {
                // Music and engine rise together just after speed turns negative. Speed -1 makes
                // MoveBank2 leave its loop at its next check and put model 0 back at x 0.
                BGMManager.Get( "0BGM2" ).Crescendo( 1, 32 );
                se.StartCoroutine( se.VolumeFade( 8f / 127f, 16f / 127f, 130f / 30f ) );
                se.StartCoroutine( se.PitchMove( 80f / 127f, 85f / 127f, 100f / 30f ) );
            }

            // カメラ(ロング) (遠景)
            Window3DGeneric.CameraPlay( LunConst.CA_TOW2_14, 0f );
            // The pause flag is cleared again so the restarted shot plays; the next line then sets
            // the frame to 300 (5 * 60).
            Window3DGeneric.CameraPause( false );

            // リグレットの指す方向を見るロング
            Window3DGeneric.SetFrame( 5 * 60 );

            {
                float timer = 0f;

                while ( timer < 2f )
                {
                    yield return null;
                    timer += Time.deltaTime;
                }
            }

            // エンジン音
            {
                se.StartCoroutine( se.VolumeFade( 16f / 127f, 32f / 127f, 160f / 30f ) );
                se.StartCoroutine( se.PitchMove( 85f / 127f, 90f / 127f, 100f / 30f ) );
            }

            // リグレット降りる
            StopCoroutine(animCoroutine);
            // The stop-then-restart gives a fresh enumerator, with nowFrame and frame at 0 and
            // nowStay back at 0. carAnimNo 1 moves model 2 along tbl6, x 180 to 116.5.
            carAnimNo = 1;
            animCoroutine = CarAnimation3();
            StartCoroutine( animCoroutine );

            {
                // This holds for 160/30 ≈ 5.33 s, the same span as the engine volume ramp started
                // just before the restart.
                float timer = 0f;

                while ( timer < 160f / 30f )
                {
                    yield return null;
                    timer += Time.deltaTime;
                }
            }

            {
                se.StartCoroutine( se.VolumeFade( 90f / 127f, 70f / 127f, 5f ) );
                se.StartCoroutine( se.PitchMove( 85f / 127f, 90f / 127f, 5f ) );
            }

            Window3DGeneric.CameraPlay( LunConst.CA_TOW2_15, 0f );

            StopCoroutine(animCoroutine);
            // carAnimNo 2 uses tbl7, which moves x from 120 to 54.35 over keys 0 to 460.
            carAnimNo = 2;
            animCoroutine = CarAnimation3();
            StartCoroutine( animCoroutine );

            {
                float timer = 0f;
                bool targetFlag = false;
                // The shot lasts 230/30 ≈ 7.67 s. The pitch drop starts at 5 s and runs 125/30 ≈
                // 4.17 s, so it carries on past the cut.
                while ( timer < 230f / 30f )
                {
                    if ( ( !targetFlag ) && ( timer >= 5f ) )
                    {
                        targetFlag = true;
                        {
                            se.StartCoroutine( se.PitchMove( 90f / 127f, 80f / 127f, 125f / 30f ) );
                        }
                    }

                    yield return null;
                    timer += Time.deltaTime;
                }
            }

            StopCoroutine(animCoroutine);
            {
                se.StartCoroutine( se.VolumeFade( 60f / 127f, 32f / 127f, 3f ) );
                se.StartCoroutine( se.PitchMove( 80f / 127f, 60f / 127f, 3f ) );
            }

            Window3DGeneric.CameraPlay( LunConst.CA_TOW2_13, 0f );

            StopCoroutine(animCoroutine);
            // carAnimNo 3 is the stop. CarAnimation3 eases the tire speed to zero and x from 80
            // toward 9 over 6 s, and switches the sway to tbl4.
            carAnimNo = 3;
            animCoroutine = CarAnimation3();
            StartCoroutine( animCoroutine );

            {
                bool targetFlag = false;

                float timer = 0f;
                // The shot lasts 250/30 ≈ 8.33 s, and the one-shot stop sound plays at 100/30 ≈
                // 3.33 s.
                while ( timer < 250f / 30f )
                {
                    if ( ( !targetFlag ) && ( timer >= 100f / 30f ) )
                    {
                        targetFlag = true;
                        // 止まる音
                        SoundPlayer.PlayOnceSE( "SE_CARSTOP_YOMIKAE", 64f / 127f, 1f );
                    }

                    yield return null;
                    timer += Time.deltaTime;
                }
            }

            // エンジン音終了
            {
                // The engine fades to 0 over 0.5 s while the window closes; the loop is stopped by
                // name only after WINDOW_CLOSED.
                se.StartCoroutine( se.VolumeFade( 32f / 127f, 0f, 0.5f ) );

                Common.WindowGeneric<int>.Close();

                while ( Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_CLOSED )
                    yield return null;

                SoundPlayer.StopSE( "SE_CARENGINKOUAN" );
            }

            // The next shot is chosen while the window is closed, before it reopens below.
            Window3DGeneric.CameraPlay( LunConst.CA_TOW2_10, 0f );

        }

        {
            Common.WindowGeneric<int>.Open();

            while ( Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_OPENED )
                yield return null;

            {
                float timer = 0f;

                // Keeps the reopened window up for 290/30 ≈ 9.67 s.
                while ( timer < 290f / 30f )
                {
                    yield return null;
                    timer += Time.deltaTime;
                }
            }

            Common.WindowGeneric<int>.Close();

            while ( Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_CLOSED )
                yield return null;
        }

        // 市民カメラ
        ScriptManager.SetBlock( false, 1 );

        while ( FlagManager.GetValue( FlagManager.ID.LocalFlag ) == 6 )
            yield return null;

        //カメラショットの切り替え
        Window3DGeneric.CameraPlay( LunConst.CA_TOW2_11, 0f );
        // The camera is switched before Open, so the window opens on the new shot.
        Common.WindowGeneric<int>.Open();

        while ( Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_OPENED )
            yield return null;

        // フェードさせるフレームはShot毎に別れてます。
        {
            float timer = 0f;
            bool targetFlag = false;
            // The shot lasts 5 s. FadeOut(30) starts at 100/30 ≈ 3.33 s, which leaves about 1.67 s
            // before Close.
            while ( timer < 150f / 30f )
            {
                if ( ( !targetFlag ) && ( timer >= 100f / 30f ) )
                {
                    targetFlag = true;
                    Common.WindowGeneric<int>.FadeOut( 30 );
                }

                yield return null;
                timer += Time.deltaTime;
            }
        }

        Common.WindowGeneric<int>.Close();

        while ( Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_CLOSED )
            yield return null;

        // animCoroutine holds the carAnimNo 3 run, which only leaves its loop when carAnimNo is
        // -2, so it is stopped here before the scene it writes to is destroyed.
        StopCoroutine( animCoroutine );

        Window3DGeneric.Destroy( "LUN_SCN_TOWER" );
        // This last SetBlock hands control back after the scene is released.
        ScriptManager.SetBlock( false, 1 );
    }

    /// <summary>
    /// Updates model 2 every frame until carAnimNo is -2. carAnimNo picks the path table for part 0
    /// and the tire speed, nowStay picks the short sway cycle for part 1, and tireAngle spins parts
    /// 2 to 5. Two clocks count seconds: nowFrame restarts when carAnimNo changes, and frame
    /// restarts when a sway cycle ends.
    /// </summary>
    IEnumerator CarAnimation3()
    {
        float nowFrame = 0f;
        float frame = 0f;
        float tireAngle = 0f;

        // oldRegretNo starts at 0, so a fresh run with any other carAnimNo resets nowFrame on its
        // first pass, when it is already 0.
        int oldRegretNo = 0;
        float loopTireSpeed = 0f;

        // Values 0 to 2 are idle cycles chosen at random. Only the carAnimNo 3 branch sets 3, and
        // nothing ever changes it back.
        int nowStay = 0;

        // tbl1 raises the second value to 20/1000 at keys 20 and 60 over keys 0 to 80. tbl2 uses
        // 40/1000 and swings the last value through -1.5, 1.5 and -1. tbl3 only rocks the last
        // value by ±0.5.
        ModelAnimation.ModelAnimationKeyData[] tbl1 = new ModelAnimation.ModelAnimationKeyData[]{
            new ModelAnimation.ModelAnimationKeyData(  0f, 0f, 0f, 0f, 0f, 0f, 0f),

            new ModelAnimation.ModelAnimationKeyData(  20f, 0f, 20f / 1000f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  40f, 0f, 0f, 0f, 0f, 0f, 0f),
            new ModelAnimation.ModelAnimationKeyData(  60f, 0f, 20f / 1000f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  80f, 0f, 0f, 0f, 0f, 0f, 0f)
        };

        ModelAnimation.ModelAnimationKeyData[] tbl2 = new ModelAnimation.ModelAnimationKeyData[]{
            new ModelAnimation.ModelAnimationKeyData(  0f, 0f, 0f, 0f, 0f, 0f, 0f),

            new ModelAnimation.ModelAnimationKeyData(  10f, 0f, 40f / 1000f, 0f, 0f, 0f,  -1.5f),
            new ModelAnimation.ModelAnimationKeyData(  15f + 25f, 0f, 0f, 0f, 0f, 0f,   1.5f),
            new ModelAnimation.ModelAnimationKeyData(  15f + 25f + 15f, 0f, 0f, 0f, 0f, 0f,  -1f),
            new ModelAnimation.ModelAnimationKeyData(  15f + 25f + 15f + 15f, 0f, 0f, 0f, 0f, 0f, 0f)
        };

        ModelAnimation.ModelAnimationKeyData[] tbl3 = new ModelAnimation.ModelAnimationKeyData[]{
            new ModelAnimation.ModelAnimationKeyData(  0f, 0f, 0f, 0f, 0f, 0f, 0f),

            new ModelAnimation.ModelAnimationKeyData(  20f, 0f, 0f, 0f, 0f, 0f, -0.5f),
            new ModelAnimation.ModelAnimationKeyData(  40f, 0f, 0f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  60f, 0f, 0f, 0f, 0f, 0f, 0.5f),
            new ModelAnimation.ModelAnimationKeyData(  80f, 0f, 0f, 0f, 0f, 0f,  0f)
        };

        // tbl4 repeats tbl1's pattern three times (keys 0 to 280) and ends with tbl3's rock (keys
        // 300 to 380).
        ModelAnimation.ModelAnimationKeyData[] tbl4 = new ModelAnimation.ModelAnimationKeyData[]{
            new ModelAnimation.ModelAnimationKeyData(  0f, 0f, 0f, 0f, 0f, 0f, 0f),

            new ModelAnimation.ModelAnimationKeyData(  20f, 0f, 20f / 1000f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  40f, 0f, 0f, 0f, 0f, 0f,   0f),
            new ModelAnimation.ModelAnimationKeyData(  60f, 0f, 20f / 1000f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  80f, 0f, 0f, 0f, 0f, 0f,   0f),

            new ModelAnimation.ModelAnimationKeyData(  100f, 0f, 0f, 0f, 0f, 0f,   0f),
            new ModelAnimation.ModelAnimationKeyData(  120f, 0f, 20f / 1000f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  140f, 0f, 0f, 0f, 0f, 0f,   0f),
            new ModelAnimation.ModelAnimationKeyData(  160f, 0f, 20f / 1000f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  180f, 0f, 0f, 0f, 0f, 0f,    0f),

            new ModelAnimation.ModelAnimationKeyData(  200f, 0f, 0f, 0f, 0f, 0f,   0f),
            new ModelAnimation.ModelAnimationKeyData(  220f, 0f, 20f / 1000f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  240f, 0f, 0f, 0f, 0f, 0f,   0f),
            new ModelAnimation.ModelAnimationKeyData(  260f, 0f, 20f / 1000f, 0f, 0f, 0f,  0f),
            new ModelAnimation.ModelAnimationKeyData(  280f, 0f, 0f, 0f, 0f, 0f,    0f),

            new ModelAnimation.ModelAnimationKeyData(  300f, 0f, 0f, 0f, 0f, 0f,     0f),
            new ModelAnimation.ModelAnimationKeyData(  320f, 0f, 0f, 0f, 0f, 0f,   -0.5f),
            new ModelAnimation.ModelAnimationKeyData(  340f, 0f, 0f, 0f, 0f, 0f,   0f),
            new ModelAnimation.ModelAnimationKeyData(  360f, 0f, 0f, 0f, 0f, 0f,    0.5f),
            new ModelAnimation.ModelAnimationKeyData(  380f, 0f, 0f, 0f, 0f, 0f,    0f),
        };

        // Both keys of tbl5 are equal, so path 0 holds model 2 still at (33.5, 0.25, 15).
        ModelAnimation.ModelAnimationKeyData[] tbl5 = new ModelAnimation.ModelAnimationKeyData[]{
            new ModelAnimation.ModelAnimationKeyData(  0f, 33.5f, 0.25f, 15f, 0f, 0f, 0f),
            new ModelAnimation.ModelAnimationKeyData(  60f, 33.5f, 0.25f, 15f, 0f, 0f, 0f),
        };

        ModelAnimation.ModelAnimationKeyData[] tbl6 = new ModelAnimation.ModelAnimationKeyData[]{
            new ModelAnimation.ModelAnimationKeyData(  0f, 180f,   0.25f, 15f, 0f, 0f, 0f),
            new ModelAnimation.ModelAnimationKeyData(  320f, 116.5f,  0.25f, 15f, 0f, 0f, 0f),
        };

        ModelAnimation.ModelAnimationKeyData[] tbl7 = new ModelAnimation.ModelAnimationKeyData[]{
            new ModelAnimation.ModelAnimationKeyData(  0f, 120, 0.25f, 15f, 0f, 0f, 0f),
            new ModelAnimation.ModelAnimationKeyData(  450f + 10f, 54.35f, 0.25f, 15f, 0f, 0f, 0f),
        };

        // tbl8 is sampled with an eased time from 0 to 6 rather than with nowFrame, and its y is 0
        // where the other paths use 0.25.
        ModelAnimation.ModelAnimationKeyData[] tbl8 = new ModelAnimation.ModelAnimationKeyData[]{
            new ModelAnimation.ModelAnimationKeyData( 0f, 80f, 0f, 15f, 0f, 0f, 0f ),
            new ModelAnimation.ModelAnimationKeyData( 360f, 9f, 0f, 15f, 0f, 0f, 0f ),
        };

        var animTable = new ModelAnimation.ModelAnimationKeyData( 0f, 0f, 0f, 0f, 0f, 0f, 0f );
        // Both start zeroed. When no case matches carAnimNo, for example -1, animData keeps its
        // last value.
        var animData = new ModelAnimation.ModelAnimationKeyData( 0f, 0f, 0f, 0f, 0f, 0f, 0f );

        while ( carAnimNo != -2 )
        {
            if ( oldRegretNo != carAnimNo )
            {
                nowFrame = 0f;
                oldRegretNo = carAnimNo;
            }

            switch ( carAnimNo )
            {
                case 0:
                    loopTireSpeed = 2000f;
                    animData = ModelAnimation.GetAnimData( tbl5, nowFrame, true );

                    break;
                case 1:
                    loopTireSpeed = 2000f;
                    animData = ModelAnimation.GetAnimData( tbl6, nowFrame, true );

                    break;
                case 2:
                    loopTireSpeed = 2000f;
                    animData = ModelAnimation.GetAnimData( tbl7, nowFrame, true );

                    break;
                case 3:
                    // This is a quadratic ease-out over 6 s. With t = min(6, nowFrame) / 6, tire
                    // speed is 2000 * (1 - t)^2 and the sample time is 6 - 6 * (1 - t)^2. At
                    // nowFrame 3, t is 0.5, speed 500 and sample time 4.5; from 6 s on, speed is 0
                    // and the sample time stays at 6.
                    loopTireSpeed = 2000f * ( 1f - Mathf.Min( 6f, nowFrame ) / 6f ) * ( 1f - Mathf.Min( 6f, nowFrame ) / 6f );
                    animData = ModelAnimation.GetAnimData( tbl8, 6f - 6f * ( 1f - Mathf.Min( 6f, nowFrame ) / 6f ) * ( 1f - Mathf.Min( 6f, nowFrame ) / 6f ), false );

                    // Switches to the tbl4 sway once, resetting frame so it plays from its first
                    // key; later passes skip this because nowStay stays 3.
                    if ( nowStay != 3 )
                    {
                        frame = 0f;
                        nowStay = 3;
                    }

                    break;
            }

            // モデル種類ごとに見る
            switch ( nowStay )
            {
                case 0:
                    animTable = ModelAnimation.GetAnimData( tbl1, frame, false );

                    // 一周以上たったら止まってるか判定
                    if ( frame * 60f > tbl1[ tbl1.Length - 1 ].frame )
                    {
                        // Once frame * 60 passes the table's last key (80 for tbl1, about 1.33 s),
                        // the cycle restarts. Random.Range(0, 3) has an exclusive int max, so it
                        // picks 0, 1 or 2, never 3.
                        frame = 0f;
                        nowStay = Random.Range( 0, 3 );
                    }
                    break;

                case 1:
                    animTable = ModelAnimation.GetAnimData( tbl2, frame, false );

                    // 一周以上たったら止まってるか判定
                    if ( frame * 60f > tbl2[ tbl2.Length - 1 ].frame )
                    {
                        frame = 0f;
                        nowStay = Random.Range( 0, 3 );
                    }
                    break;

                case 2:
                    animTable = ModelAnimation.GetAnimData( tbl3, frame, false );

                    // 一周以上たったら止まってるか判定
                    if ( frame * 60f > tbl3[ tbl3.Length - 1 ].frame )
                    {
                        frame = 0f;
                        nowStay = Random.Range( 0, 3 );
                    }
                    break;

                case 3:
                    // Case 3 has no end check, so frame keeps growing past tbl4's last key of 380.
                    animTable = ModelAnimation.GetAnimData( tbl4, frame, false );
                    break;
            }

            // With carAnimNo -1, the loop and both clocks keep running, but nothing is written to
            // the models and tireAngle holds.
            if ( carAnimNo != -1 )
            {
                // tireAngle grows without wrapping, by loopTireSpeed per second; for example, at
                // 2000 and 60 fps it gains about 33.3 per frame.
                tireAngle += loopTireSpeed * Time.deltaTime;

                // Part 0 takes the path, part 1 takes the sway position and rotation, and parts 2
                // to 5 share the tire angle with a fixed -90 second angle.
                Window3DGeneric.MotionSetModelPos( 2, 0, animData.posX, animData.posY, animData.posZ );

                Window3DGeneric.MotionSetModelPos( 2, 1, animTable.posX, animTable.posY, animTable.posZ );
                Window3DGeneric.MotionSetModelRot( 2, 1, animTable.rotX, animTable.rotY, animTable.rotZ );

                Window3DGeneric.MotionSetModelRot( 2, 2, tireAngle, -90f, 0f );
                Window3DGeneric.MotionSetModelRot( 2, 3, tireAngle, -90f, 0f );
                Window3DGeneric.MotionSetModelRot( 2, 4, tireAngle, -90f, 0f );
                Window3DGeneric.MotionSetModelRot( 2, 5, tireAngle, -90f, 0f );
            }

            yield return null;

            // Both clocks advance after the yield, so the first pass samples time 0.
            nowFrame += Time.deltaTime;
            frame += Time.deltaTime;
        }
    }

    /// <summary>
    /// Scrolls part 0 of model 0 along x at 60 * speed units per second, wrapping back below 27.5.
    /// When speed turns negative it stops and returns the part to the origin.
    /// </summary>
    IEnumerator MoveBank2()
    {
        float counter = 0f;

        while ( speed >= 0f )
        {
            counter += speed * Time.deltaTime * 60F;

            // The wrap subtracts 27.5 once per frame. At speed 1 and 60 fps each frame adds 1, so
            // 27.0 becomes 28.0 and then 0.5.
            if( counter > 27.5f )
            {
                counter -= 27.5f;
            }

            Window3DGeneric.MotionSetModelPos( 0, 0, counter, 0F, 0F );

            yield return null;
        }

        // This is reached only after speed turns negative; because the loop checks speed after
        // each yield, the reset comes on the frame after TASK_3D3 sets -1.
        Window3DGeneric.MotionSetModelPos( 0, 0, 0f, 0f, 0f );
    }
}
