/*
 * Drives the in-game phone: it opens the keypad or the second phone's screen, collects digits,
 * checks and dials them, and plays scripted conversations through MessageBox. Requests arrive
 * through the static show flags, which Update consumes before calling ShowYourPhone or
 * ShowEmilyPhone. Keypad buttons feed DigitPressed, ClearNumber and Dial, which all share the
 * private currentNumber buffer, and CloseButton hides the screens. Progress lives in GlobalVars
 * flags: each conversation reads them to choose a branch and sets new ones, which later calls and
 * ShowEmilyPhone check. Within this class, InputHandler.acceptingInput is set back to true only by
 * CloseButton.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class PhoneManager : MonoBehaviour {

	public bool phoneInUse = false;
	public bool activateYourPhone = false;
	public bool activateEmilyPhone = false;
	public bool closePhonePressed = false;
	public bool dialPressed = false;
	public bool cancelPressed = false;
	public bool acceptingInput = true;
	/// <summary>
	/// Digits typed so far, at most 11 because DigitPressed refuses more. It is emptied when the
	/// keypad opens, when ClearNumber runs, and when a dial attempt's message finishes.
	/// </summary>
	private string currentNumber = string.Empty;
	/// <summary>
	/// These are static, so they can be set without a reference to this component. Update resets
	/// each one to false before acting on it, so a request is handled once.
	/// </summary>
	public static bool showYourPhone = false;
	public static bool showEmilyPhone = false;

	/// <summary>
	/// Parent object shown with either screen; CloseButton hides it together with both screens.
	/// </summary>
	public GameObject phoneRoot;
	public GameObject yourScreen;
	public GameObject emilyScreen;
	public AudioSource phoneAudio;
	public AudioClip errorDigit;
	public AudioClip enterDigit;
	public AudioClip ringSound;
	/// <summary>
	/// Frees and relocks the cursor. Update and ShowEmilyPhone null-check it before use.
	/// </summary>
	public FirstPersonController fpController;
	public Text numberText;

	/// <summary>
	/// Starts each instance with the phone marked unused and the number empty.
	/// </summary>
	private void Start() {
		phoneInUse = false;
		acceptingInput = true;
		currentNumber = string.Empty;
	}

	private void Update () {

		// input based activations
		if (showYourPhone) {
			// The flag is cleared first, so the request is dropped rather than retried if
			// ShowYourPhone refuses it because input is blocked.
			showYourPhone = false;
			ShowYourPhone ();
			if (fpController != null && yourScreen.activeSelf) {
				// Frees the cursor so the on-screen keypad can be clicked, once the phone shows;
				// CloseButton locks it again.
				fpController.setLockCursor(false);
			}
		}
		// Same one-shot handling as above; any refusal or progress message comes from
		// ShowEmilyPhone itself.
		if (showEmilyPhone) {
			showEmilyPhone = false;
			ShowEmilyPhone ();
		}


		// screen logic
		if (yourScreen.activeSelf) {
			
			// update if showing your screen
			numberText.text = GlobalVars.ParseNumber (currentNumber);

		}


	}

	/// <summary>
	/// Appends one keypad digit. The buffer can reach 11 characters, because the check rejects only
	/// when more than 10 are already stored. For example, with 11 digits stored, the next press
	/// plays errorDigit and the number stays unchanged. Eleven is also the longest length Dial
	/// accepts.
	/// </summary>
	public void DigitPressed(string number) {
		if (currentNumber.Length > 10) {
			if (phoneAudio) {
				phoneAudio.PlayOneShot (errorDigit, 0.08f);
			}
			// error
			return;
		}
		if (phoneAudio) {
			phoneAudio.PlayOneShot (enterDigit, 0.05f);
		}

		currentNumber += number;
	}

	/// <summary>
	/// Checks currentNumber in a fixed order and either rejects it with a message or routes it to a
	/// conversation. Every rejecting or unanswered path attaches an onFinish callback that keeps
	/// input blocked and empties the buffer once the message is done, so the next attempt starts
	/// from an empty number.
	/// </summary>
	public void Dial() {

		// correct the number to be a long call if we can
		if (currentNumber.Length == 10) {
			currentNumber = "1" + currentNumber;
		}

		// check invalid numbers
		MessageBox mb;
		// These short numbers are tested before the length check, so they get their own reply
		// rather than the generic one.
		if (currentNumber == "911" || currentNumber == "411" || currentNumber == "0") {
			mb = MessageBox.AddMessage ("On second thought, maybe not.");
			mb.onFinish = delegate {
				InputHandler.acceptingInput = false;
				currentNumber = string.Empty;
			};
			return;
		}

		// An empty buffer would otherwise fall through to the length check; testing it here gives
		// a more specific reply.
		if (currentNumber == string.Empty) {
			mb = MessageBox.AddMessage ("I should put a number in first.");
			mb.onFinish = delegate {
				InputHandler.acceptingInput = false;
				currentNumber = string.Empty;
			};
			return;
		}

		// Only 7 or 11 characters pass this check. For example, 8 typed digits reach this test
		// unchanged and are rejected.
		if (currentNumber.Length != 7 && currentNumber.Length != 11) {
			mb = MessageBox.AddMessage ("That number won't get me anywhere.");
			mb.onFinish = delegate {
				InputHandler.acceptingInput = false;
				currentNumber = string.Empty;
			};
			return;
		}

		// play a ringing sound so that the player knows to wait for the call to answer
		if (phoneAudio) {
			phoneAudio.PlayOneShot (ringSound, 0.1f);
		}

		// check which number is being called (and unlock conversations)
		switch (currentNumber) {
		case "16022140857":
			TamikaConversation ();
			return;
		case "8311433":
			DarronConversation ();
			return;
		default:
			break;
		}

		// start a new conversation with no one if nobody answers
		if (phoneAudio) {
			phoneAudio.PlayOneShot (ringSound, 0.1f);
		}
		// Reached by any number of valid length that matches no case in the switch.
		mb = MessageBox.AddMessage("Huh, no answer.");
		mb.onFinish = delegate {
			InputHandler.acceptingInput = false;
			currentNumber = string.Empty;
		};

	}

	/// <summary>
	/// Empties the buffer. The errorDigit clip plays at default volume as feedback.
	/// </summary>
	public void ClearNumber() {
		if (phoneAudio) {
			phoneAudio.PlayOneShot (errorDigit);
		}
		currentNumber = string.Empty;
	}

	/// <summary>
	/// Opens the keypad only while InputHandler.acceptingInput is true, then blocks other input and
	/// starts with an empty number. If input is already blocked it does nothing, which Update
	/// detects through yourScreen.activeSelf before freeing the cursor.
	/// </summary>
	public void ShowYourPhone() {
		if (!InputHandler.acceptingInput) {
			return;
		}
		InputHandler.acceptingInput = false;
		phoneRoot.SetActive (true);
		yourScreen.SetActive (true);
		currentNumber = string.Empty;
	}

	/// <summary>
	/// Opens the second phone only after a chain of GlobalVars checks, each of which returns early
	/// with a message.
	/// </summary>
	public void ShowEmilyPhone() {
		if (!InputHandler.acceptingInput) {
			return;
		}

		// can't show the phone if the charger hasn't been found yet
		if (!GlobalVars.hasFoundCharger) {
			MessageBox.NewMessage ("It's no use, the phone's out of battery.");
			return;
		}

		// can't show the phone if it hasn't been unlocked
		if (!GlobalVars.hasLearnedUnlockA || !GlobalVars.hasLearnedUnlockB) {
			// The first time through, this sets phoneCharged and knowsUnlockHint, which opens the
			// birthday questions in both conversation methods; later visits only repeat the hint.
			if (!GlobalVars.phoneCharged) {
				MessageBox.NewMessage ("With the charger in hand, you manage to get the phone turned on.");
				MessageBox.AddMessage ("Unfortunately, it's got a passcode unlock. The hint says 'mom's birthday'.");
				GlobalVars.phoneCharged = true;
				GlobalVars.knowsUnlockHint = true;
			} else {
				MessageBox.NewMessage ("It's got a passcode unlock. The hint says 'mom's birthday'.");
			}
			return;
		}

		// summary
		MessageBox mb = MessageBox.NewMessage ("Alright, 5-6-53...");
		MessageBox.AddMessage ("I'm in! Hey there's some messages that look interesting.");
		mb.onFinish = delegate {
			if (fpController != null) {
				fpController.setLockCursor(false);
			}
			InputHandler.acceptingInput = false;
			phoneRoot.SetActive (true);
			emilyScreen.SetActive (true);
		};
	}

	/// <summary>
	/// Hides every phone screen, whichever one was open, then hands input back to InputHandler and
	/// relocks the cursor that was freed when a phone opened.
	/// </summary>
	public void CloseButton() {
		yourScreen.SetActive (false);
		emilyScreen.SetActive (false);
		phoneRoot.SetActive (false);
		InputHandler.acceptingInput = true;
		fpController.setLockCursor(true);
	}

	/// <summary>
	/// Play a conversation with Tamika.
	/// </summary>
	private void TamikaConversation() {
		// Picks one of three branches from GlobalVars. If the number is not yet learned, nobody
		// answers; if hasCalledTamika is set, a follow-up plays; otherwise the first full call
		// plays. Every line is queued after the box returned here, which carries the onFinish
		// callback.
		MessageBox mb = MessageBox.NewMessage ("It's ringing.");

		if (!GlobalVars.hasLearnedTamikaNumber) {
			MessageBox.AddMessage ("Hmm, no answer.");
		} else if (GlobalVars.hasCalledTamika) {
			MessageBox.AddMessage ("<b>Tamika:</b> What you want?");
			// knowsUnlockHint is set by ShowEmilyPhone. With it, the follow-up grants
			// hasLearnedUnlockA; without it, the call only repeats the earlier hint.
			if (GlobalVars.knowsUnlockHint) {
				MessageBox.AddMessage ("<b>You:</b> Do you know Emily's mom's birthday?");
				MessageBox.AddMessage ("<b>Tamika:</b> June 5th.");
				MessageBox.AddMessage ("<b>You:</b> Er, you knew that pretty quickly.");
				MessageBox.AddMessage ("<b>Tamika:</b> In the spring semester, Emily flew off to her mom's without notice on the fifth, when she was supposed to proctor a final.");
				MessageBox.AddMessage ("<b>You:</b> That would make it memorable.");
				MessageBox.AddMessage ("<b>Tamika:</b> I'll say. I got a call about a classroom full of students with no tests to take. We had to reschedule. It was a nightmare.");
				MessageBox.AddMessage ("<b>You:</b> Emily's not very good at teaching is she?");
				MessageBox.AddMessage ("<b>Tamika:</b> Teaching's ok. It's the follow through that she has trouble with.");
				MessageBox.AddMessage ("<b>You:</b> Well, thanks for your help.");
				MessageBox.AddMessage ("<b>Tamika:</b> Sure thing. Let me know if you find her.");
				MessageBox.AddMessage ("<b>You:</b> Will do. Bye.");
				GlobalVars.hasLearnedUnlockA = true;
			} else {
				MessageBox.AddMessage ("<b>You:</b> Is there anything else you can tell me about Emily?");
				MessageBox.AddMessage ("<b>Tamika:</b> Not really. I didn't know her that well. You really should ask Darron.");
				MessageBox.AddMessage ("<b>You:</b> And you don't have his number?");
				MessageBox.AddMessage ("<b>Tamika:</b> He's from your area code, I know that. Thought his number started with 831, but you never know. She'd have it around somewhere.");
				MessageBox.AddMessage ("<b>You:</b> Well, I take a look around. Bye.");
			}
		} else {
			MessageBox.AddMessage ("<b>Woman:</b> Who's this?");
			MessageBox.AddMessage ("<b>You:</b> Er, hi, is this Tamika?");
			MessageBox.AddMessage ("<b>Tamika:</b> Yeah this is Tamika, who are you?");
            // Only this line of the player's depends on hasFoundPhone; the rest of the call is the
            // same either way.
            if (GlobalVars.hasFoundPhone) {
                MessageBox.AddMessage("<b>You:</b> This is a bit weird, but I'm trying to find someone named Emily. She left her phone, I think.");
            } else {
                MessageBox.AddMessage("<b>You:</b> This is a bit weird, but I'm trying to find someone named Emily.");
            }
			MessageBox.AddMessage ("<b>Tamika:</b> Emily? You know where she's at? She was supposed to turn in some grade reports to me a couple weeks ago.");
			MessageBox.AddMessage ("<b>You:</b> No, I'm trying to find her. I moved into her old room, and she left some stuff behind.");
			MessageBox.AddMessage ("<b>Tamika:</b> Did she leave her computer? I really need those reports. Administation's real upset.");
			MessageBox.AddMessage ("<b>You:</b> I don't think so, no.");
			MessageBox.AddMessage ("<b>Tamika:</b> Oh well. You should talk to Darron.");
			MessageBox.AddMessage ("<b>You:</b> Who's Darron?");
			MessageBox.AddMessage ("<b>Tamika:</b> He picks her up after lecture sometimes. He probably knows where she is.");
			MessageBox.AddMessage ("<b>You:</b> You can't ask him?");
			MessageBox.AddMessage ("<b>Tamika:</b> Don't remember his number too well. I think he's on vacation now, too.");
			MessageBox.AddMessage ("<b>You:</b> Do you remember any of it?");
			MessageBox.AddMessage ("<b>Tamika:</b> Are you from Texas? I think he's from your area code, so you won't even need it when you call.");
			MessageBox.AddMessage ("<b>You:</b> That's convenient.");
			MessageBox.AddMessage ("<b>Tamika:</b> I think the rest of the number started with 831, but I can't tell you more than that.");
			MessageBox.AddMessage ("<b>You:</b> That's less convenient.");
			MessageBox.AddMessage ("<b>Tamika:</b> Emily's a bit forgetful. She might have written it down somewhere.");
			MessageBox.AddMessage ("<b>You:</b> Well, I suppose it's worth a try.");
			MessageBox.AddMessage ("<b>Tamika:</b> Suppose so. I've grades to do, so good luck!");
			MessageBox.AddMessage ("<b>You:</b> Yeah, you too, with those grades. Bye.");
		}
		// Set only once she has answered, so a call before her number is known changes nothing.
		if (GlobalVars.hasLearnedTamikaNumber) {
			// An answered call marks Tamika as called and lets DarronConversation get past its
			// no-answer branch.
			GlobalVars.hasLearnedDarronNumber = true;
			GlobalVars.hasCalledTamika = true;
		}
		// Keeps input blocked after the call and empties the buffer, matching the rejection paths
		// in Dial.
		mb.onFinish = delegate {
			InputHandler.acceptingInput = false;
			currentNumber = string.Empty;
		};

	}

	/// <summary>
	/// Play a conversation with Darron.
	/// </summary>
	private void DarronConversation() {
		// Same structure as TamikaConversation, gated by hasLearnedDarronNumber, which in this
		// class is set only by an answered call to Tamika.
		MessageBox mb = MessageBox.NewMessage ("It's ringing.");

		if (!GlobalVars.hasLearnedDarronNumber) {
			MessageBox.AddMessage ("Hmm, no answer.");
		} else if (GlobalVars.hasCalledDarron) {
			MessageBox.AddMessage ("<b>Darron:</b> You again, what do you need now?");
			// The follow-up grants hasLearnedUnlockB only once knowsUnlockHint is set;
			// ShowEmilyPhone needs it together with hasLearnedUnlockA.
			if (GlobalVars.knowsUnlockHint) {
				MessageBox.AddMessage ("<b>You:</b> Do you know Emily's mom's birthday?");
				MessageBox.AddMessage ("<b>Darron:</b> Why do you need to know that?");
				MessageBox.AddMessage ("<b>You:</b> I found her phone and--");
				MessageBox.AddMessage ("<b>Darron:</b> You're hacking her phone? Whatever, if you find her, I guess it's ok.");
				MessageBox.AddMessage ("<b>You:</b> So you know her mom's birthday?");
				MessageBox.AddMessage ("<b>Darron:</b> No. Why would I know that?");
				MessageBox.AddMessage ("<b>You:</b> You'd know better than me.");
				MessageBox.AddMessage ("<b>Darron:</b> Point. Her mom's the same age as mine, so she'd be... 53. That's 1963, isn't it?");
				MessageBox.AddMessage ("<b>You:</b> That's a start at least.");
				MessageBox.AddMessage ("<b>Darron:</b> Don't say I never gave you anything.");
				MessageBox.AddMessage ("<b>You:</b> I won't. Thanks. Bye.");
				GlobalVars.hasLearnedUnlockB = true;
			} else {
				MessageBox.AddMessage ("<b>You:</b> Where did you say I should look again?");
				MessageBox.AddMessage ("<b>Darron:</b> There's some carpet she pulled up and put stuff in. One of the corners of her room. I never saw it, though.");
				MessageBox.AddMessage ("<b>You:</b> Nothing else?");
				MessageBox.AddMessage ("<b>Darron:</b> No, now let me get some sleep.");
				MessageBox.AddMessage ("<b>You:</b> Sure, bye.");
			}
		} else {
			MessageBox.AddMessage ("<b>Man:</b> Do you know what time it is?");
			MessageBox.AddMessage ("<b>You:</b> In Texas? It's 10.");
			MessageBox.AddMessage ("<b>Man:</b> Yeah, ten in the morning. Who calls someone that early?");
			MessageBox.AddMessage ("<b>You:</b> Sorry if I woke you up. Are you Darron?");
			MessageBox.AddMessage ("<b>Darron:</b> Yeah.");
			MessageBox.AddMessage ("<b>You:</b> I'm looking for Emily. Do you know where I might find her?");
			MessageBox.AddMessage ("<b>Darron:</b> Emily's done disappeared.");
			MessageBox.AddMessage ("<b>You:</b> Well, that's why I'm looking for her.");
			MessageBox.AddMessage ("<b>Darron:</b> Search me. I haven't heard from her since last month.");
			MessageBox.AddMessage ("<b>You:</b> Where could she have gone?");
			MessageBox.AddMessage ("<b>Darron:</b> I dunno. Hope it's somewhere nice. I heard she left her class high and dry.");
			MessageBox.AddMessage ("<b>You:</b> Yeah, Tamika told me.");
			MessageBox.AddMessage ("<b>Darron:</b> She leave anything?");
			// Only this line of the player's depends on hasFoundPhone.
			if (GlobalVars.hasFoundPhone) {
				MessageBox.AddMessage ("<b>You:</b> Her phone's here, but it's dead.");
			} else {
				MessageBox.AddMessage ("<b>You:</b> Just some books, it seems.");
			}
			MessageBox.AddMessage ("<b>Darron:</b> What about her security box?");
			MessageBox.AddMessage ("<b>You:</b> What security box?");
			MessageBox.AddMessage ("<b>Darron:</b> She's got a padlocked metal box somewhere. Said she keeps it under a corner of the carpet.");
			MessageBox.AddMessage ("<b>You:</b> I haven't fount it.");
			MessageBox.AddMessage ("<b>Darron:</b> Maybe she left it. Might have some clue where she's got to.");
			MessageBox.AddMessage ("<b>You:</b> I'll look around for it then.");
			MessageBox.AddMessage ("<b>Darron:</b> You do that. I'm going back to bed.");
			MessageBox.AddMessage ("<b>You:</b> Well goodnight, then.");
		}
		// Like the flags in Tamika's call, these are set only once he has answered.
		if (GlobalVars.hasLearnedDarronNumber) {
			// hasLearnedOfBox is set on every answered call, follow-ups included, though only the
			// first call mentions the box.
			GlobalVars.hasLearnedOfBox = true;
			GlobalVars.hasCalledDarron = true;
		}
		// Same cleanup as the other conversation and rejection paths.
		mb.onFinish = delegate {
			InputHandler.acceptingInput = false;
			currentNumber = string.Empty;
		};

	}

	/// <summary>
	/// Plays a fixed call with no flag checks and never touches currentNumber. It plays the ring
	/// itself because it does not pass through Dial.
	/// </summary>
	public void EmilyConversation() {
		// play a ringing sound so that the player knows to wait for the call to answer
		if (phoneAudio) {
			phoneAudio.PlayOneShot (ringSound, 0.1f);
		}

		MessageBox mb = MessageBox.NewMessage ("It's ringing.");
		MessageBox.AddMessage ("<b>Woman:</b> Hello? Hannah?");
		MessageBox.AddMessage ("<b>You:</b> No, it's not Hannah. Are you Emily?");
		MessageBox.AddMessage ("<b>Emily:</b> Yes, that's me. Who is this?");
		MessageBox.AddMessage ("<b>You:</b> I moved into your room at Hannah's place.");
		MessageBox.AddMessage ("<b>Emily:</b> She gave away my room? I suppose I deserve that.");
		MessageBox.AddMessage ("<b>You:</b> You did leave without any word.");
		MessageBox.AddMessage ("<b>Emily:</b> I did... but I had a good reason!");
		MessageBox.AddMessage ("<b>You:</b> What happened?");
		MessageBox.AddMessage ("<b>Emily:</b> First, is Delilah ok? I left her there all alone and I've been worrying about it ever since.");
		MessageBox.AddMessage ("<b>You:</b> Yeah, she seems just fine.");
		MessageBox.AddMessage ("<b>Emily:</b> Oh, good.");
		MessageBox.AddMessage ("<b>You:</b> That's more than I can say about Tamika.");
		MessageBox.AddMessage ("<b>Emily:</b> Eep. I know. I was going to send her the grades, but my computer got fried on the way over here.");
		MessageBox.AddMessage ("<b>You:</b> Over where? Where did you end up?");
		MessageBox.AddMessage ("<b>Emily:</b> I'm in Khartoum.");
		MessageBox.AddMessage ("<b>You:</b> Khartoum? Isn't that in Sudan? What are you doing there?");
		MessageBox.AddMessage ("<b>Emily:</b> You heard about the dieoff in the Nile, right?");
		MessageBox.AddMessage ("<b>You:</b> I don't think so.");
		MessageBox.AddMessage ("<b>Emily:</b> Yeah, well there are a ton of fish dying in the Nile. A friend of mine from EcoWorld was going there to help investigate. He needed an assistant and asked me of all people.");
		MessageBox.AddMessage ("<b>You:</b> And you ran off without saying a word to anyone?");
		MessageBox.AddMessage ("<b>Emily:</b> It was very sudden, and I couldn't say a word. If anyone found out he was going there, any human factors of the dieoff might have gotten wind...");
		MessageBox.AddMessage ("<b>You:</b> And you couldn't trust your friends? Your roommate?");
		MessageBox.AddMessage ("<b>Emily:</b> I know it was hasty, but I couldn't pass up the opportunity to do this. This is exactly what I'm in my grad program to do!");
		MessageBox.AddMessage ("<b>You:</b> You might not be in a grad program when you come back.");
		MessageBox.AddMessage ("<b>Emily:</b> Yeah, I know. But I might secure a job with EcoWorld. If I do, I don't need a degree.");
		MessageBox.AddMessage ("<b>You:</b> I guess I'm not too different from you. I just left my whole world in Texas for a job at Conrad here.");
		MessageBox.AddMessage ("<b>Emily:</b> Conrad's the big tech company in Pecos, right?");
		MessageBox.AddMessage ("<b>You:</b> Yeah. I'm nervous about it. I mean, what if I don't live up to their expectations?");
		MessageBox.AddMessage ("<b>Emily:</b> Nervous, try rushing halfway across the world in a night and then spending the next day taking samples from rotting fish.");
		MessageBox.AddMessage ("<b>You:</b> Eugh.");
		MessageBox.AddMessage ("<b>Emily:</b> This is the job I wanted. Is Conrad the job you wanted?");
		MessageBox.AddMessage ("<b>You:</b> Realistically, if I worked with their tech for the rest of my life, I'd be quite ok with it.");
		MessageBox.AddMessage ("<b>Emily:</b> Then you're good. They wanted you, or they would have never picked you. It's the same for me here.");
		MessageBox.AddMessage ("<b>You:</b> Yeah, I guess. I start working on Monday. I was so glad to get this room.");
		MessageBox.AddMessage ("<b>Emily:</b> So my leaving is helping you get settled. It all works out in the end.");
		MessageBox.AddMessage ("<b>You:</b> You know I'm going to have to tell Hannah about the hole in the floor, right?");
		MessageBox.AddMessage ("<b>Emily:</b> Er... Do you really have to? She's going to be so furious.");
		MessageBox.AddMessage ("<b>You:</b> I'm sure she's already been there.");
		MessageBox.AddMessage ("<b>Emily:</b> I guess. She did specifically ask me not to tear up the carpet though.");
		MessageBox.AddMessage ("<b>You:</b> How long were you here?");
		MessageBox.AddMessage ("<b>Emily:</b> Like three years or so. Hannah's a good person. I wish she could stay in one place though.");
		MessageBox.AddMessage ("<b>You:</b> She's already off to another conference.");
		MessageBox.AddMessage ("<b>Emily:</b> That's her. Hey listen, I need to get going. It's 8PM here and the phone is about to cut out for the night.");
		MessageBox.AddMessage ("<b>You:</b> Ok, but call back. I'm sure Hannah will want to hear from you. Well, after she gets done yelling.");
		MessageBox.AddMessage ("<b>Emily:</b> I will. Have a good rest of your day, and good luck on Monday! Have to go now, bye bye!");
		// Instead of restoring input, finishing this call loads the End scene.
		mb.onFinish = delegate {
			UnityEngine.SceneManagement.SceneManager.LoadScene("End");
		};
	}

}
