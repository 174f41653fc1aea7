// The host's part: starts the game on the Main scene and reads typed commands, one a line:
// tap NAME, swipe up|down, key NAME, wait SECONDS, look.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace GameHost
{
    public static class Commands
    {
        /// <summary>Sets the screen and the save folder, registers the scenes and loads Main.</summary>
        public static void Start(string savePath, int width = 1280, int height = 720)
        {
            // Sets both the current thread and the default for new threads to the invariant
            // culture, so decimals in "wait 0.5" and in Look's output use a point on any machine.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            UnityEngine.Host.SetScreen(width, height);
            UnityEngine.Host.SetPersistentDataPath(savePath);
            // Scenes are registered before the first load, so "Main" and every later scene can be
            // found by name.
            Scenes.RegisterAll();
            UnityEngine.Host.LoadLevel("Main");
            // Lets half a second of game time pass before the first command is read.
            UnityEngine.Host.Run(0.5f);
        }

        /// <summary>Runs one typed command and returns what it has to say.</summary>
        public static string Run(string line)
        {
            // Splits into at most two parts, the command and the rest: "tap  start " gives "tap"
            // and "start". A blank line yields no words and prints nothing.
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "tap":
                    GameObject target = Shown(arg);
                    if (target == null) return "nothing shown named " + arg;
                    UnityEngine.Host.Tap(target);
                    // One frame is advanced after the tap.
                    UnityEngine.Host.Step();
                    return "";
                case "swipe":
                    // Every argument other than "down", including an empty one, counts as up.
                    return Swipe(arg == "down" ? -1 : 1);
                case "key":
                    // The key name is matched ignoring case; an unknown name makes Enum.Parse
                    // throw, and Main does not catch it. Two frames are advanced after the press.
                    UnityEngine.Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                    UnityEngine.Host.Step();
                    UnityEngine.Host.Step();
                    return "";
                case "wait":
                    // The seconds are parsed with a point as the decimal separator; text that is
                    // not a number throws FormatException.
                    UnityEngine.Host.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                    return "";
                case "look":
                    return Look();
                default:
                    return "commands: tap NAME, swipe up|down, key NAME, wait SECONDS, look";
            }
        }

        /// <summary>The object of that name a user can tap now: active, with an enabled collider, and every UI on it and above it visible.</summary>
        public static GameObject Shown(string name)
        {
            // The first tappable object with the name, in the order Host.Objects returns, wins;
            // untappable objects with the same name are skipped.
            foreach (GameObject go in UnityEngine.Host.Objects())
                if (go.name == name && Tappable(go)) return go;
            return null;
        }

        static bool Tappable(GameObject go)
        {
            Collider2D collider = go.GetComponent<Collider2D>();
            // Checks the cheap conditions first; Visible is last because it walks every ancestor.
            return go.activeInHierarchy && collider != null && collider.enabled && Visible(go);
        }

        static bool Visible(GameObject go)
        {
            // Any UI component on the object or on any ancestor up to the root that reports not
            // visible hides it. An object with no UI anywhere above it counts as visible.
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (UI ui in t.GetComponents<UI>())
                    if (!ui.IsVisible) return false;
            return true;
        }

        /// <summary>A drag up or down on the gear lever, over three frames.</summary>
        static string Swipe(int direction)
        {
            // Only the Race scene builds a UIGearbox, so in the menus this reports that there is
            // none.
            UIGearbox lever = (UIGearbox)UnityEngine.Object.FindObjectOfType(typeof(UIGearbox));
            if (lever == null) return "no gear lever in this scene";
            // Projects the lever's world position through the Camera2D camera to get the screen
            // point the drag starts from.
            Vector3 p = Camera2D.Instance.GetComponent<Camera>().WorldToScreenPoint(lever.transform.position);
            UnityEngine.Host.SetMouse(p, true);
            UnityEngine.Host.Step();
            // Moves 60 pixels per direction: up adds 60 to y and down subtracts 60. The drag takes
            // three frames: press at the lever, move while held, then release at the moved point.
            Vector3 moved = p + new Vector3(0, 60f * direction, 0);
            UnityEngine.Host.SetMouse(moved, true);
            UnityEngine.Host.Step();
            UnityEngine.Host.SetMouse(moved, false);
            UnityEngine.Host.Step();
            return "";
        }

        /// <summary>The scene, the texts and buttons shown, and the current bike.</summary>
        public static string Look()
        {
            StringBuilder s = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
            List<string> buttons = new List<string>();
            foreach (GameObject go in UnityEngine.Host.Objects())
            {
                if (!go.activeInHierarchy || !Visible(go)) continue;
                TextMesh mesh = go.GetComponent<TextMesh>();
                if (mesh != null && mesh.text.Length > 0)
                    s.Append("  " + (go.name == "txt" ? go.transform.parent.name + "." : "") + go.name + ": " + mesh.text.Replace("\n", " ") + "\n");
                // Names are listed in object order and can repeat when several tappable objects
                // share a name.
                if (Tappable(go)) buttons.Add(go.name);
            }
            s.Append("buttons: " + string.Join(" ", buttons) + "\n");
            // Only scenes that build a CarManager report a bike.
            if (CarManager.Instance != null)
            {
                Car car = CarManager.Instance.CurrentCar;
                s.Append("bike: " + car.Index + (car.IsAcquired ? " owned" : " not owned") + ", colour " + car.ColorCar
                    + ", top speed " + car.TopSpeedLevel + ", acceleration " + car.AccelerationLevel + ", grip " + car.GripLevel
                    + (car.HasNitro ? ", nitro" : ", no nitro") + "\n");
            }
            if (DataManager.Instance != null)
                s.Append("wallet: " + DataManager.Instance.MyDollars + " $, " + DataManager.Instance.MyRP + " RP\n");
            return s.ToString();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // The first argument is the save folder (default "save" in the working directory), and
            // the second is the screen size as "WIDTHxHEIGHT": "1920x1080" gives 1920 and 1080. A
            // size with no 'x' leaves a single part, and size[1] throws.
            string[] size = (args.Length > 1 ? args[1] : "1280x720").Split('x');
            Commands.Start(args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "save"), int.Parse(size[0]), int.Parse(size[1]));
            string line;
            // The quit flag is checked before each read, so a command that asks to quit ends the
            // loop before another line is taken; end of input ends it too.
            while (!UnityEngine.Host.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string output = Commands.Run(line);
                // Adds a newline only when the output lacks one, so each answer ends with exactly
                // one.
                if (output.Length > 0) Console.Write(output.EndsWith("\n") ? output : output + "\n");
            }
            // Prints "quit" only when the game asked to quit, not when input simply ran out.
            if (UnityEngine.Host.QuitRequested) Console.WriteLine("quit");
            return 0;
        }
    }
}
