/*
 * Names the book, and once the notebook has set canSearchForAvogadro, appends the Avogadro
 * passage, with two lead-in lines only the first time.
 */
using UnityEngine;

public class ChemistryBook : MonoBehaviour {

    private bool alreadyChecked = false;

    public string bookName;
    public string bookAuthor;
    public string[] pages;

	public void Activate()
    {
        MessageBox.NewMessage("This is a book called " + bookName + " by " + bookAuthor + ".");
        // Before that flag is set the book shows only its title line, so the passage depends on
        // the notebook being read first.
        if (GlobalVars.canSearchForAvogadro)
        {
            if (!alreadyChecked)
            {
                alreadyChecked = true;
                MessageBox.AddMessage("Hey, it mentions Avogadro on the cover!");
                MessageBox.AddMessage("There's a lot of index entries for Avogadro's Number, apparently.");
                MessageBox.AddMessage("Here it is. Avogadro's Number is 6.022140857 times ten to the 23th. " +
                                      "That's a big number.");
            }
            else
            {
                MessageBox.AddMessage("Here it is. Avogadro's Number is 6.022140857 times ten to the 23th. " +
                                      "That's a big number.");
            }
        }
        
    }
}
