using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes with its own typed commands and reads what the screen prints.
public abstract class Play
{
    private readonly StringWriter screen = new StringWriter();

    protected Play()
    {
        NewProcess();
    }

    // The engine and the game's static state as a new start of the program has them.
    protected void NewProcess()
    {
        Engine.Reset();
        InputHandler.acceptingInput = true;
        PhoneManager.showYourPhone = PhoneManager.showEmilyPhone = false;
        DialogueManager.StartConversation(null);
        Engine.Screen = screen;
        Program.Start();
    }

    protected string Do(params string[] commands)
    {
        screen.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return screen.ToString();
    }

    protected static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);

    protected static bool Shown(string name) => Named(name).activeInHierarchy;

    // Presses Select until the message box is gone; returns all that was shown.
    protected string Through()
    {
        string all = "";
        for (int i = 0; i < 100 && Engine.Objects.Any(o => o.name == "MessageBox" && o.activeSelf); i++)
        {
            all += Do("Select");
        }
        return all;
    }

    // From the title through the call and the arrival talk, into the room.
    protected void ToRoom()
    {
        Do("Select", "click PhoneCall CallAboutApartment");
        Through();
        Through();
    }

    protected string Activate(string name) => Do("look " + name, "Select");

    protected string Dial(string number) =>
        Do(number.Select(d => "click Phone DigitPressed " + d).Append("click Phone Dial").ToArray());
}
