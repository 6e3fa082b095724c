/*
 * Replaces any queued messages with one line describing the window.
 */
using UnityEngine;

public class BigWindowInteraction : MonoBehaviour {

	public void Activate () {
        MessageBox.NewMessage("This window overlooks a tree in the quad.");
	}
}
