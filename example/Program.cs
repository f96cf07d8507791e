// The example host: loads the scene and reads the player's input, one line at a time.
using System;
using System.IO;
using System.Linq;
using Facebook;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Printed for any word that is not a command, "help" included, since no case handles that
    /// word.
    /// </summary>
    const string Help = @"commands:
  click NAME            click a button (a name, or the end of its path: Image2/LockItem)
  tap X Y               tap the screen (1080 x 1920; a strip moves on a tap in its left or right half)
  drag STRIP DX         drag a strip's content by DX pixels (Shoes, Dresses, HairstylePanel, ...)
  key Escape|K          press a key
  type FIELD TEXT       type into a field (Caption)
  wait SECONDS          let the game run
  pause | resume        the app goes to the background | comes back
  send OBJECT METHOD [ARG]   a native message, as UnitySendMessage
  cancel-login          the next Facebook login is cancelled by the player
  show                  the open screen and popups
  quit";

    public static void Main(string[] args)
    {
        // The data folder is the first argument, or .dressup-host in the user's home folder when
        // no argument is given.
        string data = args.Length > 0 ? args[0]
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dressup-host");
        Console.WriteLine("data folder: " + data);
        Scene scene = Scene.Load(data);
        Console.WriteLine("type help for the commands");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting with empty entries removed treats a run of spaces as one, and a blank line
            // gives no words, so it is skipped.
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            // Everything after the command, rejoined with single spaces, so "click
            // Image2/LockItem" names "Image2/LockItem".
            string rest = string.Join(" ", w.Skip(1));
            try
            {
                switch (w[0])
                {
                    case "click": scene.Click(rest); break;
                    // A missing or non-numeric argument throws here. The catch below reports it
                    // and the loop goes on.
                    case "tap": scene.Tap(float.Parse(w[1]), float.Parse(w[2])); break;
                    case "drag": scene.Drag(w[1], float.Parse(w[2])); break;
                    case "key": scene.Key(Enum.Parse<KeyCode>(w[1])); break;
                    // The field is the second word and the text is every word after it, so "type
                    // Caption my new look" types "my new look".
                    case "type": scene.Type(w[1], string.Join(" ", w.Skip(2))); break;
                    case "wait": scene.Wait(float.Parse(w[1])); break;
                    case "pause": scene.Pause(true); break;
                    case "resume": scene.Pause(false); break;
                    case "send": scene.Send(w[1], w[2], string.Join(" ", w.Skip(3))); break;
                    case "cancel-login": FB.cancelLogin = true; break;
                    case "show": Console.Write(scene.Show()); break;
                    case "quit": Engine.Quit(); return;
                    default: Console.WriteLine(Help); break;
                }
            }
            catch (Exception e)
            {
                // The inner exception's message is printed when there is one, so an error wrapped
                // in another exception shows its cause. The next line is then read as usual.
                Console.WriteLine("ERROR: " + (e.InnerException ?? e).Message);
            }
        }
        // Reached when input ends and ReadLine returns null, so closing the input quits just as
        // "quit" does.
        Engine.Quit();
    }
}
