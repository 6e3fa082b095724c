/*
 * Replaces any queued messages with one line about the dresser.
 */
using UnityEngine;

public class DresserInteraction : MonoBehaviour {

	public void Activate () {
        MessageBox.NewMessage("What a big dresser!");
	}
}
