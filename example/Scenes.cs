// The engine's part: builds each scene of the game in code from the project's own classes, with
// the fields that the scene would set. Texts that the scripts don't hold are placeholders in
// brackets; there is no art.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Scenes
{
    /// <summary>
    /// The same name is registered as a scene and given to IntroPhoneCall as its sceneToLoad, so
    /// the two always agree.
    /// </summary>
    public const string Room = "Room";

    /// <summary>
    /// This must run before the first LoadScene. Engine.Frame looks up builders by name, and a name
    /// not registered here throws KeyNotFoundException there.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Start", BuildStart);
        Engine.RegisterScene("Newspaper", BuildNewspaper);
        Engine.RegisterScene(Room, BuildRoom);
        Engine.RegisterScene("End", BuildEnd);
    }

    private static void BuildStart()
    {
        // The Title label carries StartGame itself. Its text prints on the first frame because the
        // label starts active with non-empty text.
        Label("Title", null, "(title screen) Press a key to start.").gameObject.AddComponent<StartGame>();
        Make("Music").AddComponent<MusicController>();
    }

    private static void BuildNewspaper()
    {
        // The articles hang under the viewer's object, each one a title Text with its body below
        // it.
        NewspaperViewer viewer = Make("Newspaper").AddComponent<NewspaperViewer>();
        Article(viewer.gameObject, "Main", "(front page headline)", "(front page story)");
        Article(viewer.gameObject, "Article1", "(headline)", "(story)");
        Article(viewer.gameObject, "Article2", "(classified ad) Room for rent", "(ad) Call Hannah about the room.");
        // Both panels start hidden. The out arguments fill the viewer's title and body fields with
        // the panels' own Texts.
        viewer.blowupArticleRoot = Panel("ArticlePanel", out viewer.articleTitle, out viewer.articleBody);
        viewer.blowupMainArticleRoot = Panel("MainArticlePanel", out viewer.mainArticleTitle, out viewer.mainArticleBody);

        IntroPhoneCall call = Make("PhoneCall").AddComponent<IntroPhoneCall>();
        call.sceneToLoad = Room;
        call.phoneRoot = Make("PhoneImage", null, false);
        call.audioSource = call.gameObject.AddComponent<AudioSource>();
        call.ringClip = Clip("ring");
        // A scene load destroys every root object that is not kept, so each scene that shows
        // messages builds its own box.
        Messages();
    }

    // The player stands at the middle of the room; the things to look at stand around in reach.
    private static void BuildRoom()
    {
        Make("GlobalVars").AddComponent<GlobalVars>();
        Messages();
        Make("Arrival").AddComponent<DialogueOnStart>();

        GameObject player = Make("Player");
        // With CharacterController's default height of 2, Move keeps the centre at height / 2 = 1,
        // so the player stands on the floor from the start.
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<CharacterController>();
        player.AddComponent<AudioSource>();
        FirstPersonController fpc = player.AddComponent<FirstPersonController>();
        // FirstPersonController keeps these fields private, so Set writes them by name, and each
        // name must match a field exactly.
        foreach ((string field, object value) in new (string, object)[] {
            ("m_WalkSpeed", 5f), ("m_RunSpeed", 10f), ("m_RunstepLenghten", 0.7f), ("m_StickToGroundForce", 10f),
            ("m_GravityMultiplier", 2f), ("m_UseFovKick", true), ("m_UseHeadBob", true), ("m_StepInterval", 5f),
            ("m_FootstepSounds", new[] { Clip("step1"), Clip("step2"), Clip("step3") }),
            ("m_JumpSound", Clip("jump")), ("m_LandSound", Clip("land")) })
        {
            Set(fpc, field, value);
        }
        GameObject view = Make("Camera", player);
        // Make leaves a new child at the world origin, so the local position is set after
        // parenting. The eye ends 0.8 above the player's centre, at y 1.8.
        view.transform.localPosition = new Vector3(0, 0.8f, 0);
        view.AddComponent<Camera>();
        // InputHandler sits on the camera, which Camera.main finds as the first active object with
        // a Camera.
        view.AddComponent<InputHandler>();

        // The phone's root and both of its screens start hidden, and the screens sit inside the
        // root.
        PhoneManager phone = Make("Phone").AddComponent<PhoneManager>();
        phone.phoneRoot = Make("PhoneRoot", phone.gameObject, false);
        phone.yourScreen = Make("YourScreen", phone.phoneRoot, false);
        phone.numberText = Label("Number", phone.yourScreen, "");
        phone.emilyScreen = Make("EmilyScreen", phone.phoneRoot, false);
        Label("EmilyMessages", phone.emilyScreen, "(Emily's messages)");
        phone.phoneAudio = phone.gameObject.AddComponent<AudioSource>();
        phone.errorDigit = Clip("error");
        phone.enterDigit = Clip("digit");
        phone.ringSound = Clip("ring");
        phone.fpController = fpc;

        // One quit box is shared by EscapeToQuit and the door.
        GameObject quitBox = Make("QuitBox", null, false);
        Label("QuitText", quitBox, "(Quit the game? Yes / No)");
        EscapeToQuit escape = Make("EscapeToQuit").AddComponent<EscapeToQuit>();
        escape.quitYesNoBox = quitBox;
        escape.fpController = fpc;

        DialogueManager dialogue = Make("Dialogue").AddComponent<DialogueManager>();
        dialogue.dialogueRoot = Make("DialoguePanel", dialogue.gameObject, false);
        dialogue.scrollDialogue = dialogue.dialogueRoot.AddComponent<ScrollRect>();
        dialogue.lineRoot = Make("DialogueLines", dialogue.dialogueRoot);
        // The line prefab is a root object of its own, outside the dialogue panel.
        dialogue.linePrefab = Label("DialogueLine", null, "").gameObject;
        dialogue.fpController = fpc;

        Thing<BedInteraction>("Bed", 0, 0.5f);
        GameObject window = Thing<BigWindowInteraction>("BigWindow", 1, 2f).gameObject;
        window.AddComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material() };
        // The window's renderer gets three materials, and SetRenderQueue's private m_queues gets
        // two queue values.
        Set(window.AddComponent<SetRenderQueue>(), "m_queues", new[] { 3000, 3100 });
        Thing<SmallWindowInteraction>("SmallWindow", 2, 2f);
        Thing<BookInteraction>("EmilyBook", 3, 1f);
        Thing<BooksOnShelfInteraction>("ShelfBook", 4, 1.5f);
        ChemistryBook chemistry = Thing<ChemistryBook>("ChemistryBook", 5, 1.5f);
        chemistry.bookName = "(a chemistry book)";
        chemistry.bookAuthor = "(its author)";
        DoorInteraction door = Thing<DoorInteraction>("Door", 6, 1f);
        door.quitYesNoBox = quitBox;
        door.fpController = fpc;
        Thing<DresserInteraction>("Dresser", 7, 1f);
        Thing<EmilyPhoneInteraction>("EmilyPhone", 8, 1f);
        Thing<PaperInteraction>("Paper", 9, 1f);
        Thing<PhoneInteraction>("YourPhone", 10, 1f);
        Thing<ShortShelfInteraction>("ShortShelf", 11, 0.5f);
        Thing<TallShelfInteraction>("TallShelf", 12, 2f);
    }

    private static void BuildEnd()
    {
        Label("Credits", null, "(credits) Thanks for playing.").gameObject.AddComponent<ScrollCredits>().speed = 200f;
    }

    // A title Text whose child holds the body Text and the highlight Image.
    private static void Article(GameObject page, string name, string title, string body)
    {
        Text heading = Label(name + "Title", page, title);
        // The body's Image starts disabled, so the highlight is off at first, and Image prints
        // only when that changes.
        Label(name, heading.gameObject, body).gameObject.AddComponent<Image>().enabled = false;
    }

    private static GameObject Panel(string name, out Text title, out Text body)
    {
        // The title and body start empty and print only once the panel is shown with text in them.
        GameObject panel = Make(name, null, false);
        title = Label(name + "Title", panel, "");
        body = Label(name + "Body", panel, "");
        return panel;
    }

    // The box that MessageBox shows and hides holds its Text two levels down.
    private static void Messages()
    {
        GameObject root = Make("Messages");
        GameObject box = Make("MessageBox", root, false);
        // The Text sits under MessageFrame inside the hidden MessageBox, two levels below the
        // root.
        root.AddComponent<MessageBox>().textTarget = Label("MessageText", Make("MessageFrame", box), "");
    }

    // The n-th of thirteen places on a circle of 2 around the player, with a box collider.
    private static T Thing<T>(string name, int n, float height) where T : Component, new()
    {
        GameObject o = Make(name);
        // The angle is in radians. n = 0 stands straight ahead at (0, h, 2), and n = 5, about 2.42
        // rad, gives about (1.33, h, -1.50).
        double angle = n * 2 * Math.PI / 13;
        // Every thing stands 2 from the player's vertical axis, inside InputHandler's reach of 3.
        o.transform.position = new Vector3(2 * (float)Math.Sin(angle), height, 2 * (float)Math.Cos(angle));
        // The collider is a cube 0.5 on a side, reaching 0.25 each way from the centre.
        o.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        return o.AddComponent<T>();
    }

    /// <summary>
    /// An object that starts hidden prints no "[hide]", because the frame loop reports only changes
    /// after it has first seen the object.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        // SetParent keeps the world position, so a new child stays at the world origin and its
        // localPosition is the parent's offset negated.
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    private static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A serialized field that the scripts keep private.
    private static void Set(object target, string field, object value)
    {
        // Only private instance fields are found. A public field or a wrong name gives no
        // FieldInfo, and SetValue then throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// A clip is only a name, which AudioSource prints when it is played.
    /// </summary>
    private static AudioClip Clip(string name) => new AudioClip { name = name };
}
