/*
 * Provides an Activate method that does nothing when called.
 */
using UnityEngine;

public class BasicInteraction : MonoBehaviour {

	public void Activate () {
		
	}
}
