using UnityEngine;

/// <summary>
/// Sends Activate to the object that the main camera looks at when Select goes down. Other scripts
/// set acceptingInput to false while they hold the player, which also freezes FirstPersonController.
/// </summary>
public class InputHandler : MonoBehaviour {

    public static bool acceptingInput = true;
    public float reach = 3f;

	// Update is called once per frame
	void Update () {
        if (!acceptingInput || !Input.GetButtonDown("Select"))
        {
            return;
        }

        Transform view = Camera.main.transform;
        RaycastHit hit;
        if (Physics.Raycast(view.position, view.forward, out hit, reach))
        {
            // SendMessage reaches a private Activate too, such as DoorInteraction's.
            hit.collider.gameObject.SendMessage("Activate");
        }
	}
}
