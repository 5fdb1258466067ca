/*
 * Loads the RPAMessage table synchronously, sets the film window frame color, registers the empty
 * MessageTest coroutine, then runs script function 0.
 */
using System.Collections;
using System.Collections.Generic;
using TELRIMEX;
using UnityEngine;

public class DebugMessage : MonoBehaviour
{
    void Start()
    {
        MessageManager.LoadFromJson("RPAMessage");

        FilmWindowManager.SetFrameColor(new Color(96f, 0f, 0f, 255));
        ScriptManager.AddFunc(MessageTest);
        ScriptManager.ExecFunc(0);
    }

    void Update()
    {
    }

    public IEnumerator MessageTest()
    {
        yield break;
    }

}
