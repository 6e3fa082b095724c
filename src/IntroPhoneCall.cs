/*
 * Plays the opening phone call: it shows the phone, rings once, queues the whole dialogue on
 * MessageBox, and loads the next scene after the last line. Because the scene change sits in
 * onFinish, it waits until MessageBox has removed the final queued line, either by Select or by
 * its timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroPhoneCall : MonoBehaviour {
    public string sceneToLoad;
    public GameObject phoneRoot;
    public AudioSource audioSource;
    public AudioClip ringClip;

	public void CallAboutApartment ()
    {
        phoneRoot.SetActive(true);
        // PlayOneShot scales the ring clip's volume to a tenth and does not replace the source's
        // assigned clip.
        audioSource.PlayOneShot(ringClip, 0.1f);
        // NewMessage discards anything still queued, so this call starts the dialogue from a clean
        // list.
        MessageBox message = MessageBox.NewMessage("<b>Woman:</b> Hello?");
        MessageBox.AddMessage("<b>You:</b> Hi, I'm calling about the room for rent. Is this Hannah?");
        MessageBox.AddMessage("<b>Hannah:</b> Yes it is. Thank goodness! No one else has called.");
        MessageBox.AddMessage("<b>You:</b> So it's still available then?");
        MessageBox.AddMessage("<b>Hannah:</b> Yeah. It's just a little room in Becubah. It's nice and quiet here. Do you have a job?");
        MessageBox.AddMessage("<b>You:</b> I was just offered a job at Conrad there in Pecos. I'm actually a bit desperate to find a place. I'm starting next week, and I'm living in a hotel right now.");
        MessageBox.AddMessage("<b>Hannah:</b> Conrad, huh? That's pretty nice. Did you move here from far away?");
        MessageBox.AddMessage("<b>You:</b> From Texas. I don't have much with me. Just enough to get me through a week.");
        MessageBox.AddMessage("<b>Hannah:</b> Texas is a bit far, yeah. Wow. Excited to see the beach?");
        MessageBox.AddMessage("<b>You:</b> Maybe after I've settled.");
        MessageBox.AddMessage("<b>Hannah:</b> Of course. So no pets, yeah? I've got Delilah, but that's all they let me have.");
        MessageBox.AddMessage("<b>You:</b> None for me. Is Delilah a cat?");
        MessageBox.AddMessage("<b>Hannah:</b> Yeah, I hope you don't mind taking care of her when I'm away. Which is a lot. Like in a few days.");
        MessageBox.AddMessage("<b>You:</b> No, I love cats.");
        MessageBox.AddMessage("<b>Hannah:</b> Great, let's hope she likes you then. Let's meet and see how it goes. " +
                              "How about you come over to....");
        // Each dot line is its own message, so the trailing dots appear one step at a time.
        MessageBox.AddMessage(".");
        MessageBox.AddMessage("..");
        MessageBox.AddMessage("...");
        MessageBox.AddMessage("And soon you found yourself with a new home.");
        message.onFinish = () => 
            {
                // sceneToLoad must name a scene in the build settings for LoadScene to find it.
                SceneManager.LoadScene(sceneToLoad);
            };
	}
}
