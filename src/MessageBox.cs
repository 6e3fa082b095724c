/*
 * Shows queued lines one at a time in a text panel, each for messageDuration seconds or until
 * Select is released. Scripts call the static NewMessage to start a fresh queue and AddMessage to
 * extend it; both return the single instance so they can set onFinish, which runs after the last
 * line is dismissed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
    public Text textTarget;
    private static List<string> messages;
    private float timer = 0f;
    public float messageDuration = 5f;
    /// <summary>
    /// Set by NewMessage so the next Update hides the panel and restarts timing for the new first
    /// line.
    /// </summary>
    private static bool interrupt = false;

    public System.Action onFinish;
    private static MessageBox _messageBox;

	// Use this for initialization
	void Awake ()
    {
        messages = new List<string>();
        _messageBox = this;
    }

	// Update is called once per frame
	void Update ()
    {
		if (interrupt)
        {
            timer = 0f;
            textTarget.transform.parent.parent.gameObject.SetActive(false);
            interrupt = false;
        }
        if (messages.Count > 0)
        {
            // A timer above zero means messages[0] is on screen; at exactly zero the next line is
            // waiting to be shown.
            if (timer > 0)
            {
                timer -= Time.deltaTime;
                if (Input.GetButtonUp("Select") || timer <= 0)
                {
                    timer = 0f;
                    messages.RemoveAt(0);
                    if (messages.Count == 0)
                    {
                        textTarget.transform.parent.parent.gameObject.SetActive(false);
                        // Player control comes back only after the last line. It is blocked while
                        // any line is visible.
                        InputHandler.acceptingInput = true;

                        if (onFinish != null)
                        {
                            onFinish();
                            // Clearing it makes each assigned callback run only once.
                            onFinish = null;
                            return;
                        }
                    }
                }
            }
            else if (timer == 0)
            {
                InputHandler.acceptingInput = false;
                textTarget.text = messages[0];
                timer = messageDuration;
                textTarget.transform.parent.parent.gameObject.SetActive(true);
            }
        }
	}

    public static MessageBox AddMessage(string message)
    {
        messages.Add(message);
        return _messageBox;
    }

    public static MessageBox NewMessage(string message)
    {
        messages.Clear();
        interrupt = true;

        messages.Add(message);
        return _messageBox;
    }
}
