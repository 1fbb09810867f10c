/*
 * A shop with three single-purchase items (a gold bug, a wallet and a pendant) sold through a text
 * menu. Clicking the shopkeeper from within six units shows the menu and freezes player control.
 * While the menu text is active, Update reads keys 1 to 4 to buy an item, turn down a purchase the
 * player can't afford, or leave. Each of those outcomes closes the menu by clearing its texture,
 * hiding the text and restoring control. Purchase flags are static, so CuriosityShopItems can read
 * them, and they are saved as strings in PlayerPrefs and reloaded in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class CuriosityShop : MonoBehaviour
{
    private GameObject selectionMenu;
    private GameObject player;
    public Texture2D backgroundTexture;
    [NonSerialized]
    public static bool hasCPendant = false;
    [NonSerialized]
    public static bool hasCBug = false;
    [NonSerialized]
    public static bool hasCWallet = false;
    public AudioClip acceptSound;
    public AudioClip cancelSound;
    public virtual void Start()
    {
        // Only the exact lowercase string "true" counts as bought.
        if (PlayerPrefs.GetString("boughtCBug", "false") == "true")
        {
            hasCBug = true;
        }
        if (PlayerPrefs.GetString("boughtCPendant", "false") == "true")
        {
            hasCPendant = true;
        }
        if (PlayerPrefs.GetString("boughtCWallet", "false") == "true")
        {
            hasCWallet = true;
        }
        // The menu is found by name, and the active state of its curiosityShopText child is what
        // every other check uses to tell whether the shop is open.
        selectionMenu = GameObject.Find("curiosityShopMenu");
        player = GameObject.Find("First Person Controller(Clone)");
    }

    public virtual void Update()
    {
        // Key 1 buys the bug for 10 gold if it isn't already owned, and only while the menu is
        // open.
        if (selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf && PlayerStates.gold >= 10 && !hasCBug && Input.GetKeyDown("1"))
        {
            PlayerStates.bugs++;
            PlayerStates.gold -= 10;
            GetComponent<AudioSource>().PlayOneShot(acceptSound);
            TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"AH! THE ELUSIVE GOLD BUG! VERY RARE- ENJOY IT!\"\n";
            // The message counts toward ten bugs: going from 7 to 8 shows "8 of 10", and reaching
            // 10 shows the temple message instead.
            if (PlayerStates.bugs < 10)
            {
                ActionBox.dialogue = "> YOU FOUND A [GOLD BUG]! IT HAS BEEN SENT TO YOUR HOUSE. YOU NOW HAVE " + PlayerStates.bugs + " [GOLD BUG] OF 10 COLLECTED!\n";
            }
            else
            {
                ActionBox.dialogue = "> YOU NOW HAVE ALL 10 [GOLD BUG]! NOW THAT ALL [GOLD BUG] HAVE A NEW HOME, THEY HAVE BUILT A GOLDEN [BUG] TEMPLE IN YOUR HONOR! CHECK YOUR BASEMENT TO SEE WHAT MYSTERIES LIE WITHIN...\n";
            }
            hasCBug = true;
            // The purchase flag and the new totals are saved right away under the keys that
            // Continue reads back.
            PlayerPrefs.SetString("boughtCBug", "true");
            PlayerPrefs.SetInt("Bugs", PlayerStates.bugs);
            PlayerPrefs.SetInt("Gold", PlayerStates.gold);
            selectionMenu.GetComponent<GUITexture>().texture = null;
            selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
            CharacterMotor.canControl = true;
        }
        else
        {
            // When the player is short on gold, the menu closes with a refusal and nothing else
            // changes.
            if (selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf && PlayerStates.gold < 10 && !hasCBug && Input.GetKeyDown("1"))
            {
                TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"YOU\'RE A BIT SHORT ON GOLD! COME BACK LATER, WILL YA!\"\n";
                GetComponent<AudioSource>().PlayOneShot(cancelSound);
                selectionMenu.GetComponent<GUITexture>().texture = null;
                selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
                CharacterMotor.canControl = true;
            }
        }
        // Each block checks again that the menu text is active, so once an earlier block has
        // closed the menu, later blocks do nothing that frame. Key 2 trades 5 bones, not gold, for
        // an extra wallet.
        if (selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf && PlayerStates.bones >= 5 && !hasCWallet && Input.GetKeyDown("2"))
        {
            PlayerStates.wallet++;
            PlayerStates.bones -= 5;
            hasCWallet = true;
            PlayerPrefs.SetString("boughtCWallet", "true");
            GetComponent<AudioSource>().PlayOneShot(acceptSound);
            TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"AH! A NEW WALLET WILL ALLOW YOU TO CARRY ANOTHER 100 [GOLD]! THESE ARE VERY RARE- ENJOY IT!\"\n";
            ActionBox.dialogue = "> YOU GOT ANOTHER WALLET! YOU CAN NOW CARRY UP TO " + PlayerStates.maxGold + " [GOLD]! BETTER GET COLLECTING!";
            PlayerPrefs.SetInt("Wallets", PlayerStates.wallet);
            PlayerPrefs.SetInt("Bones", PlayerStates.bones);
            selectionMenu.GetComponent<GUITexture>().texture = null;
            selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
            CharacterMotor.canControl = true;
        }
        else
        {
            if (selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf && PlayerStates.bones < 5 && !hasCWallet && Input.GetKeyDown("2"))
            {
                TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"YOU NEED MORE BONES! COME BACK LATER, WILL YA!\"\n";
                GetComponent<AudioSource>().PlayOneShot(cancelSound);
                selectionMenu.GetComponent<GUITexture>().texture = null;
                selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
                CharacterMotor.canControl = true;
            }
        }
        // Key 3 buys the pendant for 150 gold and counts it as one of five relics.
        if (selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf && PlayerStates.gold >= 150 && !hasCPendant && Input.GetKeyDown("3"))
        {
            PlayerStates.gold -= 150;
            PlayerStates.relics++;
            GetComponent<AudioSource>().PlayOneShot(acceptSound);
            // Going from 3 relics to 4 shows "4 out of 5"; a fifth relic switches to the
            // completion message.
            if (PlayerStates.relics <= 4)
            {
                ActionBox.dialogue = "> YOU HAVE " + PlayerStates.relics + " [GODDESS RELICS] OUT OF 5! KEEP GOING!";
            }
            else
            {
                ActionBox.dialogue = "> YOU HAVE ALL 5 [GODDESS RELICS]! RETURN TO THE GODDESS AT ONCE FOR THE ULTIMATE REWARD.";
            }
            TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"AH! I FOUND THIS ONE ON A DEAD PRIEST. WHAT? DON\'T BE RIDICULOUS. IT\'S NOT CURSED OR ANYTHING...\"";
            hasCPendant = true;
            PlayerPrefs.SetInt("Relics", PlayerStates.relics);
            PlayerPrefs.SetString("boughtCPendant", "true");
            PlayerPrefs.SetInt("Gold", PlayerStates.gold);
            selectionMenu.GetComponent<GUITexture>().texture = null;
            selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
            CharacterMotor.canControl = true;
        }
        else
        {
            if (selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf && PlayerStates.gold < 150 && !hasCPendant && Input.GetKeyDown("3"))
            {
                TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"YOU\'RE A BIT SHORT ON GOLD! COME BACK LATER, WILL YA!\"\n";
                GetComponent<AudioSource>().PlayOneShot(cancelSound);
                selectionMenu.GetComponent<GUITexture>().texture = null;
                selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
                CharacterMotor.canControl = true;
            }
        }
        // Pressing 1, 2 or 3 for an item already owned does nothing and leaves the menu open, so
        // key 4 is the way out in that case.
        if (selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf && Input.GetKeyDown("4"))
        {
            TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"COME AGAIN SOME OTHER TIME!\"\n";
            GetComponent<AudioSource>().PlayOneShot(cancelSound);
            selectionMenu.GetComponent<GUITexture>().texture = null;
            selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
            CharacterMotor.canControl = true;
        }
    }

    public virtual void OnMouseDown()
    {
        // Clicks from farther than six units are ignored.
        float fDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
        if (fDistance > 6)
        {
            return;
        }
        // The menu opens only when it is closed, so clicking again while it is open doesn't replay
        // the greeting.
        if (!selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf)
        {
            TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"WELCOME TO MY SHOP! TAKE A LOOK AROUND!\"\n";
            GetComponent<AudioSource>().Play();
            selectionMenu.GetComponent<GUITexture>().texture = backgroundTexture;
            selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(true);
            CharacterMotor.canControl = false;
        }
        // When all three items are owned, the menu that may have just opened is closed again in
        // the same click, leaving only the sold-out line.
        if (hasCBug && hasCWallet && hasCPendant)
        {
            TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"I HAVE NOTHING LEFT TO SELL! ACK!\"\n";
            GetComponent<AudioSource>().Play();
            selectionMenu.GetComponent<GUITexture>().texture = null;
            selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
            CharacterMotor.canControl = true;
        }
    }
}
