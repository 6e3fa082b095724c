/*
 * Opens or closes the quit confirmation box each time Cancel is released, with the same cursor and
 * input handling as DoorInteraction.
 */
using UnityEngine;

public class EscapeToQuit : MonoBehaviour
{
    public GameObject quitYesNoBox;
    public UnityStandardAssets.Characters.FirstPerson.FirstPersonController fpController;

    // Update is called once per frame
    void Update ()
    {
		// This check is not gated by InputHandler.acceptingInput, so Cancel still closes the box
		// after Show has blocked input.
		if (Input.GetButtonUp("Cancel"))
        {
            if (!quitYesNoBox.activeSelf)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }
	}

    public void Show()
    {
        if (fpController != null)
        {
            fpController.setLockCursor(false);
        }

        InputHandler.acceptingInput = false;
        quitYesNoBox.SetActive(true);
    }

    public void Hide()
    {
        if (fpController != null)
        {
            fpController.setLockCursor(true);
        }

        InputHandler.acceptingInput = true;
        quitYesNoBox.SetActive(false);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
