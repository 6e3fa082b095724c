/*
 * Replaces any queued messages with one line about the shelf.
 */
using UnityEngine;

public class ShortShelfInteraction : MonoBehaviour {

	public void Activate () {
        MessageBox.NewMessage("A nice little shelf.");
	}
}
