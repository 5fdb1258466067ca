/*
 * Turns camera arrivals at 3F viewpoints 1 to 7 into FlagManager flags. On each arrival it then
 * checks the full ACH_CHK_START to ACH_CHK_END range and unlocks ACH_TYPHOON_COMPLETE through the
 * Steam helper when none of those flags is unset. Start and OnDestroy pair the listener
 * subscription with its removal.
 */
using SolneVik;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class AchievementCheck_3F : MonoBehaviour
{

    void Start()
    {
        Window3DGeneric<int>.CameraViewpointListenerAdd(new UnityAction<SolneVik.Camera3D.ViewPointEventData>(this.OnCameraEvent));
    }

    private void OnDestroy()
    {
        // Removal works with a new delegate because delegates over the same instance method and
        // target compare equal.
        Window3DGeneric<int>.CameraViewpointListenerRemove(new UnityAction<SolneVik.Camera3D.ViewPointEventData>(this.OnCameraEvent));
    }

    private void OnCameraEvent(SolneVik.Camera3D.ViewPointEventData arg0)
    {
        if (arg0.eventType == SolneVik.Camera3D.ViewPointEvent.ArriveMove)
        {
            Debug.Log("ViewPointIndex : " + arg0.viewPointIndex);
            // Index 7, for example, sets ACH_CHK_3F_P7. Other indexes set no flag, but the check
            // below still runs.
            switch (arg0.viewPointIndex)
            {
                case 1:
                    FlagManager.SetFlag(SpeConst.ACH_CHK_3F_P1, true);
                    break;
                case 2:
                    FlagManager.SetFlag(SpeConst.ACH_CHK_3F_P2, true);
                    break;
                case 3:
                    FlagManager.SetFlag(SpeConst.ACH_CHK_3F_P3, true);
                    break;
                case 4:
                    FlagManager.SetFlag(SpeConst.ACH_CHK_3F_P4, true);
                    break;
                case 5:
                    FlagManager.SetFlag(SpeConst.ACH_CHK_3F_P5, true);
                    break;
                case 6:
                    FlagManager.SetFlag(SpeConst.ACH_CHK_3F_P6, true);
                    break;
                case 7:
                    FlagManager.SetFlag(SpeConst.ACH_CHK_3F_P7, true);
                    break;
            }

            // The check is inclusive of both ends and covers the same range in every area checker,
            // so one missing flag anywhere stops the unlock.
            for (int i = SpeConst.ACH_CHK_START; i <= SpeConst.ACH_CHK_END; i++)
            {
                if (!FlagManager.GetFlag(i))
                {
                    // 全部の達成フラグがたってなかったら
                    return;
                }
            }
            // 実績達成の処理をする
            SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TYPHOON_COMPLETE.ToString());
        }
    }


}
