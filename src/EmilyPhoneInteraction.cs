/*
 * Reveals another person's phone, setting hasFoundPhone on first use.
 */
using UnityEngine;

public class EmilyPhoneInteraction : MonoBehaviour {

    private bool alreadyChecked = false;

	public void Activate ()
    {
        if (!alreadyChecked)
        {
            MessageBox messageBox = MessageBox.NewMessage("Someone else's phone?");
            GlobalVars.hasFoundPhone = true;
            alreadyChecked = true;
            // The first time, showEmilyPhone waits in onFinish until the message is done; later
            // uses set it at once.
            messageBox.onFinish = () =>
                {
                    PhoneManager.showEmilyPhone = true;
                };
        }
        else
        {
            PhoneManager.showEmilyPhone = true;
        }
	}
}
