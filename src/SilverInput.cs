/*
 * Turns Unity's per-frame button and axis readings into a fixed set of logical keys, each stored
 * as a bitmask of held, just-pressed and just-released flags. The first use of any static member
 * runs the static constructor, which creates a GameObject that survives scene loads and carries
 * the nested MonoBehaviour. Its Awake fills the key table and picks a gamepad mapping from the
 * first joystick's name. Each Update then merges keyboard, mouse wheel, joystick buttons and axes
 * into every logical key and rewrites its flags, and the public getters only read those flags.
 * Callers therefore see values that change once per frame, depending on whether this Update runs
 * before or after their own scripts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public static class SilverInput
{
    /// <summary>
    /// Bit flags that can be combined in one int per key. PRESS stays set for as long as the input
    /// is held. DOWN is set only on the first held frame, and UP only on the first frame after
    /// release.
    /// </summary>
    const int PRESS = 1, DOWN = 2, UP = 4;
    static SilverInputMono Instance;
    /// <summary>
    /// Maps each logical key name to its flag bits. Awake fills it, Update rewrites it once per
    /// frame, and the getters read it.
    /// </summary>
    static Dictionary<string, int> buttonDic = new Dictionary<string, int>();
    /// <summary>
    /// Maps a logical name to an Input Manager button or axis name for the detected gamepad. The
    /// lookup1/lookup2 and lookdown1/lookdown2 entries have no slot in buttonDic; Update folds each
    /// pair into the single lookup or lookdown key.
    /// </summary>
    static Dictionary<string, string> joypadDic = new Dictionary<string, string>();

    /// <summary>
    /// Static field initializers run before this body, so both dictionaries already exist when the
    /// component's Awake clears and fills them. Awake runs during AddComponent, so buttonDic holds
    /// every key before the getter that triggered this constructor reads it.
    /// </summary>
    static SilverInput()
    {
        GameObject obj = new GameObject(typeof(SilverInputMono).ToString());
        // Keeps the component, and with it the flag table, alive across scene loads. Without this,
        // Update would stop after the first scene change and the flags would freeze.
        Object.DontDestroyOnLoad(obj);
        obj.AddComponent<SilverInputMono>();
    }

    /// <summary>
    /// True on every frame the key is held. A name not listed in InputKey throws
    /// KeyNotFoundException, because the dictionary indexer is used rather than TryGetValue.
    /// </summary>
    public static bool GetButton(string key)
    {
        return (buttonDic[key] & PRESS) != 0;
    }
 
    /// <summary>
    /// True only on the first frame of a hold. For example, holding a key for three frames gives
    /// true, false, false.
    /// </summary>
    public static bool GetButtonDown(string key)
    {
        return (buttonDic[key] & DOWN) != 0;
    }
 
    /// <summary>
    /// True only on the frame right after release. For example, a hold then a release gives false
    /// while held, true on the release frame, then false again.
    /// </summary>
    public static bool GetButtonUp(string key)
    {
        return (buttonDic[key] & UP) != 0;
    }

    /// <summary>
    /// Same as GetButtonDown("Submit").
    /// </summary>
    public static bool GetSubmitButtonDown()
    {
        return (buttonDic["Submit"] & DOWN) != 0;
    }
 
    /// <summary>
    /// Samples input once per frame and keeps the shared flag table. Only one instance is expected,
    /// the one created by the static constructor.
    /// </summary>
    class SilverInputMono : MonoBehaviour
    {
        /// <summary>
        /// Deadzone threshold: an axis counts as pressed only when its value goes past plus or
        /// minus 0.5.
        /// </summary>
        const float AXIS_VALUE = 0.5f;
        /// <summary>
        /// Fixes the set of valid key names. Each name needs a matching block in Update, or its
        /// flags stay at 0 forever.
        /// </summary>
        string[] InputKey = new string[] { "Submit", "SubmitKeyOnly", "Cancel", "up", "down", "left", "right", "m", "s", "c", "i", "movemenuback", "lookup", "lookdown" };
        /// <summary>
        /// Clearing first keeps the Add calls from throwing on duplicate keys if Awake runs a
        /// second time.
        /// </summary>
        void Awake()
        {
            Instance = this;
            buttonDic.Clear();
            for (int i = 0; i < InputKey.Length; i++) {
                buttonDic.Add(InputKey[i], 0);
            }
            joypadDic.Clear();

            // Only the first joystick name is checked. With no joystick connected, the length
            // check sends control to the else mapping.
            Regex r1 = new Regex("XBOX");
            if (Input.GetJoystickNames().Length > 0 && r1.IsMatch(Input.GetJoystickNames()[0]))
            {
                Debug.Log("XBOX Controller");
                joypadDic.Add("Submit", "JoyStickButton1");
                joypadDic.Add("SubmitKeyOnly", "JoyStickButton1");
                joypadDic.Add("Cancel", "JoyStickButton0");
                joypadDic.Add("movemenuback", "JoyStickButton0");
                joypadDic.Add("c", "JoyStickButton3");
                // Both shoulder buttons feed the single lookup key.
                joypadDic.Add("lookup1", "JoyStickButton4");
                joypadDic.Add("lookup2", "JoyStickButton5");
                // On this branch both lookdown entries name the same axis. Update treats the
                // positive side of lookdown1 and the negative side of lookdown2 as looking down,
                // so either direction of that axis counts.
                joypadDic.Add("lookdown1", "JoyStickAxis3");
                joypadDic.Add("lookdown2", "JoyStickAxis3");
                // up and down share one axis and left and right share another. Update tells them
                // apart by the sign of the value.
                joypadDic.Add("up", "JoyStickAxis7");
                joypadDic.Add("down", "JoyStickAxis7");
                joypadDic.Add("left", "JoyStickAxis6");
                joypadDic.Add("right", "JoyStickAxis6");
            }
            else
            {
                Debug.Log("Other Controller");
                // The same logical names get different button numbers here, so every key that
                // Update reads from joypadDic must be added in both branches.
                joypadDic.Add("Submit", "JoyStickButton2");
                joypadDic.Add("SubmitKeyOnly", "JoyStickButton2");
                joypadDic.Add("Cancel", "JoyStickButton1");
                joypadDic.Add("movemenuback", "JoyStickButton1");
                joypadDic.Add("c", "JoyStickButton3");
                joypadDic.Add("lookup1", "JoyStickButton4");
                joypadDic.Add("lookup2", "JoyStickButton5");
                joypadDic.Add("lookdown1", "JoyStickButton6");
                joypadDic.Add("lookdown2", "JoyStickButton7");
                joypadDic.Add("up", "JoyStickAxis8");
                joypadDic.Add("down", "JoyStickAxis8");
                joypadDic.Add("left", "JoyStickAxis7");
                joypadDic.Add("right", "JoyStickAxis7");
            }
        }
        /// <summary>
        /// Each block follows the same order: it reads the old PRESS bit before changing it, so it
        /// can detect an edge. If PRESS were set or cleared first, DOWN and UP would never fire.
        /// Each name passed to Input.GetButton or Input.GetAxis must exist in the project's Input
        /// Manager.
        /// </summary>
        void Update()
        {
            if (Input.GetButton("Submit") || Input.GetButton(joypadDic["Submit"]))
            {
                // Traced over four frames: held (old 0) gives 3 (PRESS and DOWN), held again gives
                // 1, released gives 4 (UP), released again gives 0.
                if ((buttonDic["Submit"] & PRESS) == 0)
                    buttonDic["Submit"] |= DOWN;
                else
                    buttonDic["Submit"] &= ~DOWN;
                buttonDic["Submit"] |= PRESS;
                buttonDic["Submit"] &= ~UP;
            }
            else
            {
                // UP is raised only when the key was held on the previous frame. Clearing it
                // otherwise makes it last exactly one frame.
                if ((buttonDic["Submit"] & PRESS) != 0)
                    buttonDic["Submit"] |= UP;
                else
                    buttonDic["Submit"] &= ~UP;
                buttonDic["Submit"] &= ~PRESS;
                buttonDic["Submit"] &= ~DOWN;
            }
            if (Input.GetButton("SubmitKeyOnly") || Input.GetButton(joypadDic["SubmitKeyOnly"]))
            {
                if ((buttonDic["SubmitKeyOnly"] & PRESS) == 0)
                    buttonDic["SubmitKeyOnly"] |= DOWN;
                else
                    buttonDic["SubmitKeyOnly"] &= ~DOWN;
                buttonDic["SubmitKeyOnly"] |= PRESS;
                buttonDic["SubmitKeyOnly"] &= ~UP;
            }
            else
            {
                if ((buttonDic["SubmitKeyOnly"] & PRESS) != 0)
                    buttonDic["SubmitKeyOnly"] |= UP;
                else
                    buttonDic["SubmitKeyOnly"] &= ~UP;
                buttonDic["SubmitKeyOnly"] &= ~PRESS;
                buttonDic["SubmitKeyOnly"] &= ~DOWN;
            }
            if (Input.GetButton("Cancel") || Input.GetButton(joypadDic["Cancel"]))
            {
                if ((buttonDic["Cancel"] & PRESS) == 0)
                    buttonDic["Cancel"] |= DOWN;
                else
                    buttonDic["Cancel"] &= ~DOWN;
                buttonDic["Cancel"] |= PRESS;
                buttonDic["Cancel"] &= ~UP;
            }
            else
            {
                if ((buttonDic["Cancel"] & PRESS) != 0)
                    buttonDic["Cancel"] |= UP;
                else
                    buttonDic["Cancel"] &= ~UP;
                buttonDic["Cancel"] &= ~PRESS;
                buttonDic["Cancel"] &= ~DOWN;
            }
            // In WASD mode only the w key counts, and the joystick axes are ignored. Otherwise the
            // up button, the stick pushed past -0.5 on JoyStickAxisY, or the mapped pad axis above
            // 0.5 each count.
            if (SilverSettings.PropControls.IsWASD() ?
                Input.GetButton("w") : (Input.GetButton("up") || Input.GetAxis("JoyStickAxisY") < -AXIS_VALUE || Input.GetAxis(joypadDic["up"]) > AXIS_VALUE))
            {
                if ((buttonDic["up"] & PRESS) == 0)
                    buttonDic["up"] |= DOWN;
                else
                    buttonDic["up"] &= ~DOWN;
                buttonDic["up"] |= PRESS;
                buttonDic["up"] &= ~UP;
            }
            else
            {
                if ((buttonDic["up"] & PRESS) != 0)
                    buttonDic["up"] |= UP;
                else
                    buttonDic["up"] &= ~UP;
                buttonDic["up"] &= ~PRESS;
                buttonDic["up"] &= ~DOWN;
            }
            // The signs are the reverse of up: JoyStickAxisY above 0.5 or the pad axis below -0.5.
            if (SilverSettings.PropControls.IsWASD() ?
                Input.GetButton("s") : (    Input.GetButton("down") || Input.GetAxis("JoyStickAxisY") > AXIS_VALUE || Input.GetAxis(joypadDic["down"]) < -AXIS_VALUE))
            {
                if ((buttonDic["down"] & PRESS) == 0)
                    buttonDic["down"] |= DOWN;
                else
                    buttonDic["down"] &= ~DOWN;
                buttonDic["down"] |= PRESS;
                buttonDic["down"] &= ~UP;
            }
            else
            {
                if ((buttonDic["down"] & PRESS) != 0)
                    buttonDic["down"] |= UP;
                else
                    buttonDic["down"] &= ~UP;
                buttonDic["down"] &= ~PRESS;
                buttonDic["down"] &= ~DOWN;
            }
            // Left and right read the same axes and differ only by sign, so a single axis can
            // never set both keys in one frame.
            if (SilverSettings.PropControls.IsWASD() ?
                Input.GetButton("a") : (Input.GetButton("left") || Input.GetAxis("JoyStickAxisX") < -AXIS_VALUE || Input.GetAxis(joypadDic["left"]) < -AXIS_VALUE))
            {
                if ((buttonDic["left"] & PRESS) == 0)
                    buttonDic["left"] |= DOWN;
                else
                    buttonDic["left"] &= ~DOWN;
                buttonDic["left"] |= PRESS;
                buttonDic["left"] &= ~UP;
            }
            else
            {
                if ((buttonDic["left"] & PRESS) != 0)
                    buttonDic["left"] |= UP;
                else
                    buttonDic["left"] &= ~UP;
                buttonDic["left"] &= ~PRESS;
                buttonDic["left"] &= ~DOWN;
            }
            if (SilverSettings.PropControls.IsWASD() ?
                Input.GetButton("d") : (Input.GetButton("right") || Input.GetAxis("JoyStickAxisX") > AXIS_VALUE || Input.GetAxis(joypadDic["right"]) > AXIS_VALUE))
            {
                if ((buttonDic["right"] & PRESS) == 0)
                    buttonDic["right"] |= DOWN;
                else
                    buttonDic["right"] &= ~DOWN;
                buttonDic["right"] |= PRESS;
                buttonDic["right"] &= ~UP;
            }
            else
            {
                if ((buttonDic["right"] & PRESS) != 0)
                    buttonDic["right"] |= UP;
                else
                    buttonDic["right"] &= ~UP;
                buttonDic["right"] &= ~PRESS;
                buttonDic["right"] &= ~DOWN;
            }
            if (Input.GetButton("m"))
            {
                if ((buttonDic["m"] & PRESS) == 0)
                    buttonDic["m"] |= DOWN;
                else
                    buttonDic["m"] &= ~DOWN;
                buttonDic["m"] |= PRESS;
                buttonDic["m"] &= ~UP;
            }
            else
            {
                if ((buttonDic["m"] & PRESS) != 0)
                    buttonDic["m"] |= UP;
                else
                    buttonDic["m"] &= ~UP;
                buttonDic["m"] &= ~PRESS;
                buttonDic["m"] &= ~DOWN;
            }
            // In WASD mode the s key already drives down, so this key listens to f5 instead.
            if (SilverSettings.PropControls.IsWASD() ?
                Input.GetButton("f5") : Input.GetButton("s"))
            {
                if ((buttonDic["s"] & PRESS) == 0)
                    buttonDic["s"] |= DOWN;
                else
                    buttonDic["s"] &= ~DOWN;
                buttonDic["s"] |= PRESS;
                buttonDic["s"] &= ~UP;
            }
            else
            {
                if ((buttonDic["s"] & PRESS) != 0)
                    buttonDic["s"] |= UP;
                else
                    buttonDic["s"] &= ~UP;
                buttonDic["s"] &= ~PRESS;
                buttonDic["s"] &= ~DOWN;
            }
            if (Input.GetButton("c") || Input.GetButton(joypadDic["c"]))
            {
                if ((buttonDic["c"] & PRESS) == 0)
                    buttonDic["c"] |= DOWN;
                else
                    buttonDic["c"] &= ~DOWN;
                buttonDic["c"] |= PRESS;
                buttonDic["c"] &= ~UP;
            }
            else
            {
                if ((buttonDic["c"] & PRESS) != 0)
                    buttonDic["c"] |= UP;
                else
                    buttonDic["c"] &= ~UP;
                buttonDic["c"] &= ~PRESS;
                buttonDic["c"] &= ~DOWN;
            }
            if (Input.GetButton("i"))
            {
                if ((buttonDic["i"] & PRESS) == 0)
                    buttonDic["i"] |= DOWN;
                else
                    buttonDic["i"] &= ~DOWN;
                buttonDic["i"] |= PRESS;
                buttonDic["i"] &= ~UP;
            }
            else
            {
                if ((buttonDic["i"] & PRESS) != 0)
                    buttonDic["i"] |= UP;
                else
                    buttonDic["i"] &= ~UP;
                buttonDic["i"] &= ~PRESS;
                buttonDic["i"] &= ~DOWN;
            }
            if (Input.GetButton("movemenuback") || Input.GetButton(joypadDic["movemenuback"]))
            {
                if ((buttonDic["movemenuback"] & PRESS) == 0)
                    buttonDic["movemenuback"] |= DOWN;
                else
                    buttonDic["movemenuback"] &= ~DOWN;
                buttonDic["movemenuback"] |= PRESS;
                buttonDic["movemenuback"] &= ~UP;
            }
            else
            {
                if ((buttonDic["movemenuback"] & PRESS) != 0)
                    buttonDic["movemenuback"] |= UP;
                else
                    buttonDic["movemenuback"] &= ~UP;
                buttonDic["movemenuback"] &= ~PRESS;
                buttonDic["movemenuback"] &= ~DOWN;
            }
            // A wheel turn counts for one frame only, so scrolling up yields a DOWN on that frame
            // and an UP on the next. In WASD mode the q key replaces the lookup button.
            if (Input.GetAxis("Mouse ScrollWheel") > 0.0f || (SilverSettings.PropControls.IsWASD() ?
                Input.GetButton("q") : Input.GetButton("lookup")) || Input.GetButton(joypadDic["lookup1"]) || Input.GetButton(joypadDic["lookup2"]))
            {
                if ((buttonDic["lookup"] & PRESS) == 0)
                    buttonDic["lookup"] |= DOWN;
                else
                    buttonDic["lookup"] &= ~DOWN;
                buttonDic["lookup"] |= PRESS;
                buttonDic["lookup"] &= ~UP;
            }
            else
            {
                if ((buttonDic["lookup"] & PRESS) != 0)
                    buttonDic["lookup"] |= UP;
                else
                    buttonDic["lookup"] &= ~UP;
                buttonDic["lookup"] &= ~PRESS;
                buttonDic["lookup"] &= ~DOWN;
            }
            // Mirrors lookup with a negative wheel value and the e key. The mapped pad entries are
            // checked both as buttons and as axes past the 0.5 deadzone.
            if (Input.GetAxis("Mouse ScrollWheel") < 0.0f ||
                (SilverSettings.PropControls.IsWASD() ? Input.GetButton("e") : Input.GetButton("lookdown")) ||
                Input.GetButton(joypadDic["lookdown1"]) || Input.GetButton(joypadDic["lookdown2"]) || Input.GetAxis(joypadDic["lookdown1"]) > AXIS_VALUE || Input.GetAxis(joypadDic["lookdown2"]) < -AXIS_VALUE)
            {
                if ((buttonDic["lookdown"] & PRESS) == 0)
                    buttonDic["lookdown"] |= DOWN;
                else
                    buttonDic["lookdown"] &= ~DOWN;
                buttonDic["lookdown"] |= PRESS;
                buttonDic["lookdown"] &= ~UP;
            }
            else
            {
                if ((buttonDic["lookdown"] & PRESS) != 0)
                    buttonDic["lookdown"] |= UP;
                else
                    buttonDic["lookdown"] &= ~UP;
                buttonDic["lookdown"] &= ~PRESS;
                buttonDic["lookdown"] &= ~DOWN;
            }

            // Logs one line for each key that started a press this frame.
            foreach (var kv in buttonDic)
                if ((kv.Value & DOWN) != 0)
                    Debug.Log(kv.Key + " is Down.");
        }
    }
}
