/*
 * Activation sets PhoneManager.showYourPhone to show the player's own phone.
 */
using UnityEngine;

public class PhoneInteraction : MonoBehaviour {

    public void Activate()
    {
        PhoneManager.showYourPhone = true;
    }
}
