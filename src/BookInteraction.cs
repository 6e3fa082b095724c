/*
 * Shows the notebook's description, long the first time and short afterwards, and unlocks the
 * chemistry book search.
 */
using UnityEngine;

public class BookInteraction : MonoBehaviour {
    private bool alreadyChecked = false;
    public string[] pages;

    public void Activate ()
    {
        if (!alreadyChecked)
        {
            alreadyChecked = true;
            MessageBox.NewMessage("What's this book here?");
            MessageBox.AddMessage("'Emily' is written across the front.");
            MessageBox.AddMessage("Nearly all the pages are blank. Looks like some school notes?");
            MessageBox.AddMessage("What's left looks like some drawings of atoms.");
            MessageBox.AddMessage("Oh, there's a note here: Tamika's # = Avogadro's Number.");
        }
        else
        {
            MessageBox.NewMessage("It's some of Emily's school notes. Probably chemistry.");
            MessageBox.AddMessage("There's a note: Tamika's # = Avogadro's Number.");
        }
        // Both flags are set on every activation, first or not; ChemistryBook reads
        // canSearchForAvogadro to decide whether to add its extra lines.
        GlobalVars.canSearchForAvogadro = true;
        GlobalVars.hasLearnedTamikaNumber = true;
    }
}
