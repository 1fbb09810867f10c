/*
 * Hides the object on start unless the saved CityGrateBetaOpen string is something other than
 * "False"; a missing key counts as "False".
 */
using System;
using UnityEngine;

[Serializable]
public class CityGrateBetaState : MonoBehaviour
{
    public virtual void Start()
    {
        if (PlayerPrefs.GetString("CityGrateBetaOpen", "False") == "False")
        {
            gameObject.SetActive(false);
        }
    }
}
