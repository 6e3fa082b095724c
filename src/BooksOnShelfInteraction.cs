/*
 * Replaces any queued messages with a line naming the book and author set on this component.
 */
using UnityEngine;

public class BooksOnShelfInteraction : MonoBehaviour
{
    public string[] pages;
    public string bookName = "A Book";
    public string bookAuthor = "Kellie Starbath";

    public void Activate()
    {
        MessageBox.NewMessage("This is a book called " + bookName + " by " + bookAuthor + ".");
    }
}
