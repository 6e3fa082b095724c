/*
 * Toggles a quit confirmation box when the door is activated, freeing the cursor and blocking
 * player input while it is open.
 */
using UnityEngine;

public class DoorInteraction : MonoBehaviour {

    public GameObject quitYesNoBox;
    public UnityStandardAssets.Characters.FirstPerson.FirstPersonController fpController;

    /// <summary>
    /// The box's own active state decides whether activation opens or closes it.
    /// </summary>
    void Activate()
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

    public void Show()
    {
        if (fpController != null)
        {
            fpController.setLockCursor(false);
        }

        // Blocking input stops FirstPersonController from moving or turning while the box is up.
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
