/*
 * Queues three lines about a torn scrap of paper with a four-digit number, replacing any queued
 * messages.
 */
using UnityEngine;

public class PaperInteraction : MonoBehaviour {

    private bool alreadyChecked = false;

    public void Activate ()
    {
        if (!alreadyChecked)
        {
            MessageBox.NewMessage("There's a scrap of paper here with a number on it.");
            MessageBox.AddMessage("Four digits: 1433.");
            MessageBox.AddMessage("Looks like there was more written, but it's been torn.");
        }
	}
}
