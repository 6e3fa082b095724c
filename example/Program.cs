// The engine's part: opens the game on "Start", runs the frames and turns typed commands, one a
// line, into input. The screen is what the engine stand-in prints.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // The loop ends once Application.Quit has set HasQuit, or when the input runs out and
        // ReadLine gives null.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        Scenes.Register();
        // LoadScene only queues the name. The Frame after it runs the builder, so the Start
        // scene's objects exist once Start returns, but their Awake and Start methods wait for the
        // next frame.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Start");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // A blank line gives no words, so FirstOrDefault is null and the command is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "Select":
            case "Cancel":
            case "Submit":
            case "Horizontal":
            case "Vertical":
                // Down for one frame, up the next, and one more frame to show what follows.
                Input.buttonsDown.Add(words[0]);
                Frames(3);
                return;
            case "wait":
                // Seconds become frames at the step of 0.02, so "wait 1.5" runs 75 frames.
                Frames(Seconds(words[1]));
                return;
            case "look":
                Look(Find(words[1]));
                return;
            case "walk":
                // The words are the horizontal axis, the vertical axis, the time in seconds and an
                // optional "run", as in "walk 0 1 2 run".
                Walk(Number(words[1]), Number(words[2]), Seconds(words[3]), words.Length > 4 && words[4] == "run");
                return;
            case "click":
                GameObject target = Find(words[1]);
                // With four words the argument is the object of that name if one exists, otherwise
                // the word as a string. With fewer words there is no argument.
                object arg = words.Length > 3 ? (object)Named(words[3]) ?? words[3] : null;
                target?.SendMessage(words[2], arg);
                Frames(1);
                return;
            case "say":
                Conversation talk = new Conversation();
                // After Trim the line begins with "say", so Substring(3) drops it: "say Hi | Bye"
                // gives the messages "Hi" and "Bye".
                foreach (string part in line.Trim().Substring(3).Split('|'))
                {
                    talk.AddMessage(part.Trim());
                }
                DialogueManager.StartConversation(talk);
                Frames(1);
                return;
            default:
                Engine.Screen.WriteLine("unknown command: " + words[0]);
                return;
        }
    }

    // The mouse axes that turn the view onto the object, through FirstPersonController.
    private static void Look(GameObject target)
    {
        FirstPersonController player = Player();
        if (target == null || player == null)
        {
            return;
        }
        // The sensitivities live in the controller's private m_MouseLook field, which is read here
        // by reflection.
        MouseLook mouse = (MouseLook)typeof(FirstPersonController).GetField("m_MouseLook", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(player);
        Transform view = Camera.main.transform;
        Vector3 to = target.transform.position - view.position;
        // Angle(x, z) is the heading in degrees from +z toward +x, so turn is how far the target
        // lies to the right of the view.
        float turn = Angle(to.x, to.z) - Angle(view.forward.x, view.forward.z);
        // Wraps the turn into the range -180 up to 180 so the view turns the short way: 270 gives
        // (270 + 540) % 360 - 180 = -90.
        Input.axes["Mouse X"] = ((turn % 360 + 540) % 360 - 180) / mouse.XSensitivity;
        // Pitch grows as a vector points down, so a target above a level view gives a positive
        // Mouse Y.
        Input.axes["Mouse Y"] = (Pitch(view.forward) - Pitch(to)) / mouse.YSensitivity;
        Frames(1);
        Input.axes.Clear();
    }

    private static void Walk(float horizontal, float vertical, int frames, bool run)
    {
        Input.axes["Horizontal"] = horizontal;
        Input.axes["Vertical"] = vertical;
        if (run)
        {
            Input.keysHeld.Add(KeyCode.LeftShift);
        }
        Frames(frames);
        Input.axes.Clear();
        Input.keysHeld.Clear();
        Engine.Screen.WriteLine("[player] " + Player()?.transform.position);
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.HasQuit; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Engine.Objects holds hidden objects too. The first exact match wins, and no match gives
    /// null.
    /// </summary>
    private static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    private static GameObject Find(string name)
    {
        GameObject found = Named(name);
        if (found == null)
        {
            Engine.Screen.WriteLine("no object " + name);
        }
        return found;
    }

    /// <summary>
    /// This is null until the Room scene has built the player.
    /// </summary>
    private static FirstPersonController Player() => Engine.Objects.Select(o => o.GetComponent<FirstPersonController>()).FirstOrDefault(c => c != null);

    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    private static int Seconds(string text) => (int)Math.Round(Number(text) / Time.deltaTime);

    private static float Angle(double y, double x) => (float)(Math.Atan2(y, x) * 180 / Math.PI);

    private static float Pitch(Vector3 v) => Angle(-v.y, Math.Sqrt(v.x * v.x + v.z * v.z));
}
