/*
 * Holds three shared colors in static fields; SetColor stores all three, then raises
 * SendChangeColor, whose empty default handler lets it fire with no subscribers.
 */
using UnityEngine;

namespace TELRIMEX{
    public interface SetColor {
        void SetColor();
    }
    public class ColorManager : MonoBehaviour {
        public static Color StageColor, RayStageColor, BackGroundColor;
        public static event System.Action SendChangeColor = delegate { };


        public static void SetColor(Color cStage,Color cRay,Color cBG) {
            StageColor = cStage;
            RayStageColor = cRay;
            BackGroundColor = cBG;
            SendChangeColor();
        }
    }
}
