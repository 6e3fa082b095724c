/*
 * Replaces any queued messages with a line describing the stacked bookshelf.
 */
using UnityEngine;

public class TallShelfInteraction : MonoBehaviour {

	public void Activate () {
        MessageBox.NewMessage("A bookshelf. It's actually two small shelves stacked on top of " +
                              "each other.");
	}
}
