/*
 * Shows this object's GUITexture only while the loaded scene is "The Final Showdown" and hides it
 * elsewhere, rechecking the scene name every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class FinalShowdownButtons : MonoBehaviour
{
    public virtual void Update()
    {
        if (Application.loadedLevelName != "The Final Showdown")
        {
        GetComponent<GUITexture>().enabled = false;
        }
         else
        {
            if (Application.loadedLevelName == "The Final Showdown")
            {
                GetComponent<GUITexture>().enabled = true;
            }
        }
    }
    
    
    public virtual void Main()
    {
    }
}
