/*
 * Checks the player's phone and Emily's phone: dialing, how the number is shown, which calls get
 * an answer, and the story flags that calls set or need. The constructor plays from the title into
 * the room, so each test starts there with input accepted. Where a test skips the steps that would
 * set a flag, it sets the GlobalVars flag directly. Results are read from the text, sound and
 * show/hide lines printed to the screen.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using Xunit;

public class PhoneTests : Play
{
    public PhoneTests()
    {
        ToRoom();
    }

    private static string Number => Named("Number").GetComponent<Text>().text;

    [Fact]
    public void DigitsShowUpToEleven_ClearEmpties_CloseGivesTheRoomBack()
    {
        string open = Activate("YourPhone");
        Assert.Contains("[show] YourScreen", open);
        Assert.Contains("[cursor] free", open);
        // Eleven presses of 1 fill the number. The twelfth press on the next line gives the error
        // sound, and the display keeps eleven digits grouped 1-3-3-4.
        Assert.Contains("[sound] digit", Do(Enumerable.Repeat("click Phone DigitPressed 1", 11).ToArray()));
        Assert.Contains("[sound] error", Do("click Phone DigitPressed 9"));
        Assert.Equal("1-111- 111-1111", Number);
        Do("click Phone ClearNumber");
        Assert.Equal("", Number);
        string close = Do("click Phone CloseButton");
        Assert.Contains("[hide] PhoneRoot", close);
        Assert.Contains("[cursor] locked", close);
        Assert.True(InputHandler.acceptingInput);
    }

    [Fact]
    public void NumbersAreGroupedByLength()
    {
        // The grouping follows the digit count. Three digits stay as they are and seven split 3-4.
        // Eight split 3-3-2 with a space after the first hyphen, and eleven split 1-3-3-4, so
        // 16022140857 becomes 1-602- 214-0857.
        Assert.Equal("911", GlobalVars.ParseNumber("911"));
        Assert.Equal("831-1433", GlobalVars.ParseNumber("8311433"));
        Assert.Equal("123- 456-78", GlobalVars.ParseNumber("12345678"));
        Assert.Equal("1-602- 214-0857", GlobalVars.ParseNumber("16022140857"));
    }

    [Fact]
    public void RefusedEmptyWrongAndUnansweredNumbersSaySo_AndTheNextStartsEmpty()
    {
        Activate("YourPhone");
        Assert.Contains("On second thought, maybe not.", Dial("911") + Through());
        Assert.Contains("I should put a number in first.", Dial("") + Through());
        Assert.Contains("That number won't get me anywhere.", Dial("12345678") + Through());
        string none = Dial("5550123") + Through();
        Assert.Contains("Huh, no answer.", none);
        // An unanswered number rings twice before the message. The display is empty afterwards,
        // and input stays off while the phone is open.
        Assert.Equal(2, Regex.Matches(none, @"\[sound\] ring").Count);
        Assert.Equal("", Number);
        Assert.False(InputHandler.acceptingInput);
    }

    [Fact]
    public void NumbersNotYetLearnedGoUnanswered()
    {
        // Known contacts whose number is not yet learned answer with a different line from unknown
        // numbers, and calling them sets no flag.
        Assert.Contains("Hmm, no answer.", Dial("8311433") + Through());
        Assert.Contains("Hmm, no answer.", Dial("16022140857") + Through());
        Assert.False(GlobalVars.hasLearnedDarronNumber || GlobalVars.hasLearnedOfBox);
    }

    [Fact]
    public void TamikaTalksOnceHerNumberIsKnown_AndGivesTheBirthdayForTheHint()
    {
        Activate("EmilyBook");
        Through();
        Activate("YourPhone");
        // Dialed without the leading 1, the number is still printed in its eleven-digit form.
        string first = Dial("6022140857") + Through();
        Assert.Contains("[Number] 1-602- 214-0857", first);
        Assert.Contains("Tamika: Yeah this is Tamika, who are you?", first);
        Assert.Contains("You really should ask Darron.", Dial("16022140857") + Through());
        GlobalVars.knowsUnlockHint = true;
        Assert.Contains("Tamika: June 5th.", Dial("16022140857") + Through());
        Assert.True(GlobalVars.hasLearnedUnlockA);
    }

    [Fact]
    public void DarronTellsOfTheBoxOnceHisNumberIsKnown_AndGivesTheYearForTheHint()
    {
        // The first call tells of the box and sets hasLearnedOfBox.
        GlobalVars.hasLearnedDarronNumber = GlobalVars.hasFoundPhone = true;
        string first = Dial("8311433") + Through();
        Assert.Contains("Darron: She's got a padlocked metal box somewhere.", first);
        Assert.Contains("You: Her phone's here, but it's dead.", first);
        Assert.True(GlobalVars.hasLearnedOfBox);
        Assert.Contains("Where did you say I should look again?", Dial("8311433") + Through());
        GlobalVars.knowsUnlockHint = true;
        Assert.Contains("That's 1963, isn't it?", Dial("8311433") + Through());
        Assert.True(GlobalVars.hasLearnedUnlockB);
    }

    [Fact]
    public void EmilysPhoneIsFlatThenLockedThenOpensAfterBothHints_HerCallEndsTheGame()
    {
        Assert.Contains("It's no use, the phone's out of battery.", Activate("EmilyPhone") + Through());
        GlobalVars.hasFoundCharger = true;
        // Once the charger is found, the phone turns on and knowsUnlockHint is set. The first-look
        // line is not shown again.
        string on = Activate("EmilyPhone") + Through();
        Assert.Contains("you manage to get the phone turned on.", on);
        Assert.DoesNotContain("Someone else's phone?", on);
        Assert.True(GlobalVars.knowsUnlockHint);
        string locked = Activate("EmilyPhone") + Through();
        Assert.Contains("It's got a passcode unlock. The hint says 'mom's birthday'.", locked);
        Assert.DoesNotContain("turned on", locked);
        // With both unlock flags set, the code is entered and Emily's screen shows. Her call then
        // loads the End scene.
        GlobalVars.hasLearnedUnlockA = GlobalVars.hasLearnedUnlockB = true;
        string open = Activate("EmilyPhone") + Through();
        Assert.Contains("Alright, 5-6-53...", open);
        Assert.Contains("[show] EmilyScreen", open);
        string call = Do("click Phone EmilyConversation") + Through();
        Assert.Contains("Emily: I'm in Khartoum.", call);
        Assert.Contains("[scene] End", call);
    }
}
