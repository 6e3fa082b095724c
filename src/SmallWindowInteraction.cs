/*
 * Replaces any queued messages with one line about the small window.
 */
using UnityEngine;

public class SmallWindowInteraction : MonoBehaviour {

	public void Activate () {
        MessageBox.NewMessage("This window looks over the neighboring apartment.");
	}
}
