/*
 * Holds the story progress as static flags read and written by the interaction scripts, plus a
 * helper that inserts dashes into digit strings. Start puts every flag back to false and
 * storyStage back to 0.
 */
using UnityEngine;

public class GlobalVars : MonoBehaviour
{
    public static bool hasLearnedName = false;

    public static bool hasLearnedTamikaNumber = false;
    public static bool hasCalledTamika = false;
    public static bool hasLearnedDarronNumber = false;
    public static bool hasCalledDarron = false;
    public static bool hasLearnedElwandaNumber = false;
    public static bool hasCalledElwanda = false;
    public static bool hasLearnedWaylonNumber = false;
    public static bool hasCalledWaylon = false;

    public static bool hasLearnedOfBox = false;
    public static bool hasFoundPhone = false;
    public static bool hasFoundCharger = false;

    public static bool hasLearnedUnlockA = false;
    public static bool hasLearnedUnlockB = false;
    public static bool knowsUnlockHint = false;
    public static bool canSearchForAvogadro = false;

    public static bool phoneCharged = false;

    public static int storyStage = 0;

    public static void Start()
    {
        hasLearnedName = false;
        hasLearnedTamikaNumber = false;
        hasCalledTamika = false;
        hasLearnedDarronNumber = false;
        hasCalledDarron = false;
        hasLearnedElwandaNumber = false;
        hasCalledElwanda = false;
        hasLearnedWaylonNumber = false;
        hasCalledWaylon = false;
        hasLearnedOfBox = false;
        hasFoundPhone = false;
        hasFoundCharger = false;
        hasLearnedUnlockA = false;
        hasLearnedUnlockB = false;
        knowsUnlockHint = false;
        canSearchForAvogadro = false;
        phoneCharged = false;
        storyStage = 0;
    }

    /// <summary>
    /// Lengths up to 3 come back unchanged; length 11 gets three separators; other lengths over 7
    /// get two; lengths 4 to 7 get one after the third character.
    /// </summary>
    public static string ParseNumber(string n)
    {
        if (n.Length <= 3)
        {
            return n;
        }
        string retStr = n;

        if (n.Length == 11)
        {
            retStr = retStr.Insert(1, "-");
            // For 12345678901 the steps give 1-2345678901, then 1-234- 5678901, then 1-234-
            // 567-8901.
            retStr = retStr.Insert(5, "- ");
            retStr = retStr.Insert(10, "-");
            return retStr;
        }
        else if(n.Length > 7)
        {
            // For 1234567890: 123- 4567890, then 123- 456-7890; each later index counts the
            // characters already inserted.
            retStr = retStr.Insert(3, "- ");
            retStr = retStr.Insert(8, "-");
            return retStr;
        }
        else
        {
            // For 1234567 this gives 123-4567.
            retStr = retStr.Insert(3, "-");
            return retStr;
        }
    }
}
