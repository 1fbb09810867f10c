using System;
using UnityEngine;

[Serializable]
public class CuriosityShopItems : MonoBehaviour
{
    public GameObject bug;
    public GameObject pendant;
    public GameObject wallet;
    /// <summary>
    /// Checked every frame, so each display item vanishes once its item is sold, including items
    /// restored from saved flags.
    /// </summary>
    public virtual void Update()
    {
        bool shouldBeDestroyed = true;
        if (CuriosityShop.hasCBug == shouldBeDestroyed)
        {
            Destroy(bug);
        }
        if (CuriosityShop.hasCPendant == shouldBeDestroyed)
        {
            Destroy(pendant);
        }
        if (CuriosityShop.hasCWallet == shouldBeDestroyed)
        {
            Destroy(wallet);
        }
    }
}
