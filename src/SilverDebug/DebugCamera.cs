/*
 * Debug keyboard control of the 3D window camera, polled every frame while the menu is enabled.
 * Held arrow keys request forward, left, right or back moves. Keypad digits 0 to 9 call CameraPlay
 * with that number and 0.0f. Because the checks form one else-if chain, at most one key acts per
 * frame, and arrows take priority over the keypad.
 */
using SolneVik;
using SilverMenu;
using UnityEngine;

namespace SilverDebug
{
    public class DebugCamera : MonoBehaviour
    {
        void Update()
        {
            // While the menu is disabled, every key is ignored, including the keypad.
            if (!Menu.isEnabled)
            {
                return;
            }

            if (Input.GetKey(KeyCode.UpArrow))
            {
                // GetKey is true on every frame the key is held, so this check keeps a new move
                // from being requested while IsCameraMove reports true. Holding the key therefore
                // requests the next step only once it returns false.
                if (!Window3DGeneric<int>.IsCameraMove())
                {
                    Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
                }
            }
            else if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (!Window3DGeneric<int>.IsCameraMove())
                {
                    Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_LEFT, true);
                }
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                if (!Window3DGeneric<int>.IsCameraMove())
                {
                    Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT, true);
                }
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                if (!Window3DGeneric<int>.IsCameraMove())
                {
                    Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK, true);
                }
            }
            else if (Input.GetKeyDown(KeyCode.Keypad0))
            {
                // GetKeyDown is true only on the frame of the press, so each keypad press calls
                // CameraPlay once, unlike the held arrows.
                Window3DGeneric<int>.CameraPlay(0, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad1))
            {
                Window3DGeneric<int>.CameraPlay(1, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad2))
            {
                Window3DGeneric<int>.CameraPlay(2, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad3))
            {
                Window3DGeneric<int>.CameraPlay(3, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad4))
            {
                Window3DGeneric<int>.CameraPlay(4, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad5))
            {
                Window3DGeneric<int>.CameraPlay(5, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad6))
            {
                Window3DGeneric<int>.CameraPlay(6, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad7))
            {
                Window3DGeneric<int>.CameraPlay(7, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad8))
            {
                Window3DGeneric<int>.CameraPlay(8, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad9))
            {
                Window3DGeneric<int>.CameraPlay(9, 0.0f);
            }
        }
    }
}
