/*
 * Plays a Conversation as a growing list of text lines, each added as a new instance of a line
 * prefab. Any script hands one to the static StartConversation; Update shows the first line at
 * once and each later line when Select is released, then drops the conversation once
 * GetNextMessage reports the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Conversation
{
    public int messageIndex;
    List<string> messages;
    Action onFinish;

    public Conversation()
    {
        messages = new List<string>();
    }

    public void AddMessage(string msg)
    {
        messages.Add(msg);
        Debug.Log(messages.Count);
    }

    public string GetNextMessage()
    {
        Debug.Log(messages.Count);
        Debug.Log(messageIndex);
        if (messageIndex >= messages.Count)
        {
            if (onFinish != null)
            {
                onFinish();
            }
            return string.Empty;
        }

        messageIndex += 1;
        return messages[messageIndex - 1];
    }

    public void setOnFinish(Action func)
    {
        onFinish = func;
    }
}
public class DialogueManager : MonoBehaviour {

    public GameObject dialogueRoot;
    public ScrollRect scrollDialogue;
    public GameObject lineRoot;
    public GameObject linePrefab;
    public UnityStandardAssets.Characters.FirstPerson.FirstPersonController fpController;

    /// <summary>
    /// Static, so any script can start a conversation. It is cleared when it ends.
    /// </summary>
    static Conversation curConv;
    
    /// <summary>
    /// Replaces any running conversation without calling its onFinish.
    /// </summary>
    public static void StartConversation(Conversation conv)
    {
        curConv = conv;
    }

    // Update is called once per frame
    void Update()
    {
        if (curConv == null)
        {
            return;
        }

        // messageIndex 0 means nothing has been shown yet, so the first line appears without
        // waiting for input.
        if (curConv.messageIndex == 0 || Input.GetButtonUp("Select"))
        {
            dialogueRoot.SetActive(true);
            string nextMessage= curConv.GetNextMessage();
            
            // An empty string marks the end, so the cursor is locked again for first-person
            // control and the finished conversation is dropped.
            if (nextMessage == string.Empty)
            {
                curConv = null;
                if (fpController != null)
                {
                    fpController.setLockCursor(true);
                }
            }
            else
            {
                Vector3 pos = lineRoot.transform.position;
                GameObject line = Instantiate(linePrefab);
                line.transform.SetParent(lineRoot.transform);
                lineRoot.transform.position = pos;

                line.GetComponentInChildren<Text>().text = nextMessage;
            }
        }
    }
}
