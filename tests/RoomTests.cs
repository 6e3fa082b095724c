/*
 * Checks play in the room: how message lines time out or advance on Select, walking and looking,
 * what each object says, the quit box, the scrolling dialogue and the window materials. Play's
 * commands are used throughout: "look X" aims the camera at an object, Select activates what it
 * sees, and "wait" advances time in seconds. Most tests call ToRoom first; the arrival test plays
 * the talk itself to see where the Room scene loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests : Play
{
    [Fact]
    public void TheArrivalTalkHoldsThePlayerUntilItEnds()
    {
        Do("Select", "click PhoneCall CallAboutApartment");
        string shown = "";
        // Select is pressed until the Room scene loads. The talk goes on past that point, and
        // input stays blocked until its last line.
        while (!shown.Contains("[scene] Room"))
        {
            shown += Do("Select");
        }
        Assert.Contains("Hannah: And last but not least, your room.", shown);
        Assert.False(InputHandler.acceptingInput);
        Assert.Contains("You have a room. Maybe this move won't be so bad after all.", Through());
        Assert.True(InputHandler.acceptingInput);
    }

    [Fact]
    public void ALineStaysItsTimeOrUntilSelect_TheLastGivesInputBackAndRunsOnFinishOnce()
    {
        ToRoom();
        Assert.Contains("There's a scrap of paper here with a number on it.", Activate("Paper"));
        // A line stays about five seconds: nothing changes after 4.9 s, and the next line shows
        // after 0.2 s more.
        Assert.Equal("", Do("wait 4.9"));
        Assert.Contains("Four digits: 1433.", Do("wait 0.2"));
        Assert.False(InputHandler.acceptingInput);
        Assert.Contains("it's been torn", Do("Select"));
        Assert.Contains("[hide] MessageBox", Do("Select"));
        Assert.True(InputHandler.acceptingInput);

        Assert.Contains("Someone else's phone?", Activate("EmilyPhone"));
        Assert.Contains("It's no use, the phone's out of battery.", Do("Select"));
        Assert.Contains("[hide] MessageBox", Do("Select"));
        // After the last line, a further wait prints nothing, so the finishing step does not run a
        // second time.
        Assert.Equal("", Do("wait 6"));
    }

    [Fact]
    public void ANewMessageDropsTheQueuedConversation()
    {
        ToRoom();
        Activate("Paper");
        // Activating the dresser while the paper's later lines are still queued replaces them, so
        // the four digits never show.
        Named("Dresser").SendMessage("Activate");
        string shown = Through();
        Assert.Contains("What a big dresser!", shown);
        Assert.DoesNotContain("Four digits", shown);
    }

    [Fact]
    public void TheAxesWalkAndTurnThePlayer_RunningIsFaster_BlockedInputFreezes()
    {
        ToRoom();
        Transform player = Named("Player").transform;
        // Each walk holds the axes for one second. The first ends near z 5, and the running walk
        // back moves about 10 to near -5, twice the first distance.
        Do("walk 0 1 1");
        Assert.InRange(player.position.z, 4.9f, 5.1f);
        Do("walk 0 -1 1 run");
        Assert.InRange(player.position.z, -5.1f, -4.9f);

        Transform view = Named("Camera").transform;
        Do("look Door");
        Vector3 toDoor = (Named("Door").transform.position - view.position).normalized;
        // A dot product above 0.999 means the camera faces the door to within about 2.6 degrees.
        Assert.True(Vector3.Dot(view.forward, toDoor) > 0.999f);

        // Cancel opens the quit box and blocks input, so the walk and the look after it change
        // neither position nor view.
        Do("Cancel");
        Vector3 at = player.position;
        Do("walk 1 0 1", "look Bed");
        Assert.Equal(at, player.position);
        Assert.True(Vector3.Dot(view.forward, toDoor) > 0.999f);
    }

    [Fact]
    public void SelectActivatesWhatTheCameraSees_OnlyWhileInputIsAccepted()
    {
        ToRoom();
        Assert.Contains("The bed is a bit small, but it works.", Activate("Bed"));
        // A four-second wait keeps a single line up. Select then hides the box without showing
        // another.
        Assert.Equal("", Do("wait 4"));
        string dropped = Do("Select");
        Assert.Contains("[hide] MessageBox", dropped);
        Assert.DoesNotContain("[show]", dropped);

        // Select on the bed shows nothing while your phone is open. It also shows nothing while
        // the quit box is open after the phone is closed.
        Activate("YourPhone");
        Assert.Equal("", Activate("Bed"));
        Do("click Phone CloseButton", "Cancel");
        Assert.Equal("", Activate("Bed"));
    }

    [Fact]
    public void EachThingOfOneLineSaysIt()
    {
        ToRoom();
        foreach ((string name, string line) in new[] {
            ("BigWindow", "This window overlooks a tree in the quad."),
            ("SmallWindow", "This window looks over the neighboring apartment."),
            ("ShelfBook", "This is a book called A Book by Kellie Starbath."),
            ("Dresser", "What a big dresser!"),
            ("ShortShelf", "A nice little shelf."),
            ("TallShelf", "A bookshelf. It's actually two small shelves stacked on top of each other.") })
        {
            Assert.Contains(line, Activate(name));
            // Select dismisses the one line before the next object is looked at.
            Do("Select");
        }
    }

    [Fact]
    public void TheBedHidesTheBoxOnceItIsKnown()
    {
        ToRoom();
        // The first search under the bed finds the box and sets hasFoundCharger. A second look
        // gives a different line.
        GlobalVars.hasLearnedOfBox = GlobalVars.hasFoundPhone = true;
        string found = Activate("Bed") + Through();
        Assert.Contains("It peels away to reveal a metal box.", found);
        Assert.Contains("It probably fits that phone you found.", found);
        Assert.True(GlobalVars.hasFoundCharger);
        Assert.Contains("so it's not perched over a hole in the floor.", Activate("Bed"));
    }

    [Fact]
    public void EmilysBookTellsAllOnlyOnce()
    {
        ToRoom();
        Assert.Contains("'Emily' is written across the front.", Activate("EmilyBook") + Through());
        Assert.True(GlobalVars.canSearchForAvogadro && GlobalVars.hasLearnedTamikaNumber);
        string again = Activate("EmilyBook") + Through();
        Assert.Contains("It's some of Emily's school notes. Probably chemistry.", again);
        Assert.DoesNotContain("written across", again);
    }

    [Fact]
    public void TheChemistryBookGivesAvogadrosNumberOnceItIsSought()
    {
        ToRoom();
        string plain = Activate("ChemistryBook") + Through();
        Assert.Contains("This is a book called (a chemistry book) by (its author).", plain);
        Assert.DoesNotContain("Avogadro", plain);
        // The first look after the flag is set finds the cover mention, and later looks give the
        // number itself.
        GlobalVars.canSearchForAvogadro = true;
        Assert.Contains("Hey, it mentions Avogadro on the cover!", Activate("ChemistryBook") + Through());
        string later = Activate("ChemistryBook") + Through();
        Assert.DoesNotContain("on the cover", later);
        Assert.Contains("Avogadro's Number is 6.022140857", later);
    }

    [Fact]
    public void CancelTogglesTheQuitBox_QuitGameQuits()
    {
        ToRoom();
        string open = Do("Cancel");
        Assert.Contains("[cursor] free", open);
        Assert.Contains("[show] QuitBox", open);
        Assert.False(InputHandler.acceptingInput);
        string close = Do("Cancel");
        Assert.Contains("[cursor] locked", close);
        Assert.Contains("[hide] QuitBox", close);
        Assert.True(InputHandler.acceptingInput);
        Assert.Contains("[quit]", Do("Cancel", "click EscapeToQuit QuitGame"));
    }

    [Fact]
    public void TheDoorOpensTheQuitBox()
    {
        ToRoom();
        string open = Activate("Door");
        Assert.Contains("[show] QuitBox", open);
        Assert.Contains("[cursor] free", open);
        Assert.Contains("[hide] QuitBox", Do("click Door Hide"));
        Assert.True(InputHandler.acceptingInput);
        Assert.Contains("[quit]", Do("click Door QuitGame"));
    }

    [Fact]
    public void TheScrollingDialogueAddsALinePerSelectThenLocksTheCursorOnce()
    {
        ToRoom();
        Activate("YourPhone");
        // The vertical bar in a say command separates lines. The first shows at once, each Select
        // adds one, and the Select after the last locks the cursor. After Cancel, a further Select
        // does not lock it again.
        string first = Do("say One | Two");
        Assert.Contains("[show] DialoguePanel", first);
        Assert.Contains("] One", first);
        Assert.Contains("] Two", Do("Select"));
        Assert.Contains("[cursor] locked", Do("Select"));
        Do("Cancel");
        Assert.DoesNotContain("[cursor] locked", Do("Select"));
    }

    [Fact]
    public void TheWindowsMaterialsTakeTheQueuesByIndex()
    {
        ToRoom();
        Material[] materials = Named("BigWindow").GetComponent<Renderer>().materials;
        // The render queues are compared in material index order.
        Assert.Equal(new[] { 3000, 3100, 2000 }, materials.Select(m => m.renderQueue));
    }
}
