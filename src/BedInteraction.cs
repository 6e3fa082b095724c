/*
 * Describes the bed, and once the player has learned of the box, reveals it a single time and
 * grants the charger.
 */
using UnityEngine;

public class BedInteraction : MonoBehaviour {

    private bool alreadyChecked = false;

	public void Activate () {
        if (!GlobalVars.hasLearnedOfBox)
        {
            MessageBox.NewMessage("The bed is a bit small, but it works.");
        }
        else
        {
            // alreadyChecked belongs to this component instance and is not reset by
            // GlobalVars.Start, so the reveal plays once per loaded object.
            if (!alreadyChecked)
            {
                MessageBox.NewMessage(
                    "Thinking about what Darron said, you check the carpet in the corner under the bed.");
                MessageBox.AddMessage("It peels away to reveal a metal box. The padlock Darron mentioned is missing.");
                MessageBox.AddMessage("So is most of what was in the box. Only a phone charger remains.");
                // The extra line depends on discovery order: it appears only if the phone was
                // found before the bed was checked.
                if (GlobalVars.hasFoundPhone)
                {
                    MessageBox.AddMessage("It probably fits that phone you found. Looks proprietary.");
                }
                GlobalVars.hasFoundCharger = true;
                alreadyChecked = true;
            }
            else
            {
                MessageBox.NewMessage(
                    "The bed is a bit small, but it works. You make a point to move it later, so it's not perched over a hole in the floor.");
            }
        }
    }
}
