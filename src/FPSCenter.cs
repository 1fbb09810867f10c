/*
 * Keeps the mouse cursor locked and hidden every frame outside the scene named "The Final
 * Showdown". On the Esc button it releases the cursor and quits, unless running as a web player.
 */
using System;
using UnityEngine;

[Serializable]
public class FPSCenter : MonoBehaviour
{
    public virtual void Update()
    {
        if(Application.loadedLevelName != "The Final Showdown")
        {
            Screen.lockCursor = true;
            Cursor.visible = false;
        }
    }

    public virtual void OnGUI()
    {
        if (Input.GetButtonDown("Esc"))
        {
            Screen.lockCursor = false;
            Cursor.visible = true;
            if (!Application.isWebPlayer)
            {
                Application.Quit();
            }
        }

    }
    public virtual void Main()
    {
    }
}
