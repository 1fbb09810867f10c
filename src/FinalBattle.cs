/*
 * Runs the scripted final boss sequence of the level "The Final Showdown". Update polls each frame
 * and starts the FinalShowdownStart coroutine once, guarded by the static started flag. Start has
 * already located the player object by then, because Unity calls Start before the first Update.
 * The coroutine locks player control and swaps in the robot fighter model. It then plays timed
 * dialogue through TextBox.dialogue, spawns cart spawners, the ship and a bomb from template
 * objects, and moves the ship between scene markers found by name while setting its DendyShip
 * stage. It ends by fading picture and sound out with FadeAudio, restoring control and loading
 * "Epilogue".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FinalBattle : MonoBehaviour
{
    /// <summary>
    /// The seven player model objects from here through playerRobotFighter are toggled together in
    /// FinalShowdownStart so that only the robot fighter stays active.
    /// </summary>
    public GameObject playerFull;
    public GameObject playerHungry;
    public GameObject playerEmpty;
    public GameObject playerFullCyborg;
    public GameObject playerHungryCyborg;
    public GameObject playerEmptyCyborg;
    public GameObject playerRobotFighter;
    public AudioClip talkSound;
    public AudioClip fearSound;
    public AudioClip dendyTalkSound;
    /// <summary>
    /// Each cart spawn field first serves as the template passed to Instantiate, then is
    /// overwritten with the clone found by name. Later canSpawn changes therefore reach the spawned
    /// copy rather than the template.
    /// </summary>
    public GameObject cartSpawn1;
    public GameObject cartSpawn2;
    public GameObject cartSpawn3;
    public GameObject cartSpawn4;
    /// <summary>
    /// Handled like the cart spawners: the template is instantiated, then this field is replaced by
    /// the "DendyShip(Clone)" instance, which is moved and staged from then on.
    /// </summary>
    public GameObject dendyShipObj;
    /// <summary>
    /// Only ever used as a template; the spawned copy is later looked up by the name
    /// "DendyBomb(Clone)" and destroyed. That lookup only succeeds if this template's object is
    /// named "DendyBomb".
    /// </summary>
    public GameObject dendyBombBig;
    /// <summary>
    /// Found once from the "Landing Start Point" marker and reused for both landings of the ship.
    /// </summary>
    private Transform landingPointStart;
    /// <summary>
    /// Reassigned repeatedly, alternating between the "DendyBombStart" and "DendyBomb2Start"
    /// markers, so each pass must look the marker up again before using it.
    /// </summary>
    private Transform dendyBombStart;
    private Transform dendy1end;
    private Vector2 hotSpot;
    
    [NonSerialized]
    public static bool started;
    /// <summary>
    /// Set by Start; FinalShowdownStart relies on it when it disables and restores MouseLook and
    /// when it moves the player at the end.
    /// </summary>
    private GameObject player;
    public Texture2D fadeTexture;
    private float alphaFadeValue;
    private bool explode;
    private float fadeTime;

    /// <summary>
    /// These defaults apply to private fields, which the Inspector does not serialize, so they are
    /// never overwritten. fadeTime of 1 becomes the one-second audio fade at the end of the
    /// sequence.
    /// </summary>
    public FinalBattle()
    {
        this.hotSpot = new Vector2(16f, 16f);
        this.alphaFadeValue = 1f;
        this.fadeTime = 1f;
    }

    /// <summary>
    /// Fades this object's AudioSource volume over roughly timer seconds and finishes one frame
    /// after progress passes 1. A timer of 0 makes step infinite, so the loop sets the end volume
    /// and exits after one frame.
    /// </summary>
    public virtual IEnumerator FadeAudio(float timer, AudioFadeFinal fadeType)
    {
        // In fades from 0 to 1; every other value, including Out, fades from 1 to 0.
        float start = ((fadeType != AudioFadeFinal.In) ? 1f : 0f);
        float end = ((fadeType != AudioFadeFinal.In) ? 0f : 1f);
        float i = 0f;
        // Progress grows by deltaTime / timer each frame. With timer 1 at 60 frames per second, i
        // rises by about 0.0167 per frame and reaches 1 after about 60 frames.
        float step = 1f / timer;
        while (i <= 1f)
        {
            i += step * Time.deltaTime;
            // Mathf.Lerp clamps i to the range 0 to 1, so the last step, where i overshoots 1,
            // lands exactly on the end volume.
            this.GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
            yield return null;
        }
    }

    public virtual IEnumerator FinalShowdownStart()
    {
        // Zeroes the piss counter and writes it to PlayerPrefs under "savedPiss" as an int before
        // the scene begins.
        PlayerStates.piss = 0;
        PlayerPrefs.SetInt("savedPiss", (int)PlayerStates.piss);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WE MADE IT! WHAT A MISERABLE PLACE...\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        // Both the player body and the main camera carry a MouseLook, and both must be off for the
        // view to stay fixed.
        this.player.GetComponent<MouseLook>().enabled = false;
        Camera.main.gameObject.GetComponent<MouseLook>().enabled = false;
        // Together with the two MouseLook switches above, this freezes movement and view until all
        // three are restored just before the Epilogue loads.
        CharacterMotor.canControl = false;
        this.playerRobotFighter.SetActive(true);
        this.playerFull.SetActive(false);
        this.playerHungry.SetActive(false);
        this.playerEmpty.SetActive(false);
        this.playerFullCyborg.SetActive(false);
        this.playerHungryCyborg.SetActive(false);
        this.playerEmptyCyborg.SetActive(false);
        // Each TextBox.dialogue assignment replaces the previous line, so these waits set how long
        // each line stays on screen.
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HEY WHERE IS DENDYGAR ANYWAY? HE WAS SUPPOSED TO ALREADY BE HERE!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(3f);
        UnityEngine.Object.Instantiate(this.cartSpawn1, this.cartSpawn1.transform.position, this.cartSpawn1.transform.rotation);
        // A clone is named after its source object with "(Clone)" appended, so the source must be
        // named "CartSpawn1". If no object matches, Find returns null and the canSpawn access
        // below throws.
        this.cartSpawn1 = GameObject.Find("CartSpawn1(Clone)");
        yield return new WaitForSeconds(0.25f);
        // The spawner runs for a quarter second, is paused here, and is only re-enabled once the
        // dialogue reaches "GET READY".
        this.cartSpawn1.GetComponent<CartSpawn>().canSpawn = false;
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"DID YOU SEE THAT? WHAT WAS THAT THING?!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WAIT... I THINK THAT WAS...\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"I THINK... NO! AW, COME ON!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(2.5f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"A DENDY GAME CARTRIDGE! GAH!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.fearSound);
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THIS IS IT! GET READY!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(3f);
        this.cartSpawn1.GetComponent<CartSpawn>().canSpawn = true;
        UnityEngine.Object.Instantiate(this.cartSpawn2, this.cartSpawn2.transform.position, this.cartSpawn2.transform.rotation);
        this.cartSpawn2 = GameObject.Find("CartSpawn2(Clone)");
        yield return new WaitForSeconds(5f);
        UnityEngine.Object.Instantiate(this.cartSpawn3, this.cartSpawn3.transform.position, this.cartSpawn3.transform.rotation);
        // The clone name here follows the source object's name, not the field name, so
        // cartSpawn3's object must be named "CartSpawn1Low" and cartSpawn4's "CartSpawn2Low".
        this.cartSpawn3 = GameObject.Find("CartSpawn1Low(Clone)");
        UnityEngine.Object.Instantiate(this.cartSpawn4, this.cartSpawn4.transform.position, this.cartSpawn4.transform.rotation);
        this.cartSpawn4 = GameObject.Find("CartSpawn2Low(Clone)");
        yield return new WaitForSeconds(3f);
        UnityEngine.Object.Instantiate(this.dendyShipObj, this.dendyShipObj.transform.position, this.dendyShipObj.transform.rotation);
        this.dendyShipObj = GameObject.Find("DendyShip(Clone)");
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THAT'S HIM! WAIT FOR IT- HIS SPACESHIP IS COMING BACK AROUND!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        this.landingPointStart = GameObject.Find("Landing Start Point").transform;
        yield return new WaitForSeconds(5f);
        // The ship is teleported to the landing marker and switched to stage 2; its movement for
        // each stage is handled by DendyShip.
        this.dendyShipObj.transform.position = this.landingPointStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 2;
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HE'S LANDING! ACK! SHOOT HIM! JUST SHOOT HIM!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"HEY GUYS, SORRY ABOUT THAT. I HAD TO GET SOME GROCERIES.\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"GROCERIES? REALLY?\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"SORRY. PLEASE TRY AND UNDERSTAND- ANYWAY, NOW THAT I'M BACK, I GUESS YOU HAVE TO DIE. SORRY AGAIN.\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        this.dendyShipObj.GetComponent<DendyShip>().stage = 3;
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"SERIOUSLY? ARE YOU FOR REAL? I HATE THIS GUY, KILL HIM!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        // First of four identical passes: ship at DendyBombStart with stage 4, then at
        // DendyBomb2Start with stage 5, then at DendyEnd1 with stage 6.
        this.dendyBombStart = GameObject.Find("DendyBombStart").transform;
        yield return new WaitForSeconds(2f);
        this.dendyShipObj.transform.position = this.dendyBombStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 4;
        yield return new WaitForSeconds(2f);
        this.dendyBombStart = GameObject.Find("DendyBomb2Start").transform;
        yield return new WaitForSeconds(1f);
        this.dendyShipObj.transform.position = this.dendyBombStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 5;
        yield return new WaitForSeconds(2f);
        // Looked up once and kept in a local, so the later passes reuse it without another Find.
        Transform dendy1End = GameObject.Find("DendyEnd1").transform;
        yield return new WaitForSeconds(1f);
        this.dendyShipObj.transform.position = dendy1End.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 6;
        yield return new WaitForSeconds(3f);
        // The field currently holds the DendyBomb2Start marker from the previous pass, so it is
        // looked up again before the ship is moved back.
        this.dendyBombStart = GameObject.Find("DendyBombStart").transform;
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"OH, HOW CREATIVE. HE'S RUNNING LOOPS- TALK ABOUT ANNOYING! WELL, KEEP SHOOTING.\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        this.dendyShipObj.transform.position = this.dendyBombStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 4;
        yield return new WaitForSeconds(2f);
        this.dendyBombStart = GameObject.Find("DendyBomb2Start").transform;
        yield return new WaitForSeconds(1f);
        this.dendyShipObj.transform.position = this.dendyBombStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 5;
        yield return new WaitForSeconds(3f);
        this.dendyShipObj.transform.position = dendy1End.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 6;
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HEY DENDYGAR! THIS ISN'T HOW YOU DO A BOSS FIGHT! COME BACK DOWN- SERIOUSLY!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        this.dendyBombStart = GameObject.Find("DendyBombStart").transform;
        yield return new WaitForSeconds(2f);
        this.dendyShipObj.transform.position = this.dendyBombStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 4;
        yield return new WaitForSeconds(2f);
        this.dendyBombStart = GameObject.Find("DendyBomb2Start").transform;
        yield return new WaitForSeconds(1f);
        this.dendyShipObj.transform.position = this.dendyBombStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 5;
        yield return new WaitForSeconds(3f);
        this.dendyShipObj.transform.position = dendy1End.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 6;
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"CAN HE HEAR US? IS HE JUST GONNA KEEP SPINNING IN CIRCLES? HOW IMMATURE.\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        this.dendyBombStart = GameObject.Find("DendyBombStart").transform;
        yield return new WaitForSeconds(2f);
        this.dendyShipObj.transform.position = this.dendyBombStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 4;
        yield return new WaitForSeconds(2f);
        this.dendyBombStart = GameObject.Find("DendyBomb2Start").transform;
        yield return new WaitForSeconds(1f);
        this.dendyShipObj.transform.position = this.dendyBombStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 5;
        yield return new WaitForSeconds(3f);
        this.dendyShipObj.transform.position = dendy1End.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 6;
        yield return new WaitForSeconds(5f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WHERE'D HE GO?\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(2f);
        // Spawned at the template's own position and rotation. The copy stays in the scene until
        // the fade-out, when it is found by name and destroyed.
        UnityEngine.Object.Instantiate(this.dendyBombBig, this.dendyBombBig.transform.position, this.dendyBombBig.transform.rotation);
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"UH...!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.fearSound);
        // Reuses the landing marker found earlier, putting the ship back into the landing stage
        // for the closing dialogue.
        this.dendyShipObj.transform.position = this.landingPointStart.position;
        this.dendyShipObj.GetComponent<DendyShip>().stage = 2;
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"IT'S TOO BAD IT HAD TO END LIKE THIS. OH WELL.\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"YOU'VE HAD PLENTY OF TIME TO COLLECT BONES, OR WHATEVER IT IS YOU DO.\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THE GAME CAN'T END LIKE THIS! IT WOULD BE TOO ABRUPT!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"THIS GAME WILL END NOW. I DON'T CARE WHAT THE CRITICS THINK ANY MORE!\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"IT'S ALL FUTILE! THE CRITICS, THIS BOSSFIGHT- THIS WHOLE GAME!\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(4f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"YOU'VE WASTED YOUR TIME! I'M ENDING THIS WORLD NOW. I'M SORRY, BUT IT'S FOR YOUR OWN GOOD!\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(5f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"DENDYGAR- YOU'RE SUCH A WEIRD NERD!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"LEAVE ME ALONE! I'VE GOT A WORLD TO DESTROY. I'LL BE LEAVING NOW- SORRY AGAIN...\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(2f);
        // Stage 3 is set for only half a second before returning to stage 2.
        this.dendyShipObj.GetComponent<DendyShip>().stage = 3;
        yield return new WaitForSeconds(0.5f);
        this.dendyShipObj.GetComponent<DendyShip>().stage = 2;
        yield return new WaitForSeconds(1.5f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"UM... JUST A MOMENT... LET ME TRY PULLING THIS AGAIN, AND... UGH!\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"IF I PUSH THIS... OH. THIS IS EMBARRASSING. UH!\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"I GUESS THE ENGINE BROKE DOWN. I KNEW MY STUNTS WERE TOO EXTREME...\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"SEE! I TOLD YOU IT WAS STUPID!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"WELL, I GUESS THIS IS IT. SORRY IT HAD TO END LIKE THIS- AGAIN.\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"I ONLY WISH NOW, I COULD SEE HER FACE ONCE MORE...\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        // Fade.redFade stays on from here until it is cleared after the closing lines.
        Fade.redFade = true;
        yield return new WaitForSeconds(3f);
        TextBox.dialogue = "> (DENDYGAR) SAYS: \"MARIA...\"";
        this.dendyShipObj.GetComponent<AudioSource>().PlayOneShot(this.dendyTalkSound);
        yield return new WaitForSeconds(2f);
        // SendMessage calls fadeOut on any component of the main camera's object that defines it;
        // with default options a missing receiver logs an error.
        Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(2f);
        // The ship and the bomb copy are removed while the screen is faded out, so the change is
        // hidden until fadeIn.
        this.dendyShipObj.SetActive(false);
        UnityEngine.Object.Destroy(GameObject.Find("DendyBomb(Clone)"));
        yield return new WaitForSeconds(2f);
        Camera.main.SendMessage("fadeIn");
        yield return new WaitForSeconds(1f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"...\"";
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"... DENDYGAR...\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(2f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HE SHIELDED US FROM THE EXPLOSION! WELL, I GUESS THAT'S IT!\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(4f);
        Fade.redFade = false;
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WHAT? THE CHAOS GOD? FORGET ABOUT IT! WE'RE GOING HOME NOW.\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(4f);
        TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"GOODBYE, DENDYGAR...\"";
        this.GetComponent<AudioSource>().PlayOneShot(this.talkSound);
        yield return new WaitForSeconds(5f);
        Camera.main.SendMessage("fadeOut");
        // Runs alongside this coroutine without being awaited. The one-second wait that follows
        // matches fadeTime, giving the sound about that long to fade before the level load.
        this.StartCoroutine(this.FadeAudio(this.fadeTime, AudioFadeFinal.Out));
        yield return new WaitForSeconds(1f);
        // The player gets a fixed position and a 45-degree yaw, and control is restored before
        // "Epilogue" loads.
        this.player.transform.position = new Vector3(-13f, -4.45f, -26f);
        this.player.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
        this.player.GetComponent<MouseLook>().enabled = true;
        Camera.main.gameObject.GetComponent<MouseLook>().enabled = true;
        CharacterMotor.canControl = true;
        Application.LoadLevel("Epilogue");
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        // Found by exact name; if nothing matches, player is null and the next line throws.
        this.player = GameObject.Find("First Person Controller(Clone)");
        this.player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
    }

    public virtual void Update()
    {
        // The level name check keeps the sequence from starting in any other level. The flag is
        // set in the same frame, so StartCoroutine runs only once.
        if ((Application.loadedLevelName == "The Final Showdown") && !started)
        {
            this.StartCoroutine(this.FinalShowdownStart());
            started = true;
        }
    }
}

/// <summary>
/// FadeAudio compares only against In; any other value fades out.
/// </summary>
public enum AudioFadeFinal
{
	In,
	Out
}
