/*
 * Checks the scenes around the room: the title, the newspaper, the call about the room, the end
 * credits, and what lasts or is reset between scenes. Timed changes are bracketed by two waits.
 * NewProcess restarts the engine and the static state within a test, so each case starts again at
 * the title.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : Play
{
    [Fact]
    public void TheTitleOpensTheNewspaperOnAKeyOrInTime_CancelQuits()
    {
        Assert.Contains("[scene] Newspaper", Do("Select"));
        NewProcess();
        // The title moves on by itself between 295 and 305 seconds.
        Assert.DoesNotContain("[scene]", Do("wait 295"));
        Assert.Contains("[scene] Newspaper", Do("wait 10"));
        NewProcess();
        Assert.Contains("[quit]", Do("Cancel"));
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void OneMusicControllerLastsAcrossScenes()
    {
        // A short wait lets the music controller start. After the newspaper and a fresh load of
        // Start, exactly one controller remains, and it is the first instance.
        Do("wait 0.1");
        MusicController first = MusicController._musicController;
        Do("Select");
        SceneManager.LoadScene("Start");
        Do("wait 0.1");
        Assert.Same(first, Engine.Objects.Select(o => o.GetComponent<MusicController>()).Single(m => m != null));
    }

    [Fact]
    public void TheNewspaperHighlightsAndOpensArticles()
    {
        Do("Select");
        Assert.Contains("[image on] Article1", Do("click Newspaper highlightArticle Article1"));
        Assert.Contains("[image off] Article1", Do("click Newspaper unHighlightArticle Article1"));
        string open = Do("click Newspaper SelectArticle Article2");
        Assert.Contains("[show] ArticlePanel", open);
        Assert.Contains("[ArticlePanelTitle] (classified ad) Room for rent", open);
        Assert.Contains("[hide] ArticlePanel", Do("click Newspaper CloseArticle"));
        // Closing an article clears its title and body text.
        Assert.Equal("", Named("ArticlePanelTitle").GetComponent<Text>().text + Named("ArticlePanelBody").GetComponent<Text>().text);
        Assert.Contains("[MainArticlePanelBody] (front page story)", Do("click Newspaper selectMainArticle Main"));
        // A title has no Image to light, and no title above it to open.
        Assert.Equal("", Do("click Newspaper highlightArticle Article1Title", "click Newspaper SelectArticle Article1Title"));
    }

    [Fact]
    public void TheCallPlaysLineByLineThenLoadsTheRoom()
    {
        Do("Select");
        string ring = Do("click PhoneCall CallAboutApartment");
        Assert.Contains("[sound] ring", ring);
        Assert.Contains("[show] PhoneImage", ring);
        // The first line shows with the ring, and each Select shows the next.
        Assert.Contains("[MessageText] Woman: Hello?", ring);
        Assert.Contains("[MessageText] You: Hi, I'm calling about the room for rent.", Do("Select"));
        string rest = Through();
        // The closing narration prints before the Room scene loads.
        Assert.True(rest.IndexOf("And soon you found yourself with a new home.") < rest.IndexOf("[scene] Room"));
    }

    [Fact]
    public void TheCreditsReturnToTheTitle_AKeySkips_CancelQuits()
    {
        SceneManager.LoadScene("End");
        // The credits return to the title between three and four seconds. Submit skips them, and
        // Cancel quits without loading Start.
        Assert.DoesNotContain("[scene] Start", Do("wait 3"));
        Assert.Contains("[scene] Start", Do("wait 1"));
        SceneManager.LoadScene("End");
        Assert.Contains("[scene] Start", Do("wait 0.1", "Submit"));
        SceneManager.LoadScene("End");
        string cancel = Do("wait 0.1", "Cancel");
        Assert.Contains("[quit]", cancel);
        Assert.DoesNotContain("[scene] Start", cancel);
    }

    [Fact]
    public void ANewGameStartsWithTheStoryFlagsPutBack()
    {
        ToRoom();
        Activate("EmilyBook");
        Through();
        Assert.True(GlobalVars.hasLearnedTamikaNumber);
        SceneManager.LoadScene("End");
        // Waiting four seconds ends the credits. The new playthrough finds the book's flags
        // cleared and gets the book's first reading again.
        Do("wait 4");
        ToRoom();
        Assert.False(GlobalVars.hasLearnedTamikaNumber || GlobalVars.canSearchForAvogadro);
        Assert.Contains("'Emily' is written across the front.", Activate("EmilyBook") + Through());
    }
}
