/*
 * Checks CuriosityShop's static purchase flags every frame and destroys each display object whose
 * item has been bought.
 */
using System;
using UnityEngine;

[Serializable]
public class CuriosityShopItems : MonoBehaviour
{
    public GameObject bug;
    public GameObject pendant;
    public GameObject wallet;
    public virtual void Update()
    {
        if (CuriosityShop.hasCBug)
        {
            Destroy(bug);
        }
        if (CuriosityShop.hasCPendant)
        {
            Destroy(pendant);
        }
        if (CuriosityShop.hasCWallet)
        {
            Destroy(wallet);
        }
    }
}
