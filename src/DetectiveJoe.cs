/*
 * Shows a hint line when the player clicks this character from within 6 units, then plays a sound
 * and a pointing animation. The line is one of twelve, picked by a random roll and the loaded
 * scene's name. The player is looked up by clone name in Start and kept in a static field shared
 * by every instance, so a click depends on Start having run while the player existed. The text
 * reaches the player only through the static TextBox.dialogue field.
 */
using System;
using UnityEngine;

[Serializable]
public class DetectiveJoe : MonoBehaviour
{
	[NonSerialized]
	public static GameObject player;
	public DetectiveJoe():base(){}
	
	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
	}
	
	public virtual void OnMouseDown()
	{
		// Distance in world units; the whole response is gated on this being at most 6.
		var playerDistance = Vector3.Distance(player.transform.position, this.transform.position);
		// The int overload of Random.Range excludes its upper bound, so the roll is 1 to 99 and
		// the four branches below cover 1-25, 26-50, 51-75 and 76-99.
		var random= UnityEngine.Random.Range(1, 100);
		if (playerDistance <= 6)
		{
			if (random <= 25)
			{
				// Scene names must match exactly. In any other scene no branch sets the text, so
				// TextBox.dialogue keeps its previous value, yet the sound and animation below
				// still play.
				if (UnityEngine.Application.loadedLevelName == "Pilgrime Village")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME BORED HOUSEWIVES TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE THE \'SKY PILGRIMES\' ARE ALL FED UP AND READY TO ROCK! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: WATCH OUT FOR \'SKY PILGRIMES\'! ALL I CAN SAY...\"";
				}
				if (UnityEngine.Application.loadedLevelName == "Crypt")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME GRAVE ROBBERS TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE \'CRIMINAL ACTIVITY\'. WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: THE IMPOSSIBLE DOOR ONLY REACTS TO LIQUID! ALL I CAN SAY...\"";
				}
				if (UnityEngine.Application.loadedLevelName == "Tunnels")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME ETERNAL DARKLORDS TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE A \'BUG\' HAS FRIED THE MARTDONALD\'S MAINFRAME, AND THE AI IS PREPARING FOR A FULL-SCALE INVASION! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: GET ME OUT OF HERE! ALL I CAN SAY...\"";
				}
			}
			else if (25 < random && random <= 50)
			{
				if (UnityEngine.Application.loadedLevelName == "Pilgrime Village")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME SCRUFFY NERDS TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE A RARE UNRELEASED TAPE IS BEING HELD BY A DEAD GODDESS! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: THAT GODDESS MUST HAVE AN IMPRESSIVE COLLECTION! ALL I CAN SAY...\"";
				}
				if (UnityEngine.Application.loadedLevelName == "Crypt")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME BUMBLING KNIGHTS TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE \'DENDYGAR\' IS READY FOR WORLD DOMINATION! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: WE\'RE ALL DOOMED! ALL I CAN SAY...\"";
				}
				if (UnityEngine.Application.loadedLevelName == "Tunnels")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME SHADOWY FIGURES TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE THE \'END OF THE WORLD\' IS NEAR AND IT\'S ALL IN THE STONES! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: DON\'T EVEN THINK ABOUT IT! ALL I CAN SAY...\"";
				}
			}
			else if (50 < random && random <= 75)
			{
				if (UnityEngine.Application.loadedLevelName == "Pilgrime Village")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME DISTANT ECHOES TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE THE PAST IS COMING BACK TO HAUNT ME! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: NOTHING HAS BEEN THE SAME SINCE \'THE ACCIDENT\'! ALL I CAN SAY...\"";
				}
				if (UnityEngine.Application.loadedLevelName == "Crypt")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME HELLISH VOICES TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE MY TIME IS NEARLY UP! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: I DON\'T WANT TO DIE! ALL I CAN SAY...\"";
				}
				if (UnityEngine.Application.loadedLevelName == "Tunnels")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME DUSTY OLD BONES TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE HELL IS CLOSER THAN WE THOUGHT, AND IT\'S RIGHT HERE IN THESE TUNNELS! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: SEND ME A POSTCARD! ALL I CAN SAY...\"";
				}
			}
			else if (75 < random && random <= 100)
			{
				if (UnityEngine.Application.loadedLevelName == "Pilgrime Village")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME SPIKY-HAIRED TEENS TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE \'THE ANCIENTS\' ARE GATHERING THEIR POWER! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: I WANT NOTHING TO DO WITH IT! ALL I CAN SAY...\"";
				}
				if (UnityEngine.Application.loadedLevelName == "Crypt")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME DISMEBODIED HEADS TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE THEY\'RE ALWAYS GETTING REPLACED! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: COME BACK IN A FEW DAYS FOR MORE GOOD EATIN\'! ALL I CAN SAY...\"";
				}
				if (UnityEngine.Application.loadedLevelName == "Tunnels")
				{
					TextBox.dialogue = "> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME OUTDATED ROBOTS TALKING ABOUT THEIR LATEST FIND... SEEMS LIKE THE MDMACHINES CAN BE HACKED! WELL, I DON\'T SUPPORT THAT BEHAVIOR, BUT I\'LL LET YOU KNOW: THIS ISN\'T A CYBERPUNK VIDEOGAME! ALL I CAN SAY...\"";
				}
			}
			// The AudioSource is optional here, but the Animation component is not checked and
			// must exist.
			if(this.GetComponent<AudioSource>())
			{
				this.GetComponent<AudioSource>().Play();
			}
			// Blends into the pointing clip over a quarter second; the queued cross-fade then
			// returns to the stance clip once pointing finishes.
			this.GetComponent<Animation>().CrossFade("Point", 0.25f);
			this.GetComponent<Animation>().CrossFadeQueued("DetectiveStance", 0.25f);
		}
	}
	
	public virtual void Main()
	{
	}
	
}
