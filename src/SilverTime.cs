/*
 * Counts pause requests by owner object and keeps the intended time scale aside until the last
 * owner releases.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SilverTime
{
    static float time = 1.0f;
    static HashSet<object> blockSet = new HashSet<object>();

    static SilverTime()
    {
        time = Time.timeScale;
    }

    public static void Pause(object obj)
    {
        // Only the first blocker captures the scale, so nested pauses restore the value from
        // before any pause.
        if (blockSet.Count == 0)
        {
            time = Time.timeScale;
        }
        blockSet.Add(obj);
    }

    public static void UnPause(object obj)
    {
        blockSet.Remove(obj);
        if (blockSet.Count == 0)
        {
            Time.timeScale = time;
        }
    }

    public static void Clear()
    {
        // Empties the blockers without writing Time.timeScale.
        blockSet.Clear();
    }

    public static void SetTimeScale(float scale)
    {
        // While any blocker remains, the scale is only stored and is applied on the last UnPause.
        time = scale;
        if (blockSet.Count == 0)
        {
            Time.timeScale = time;
        }
    }
}
