/*
 * Queues the move-in conversation through MessageBox as soon as the scene starts.
 */
using UnityEngine;

public class DialogueOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // This relies on MessageBox.Awake having created the shared message list, which Unity runs
        // before Start for objects in the same loaded scene.
        MessageBox messageBox = MessageBox.NewMessage("<b>Hannah:</b> And last but not least, your room. Furnished, even.");
        MessageBox.AddMessage("<b>You:</b> It looks great.");
        MessageBox.AddMessage("<b>Hannah:</b> Sorry I have to leave you here so quickly, but I've got a flight in a couple hours.");
        MessageBox.AddMessage("<b>You:</b> No problem. Have a good time at your conference!");
        MessageBox.AddMessage("<b>Hannah:</b> Oh, by the way. The last girl left really quickly. " +
            "If you find anything of hers, you can probably toss it in a box.");
        MessageBox.AddMessage("<b>You:</b> What happened?");
        MessageBox.AddMessage("<b>Hannah:</b> No clue. But I have to get going. Enjoy your room. Good luck on Monday!");
        MessageBox.AddMessage("<b>You:</b> Thanks!");
        MessageBox.AddMessage("You have a room. Maybe this move won't be so bad after all.");
        // Clearing onFinish means no callback left on the shared MessageBox runs when these lines
        // end.
        messageBox.onFinish = null;
    }
}
