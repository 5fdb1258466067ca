/*
 * Turns this rect about z to follow the camera's yaw plus a static offset shared by every
 * instance. SaveData copies that offset out and back for saving, and destroying a compass resets
 * it to 0.
 */
using Common;
using SolneVik;
using Window3DGeneric = SolneVik.Window3DGeneric<int>;
using UnityEngine;

namespace SilverMenu.Internal
{
    public class MenuMovementCompass : MonoRectCached
    {
        public class SaveData
        {
            public float angleOffset = 0;
            public SaveData() { }

            public void Save()
            { angleOffset = offset; }

            public void Load()
            { offset = angleOffset; }
        }

        static float offset = 0;

        void Update()
        {
            Vector3 angle = Window3DGeneric.GetCameraRotation();
            // Camera yaw plus the offset becomes the z turn, with x and y cleared; yaw 90 and
            // offset 180 give z 270.
            angle.z = angle.y + offset;
            angle.y = 0;
            angle.x = 0;
            cRectTransform.localRotation = Quaternion.Euler(angle);
        }

        public void SetOffset(float angle)
        {
            Debug.LogWarning("before offset : " + offset);
            offset = angle;
        }

        private void OnDestroy()
        { offset = 0; }
    }
}
