// The start: the host's part and no more. It launches the game, turns each typed command into the
// player's touch or button press, runs frames of 0.02 s and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using PathCreation.Examples;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Also printed when a case's guard fails, as with "car 5", "level 3", "wait -1" or a bare
    /// "wait", because those fall through to the default case and run no frame.
    /// </summary>
    public const string Help = "Commands: tap, hold, release, wait S, garage, close, car N, level N, continue, restart, claim, claim-ad";

    public static void Main()
    {
        Launch();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Launch()
    {
        // The Loader scene's builder comes first and the two level builders follow it, which
        // matches the only two values the level command accepts.
        Engine.Launch(Scenes.Loader, () => Scenes.Level(1), () => Scenes.Level(2));
        Run(1);
        Print();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string word = words.FirstOrDefault();
        // When the second word is missing or is not an integer, n stays 0, so a bare "car" presses
        // the first button in cars.
        int.TryParse(words.ElementAtOrDefault(1), out int n);
        UIManager ui = UIManager.instance;
        GameManager game = GameManager.instance;
        // Collected before the switch so that the car N guard can check N against the number of
        // buttons found.
        UICarChoose[] cars = Object.FindObjectsOfType<UICarChoose>();
        int frames = 1;

        // A button works only while the panel that holds it is shown.
        GameObject panel = word switch
        {
            "tap" or "garage" => ui.menuPanel,
            "close" or "car" => ui.garagePanel,
            "level" => ui.cityPanel,
            "continue" or "restart" => ui.losePanel,
            "claim" or "claim-ad" => ui.wonPanel,
            _ => null,
        };
        // A refused command returns before Run, so no frame passes and only the refusal is
        // printed. Wait, hold and release have no panel and are never refused here.
        if (panel != null && !panel.activeInHierarchy)
        {
            Console.WriteLine("That button is not on the screen.");
            return;
        }
        switch (word)
        {
            case "tap":
                Object.FindObjectOfType<PlayerController>().StartMove();
                break;
            case "hold":
            case "release":
                // Hold passes true and release passes false.
                Object.FindObjectOfType<PlayerController>().HandleAccelerationInout(word == "hold");
                break;
            // The number is read with the invariant culture, so it must use a point. With frames
            // of 0.02 s, "wait 1.5" gives 75 frames. "wait 0.005" gives Math.Round(0.25) = 0, so
            // no frame runs but the screen is still printed.
            case "wait" when float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0:
                frames = (int)Math.Round(seconds / Time.deltaTime);
                break;
            case "garage":
                ui.OpenGarage();
                break;
            case "close":
                ui.CloseGarage();
                break;
            case "car" when n >= 0 && n < cars.Length:
                cars[n].PressButton();
                break;
            case "level" when n == 1 || n == 2:
                LevelLoader.instance.LoadLEvel(n);
                break;
            case "continue":
                game.WatchAd();
                game.ContinueDueAds();
                break;
            case "restart":
                Object.FindObjectOfType<UIRestartTimer>().Restart();
                break;
            case "claim":
                game.SaveMoney_NoAds();
                // If LoadNext queues a scene load, the Run call below goes on past the load until
                // the next level has started, so Print describes that level.
                LevelLoader.instance.LoadNext();
                break;
            case "claim-ad":
                game.WatchAd2();
                LevelLoader.instance.LoadNext();
                break;
            default:
                Console.WriteLine(Help);
                return;
        }
        // Every other accepted command advances one frame, plus any extra frames a scene load
        // needs.
        Run(frames);
        Print();
    }

    /// <summary>
    /// Runs the frames, then on after a scene load until the new scene has started.
    /// </summary>
    private static void Run(int frames)
    {
        bool loaded = false;
        // Trace for frames = 1 when the first frame loads a scene: i = 0 runs a frame that returns
        // true; at i = 1 the loop goes on only because loaded is true; that frame sends Start to
        // the new scene and returns false, so the loop stops.
        for (int i = 0; i < frames || loaded; i++)
        {
            loaded = Engine.Frame();
        }
    }

    public static void Print()
    {
        PlayerController car = Object.FindObjectOfType<PlayerController>();
        UIManager ui = UIManager.instance;
        Console.WriteLine($"car at {At(car.transform)}, speed {car.currentSpeed:0.00}, {car.state}, brake lights {(car.breakLights.activeSelf ? "on" : "off")}, engine pitch {car.audioSource.pitch:0.00}, sprite {car.GetComponent<SpriteRenderer>().sprite.name}");
        // Nothing is added while the camera is following; otherwise a note ends the line.
        Console.WriteLine($"camera at {At(Camera.main.transform)}{(Object.FindObjectOfType<CameraFollow>().follow ? "" : ", not following")}");
        var panels = new[] { ui.menuPanel, ui.cityPanel, ui.garagePanel, ui.wonPanel, ui.losePanel, ui.startReplicaCanvas };
        // Only panels active in the hierarchy are named, so a panel that is active itself but sits
        // under a hidden parent is left out.
        Console.WriteLine("panels: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine($"  {text.gameObject.name}: {text.text}");
        }
        foreach (Slider bar in Object.FindObjectsOfType<Slider>())
        {
            Console.WriteLine($"  {bar.gameObject.name} bar: {bar.value}/{bar.maxValue}");
        }
        Console.WriteLine($"  dividers: {Object.FindObjectOfType<UIPasangerCounter>().transform.childCount}");
        foreach (UICarChoose button in Object.FindObjectsOfType<UICarChoose>())
        {
            // The lock is checked first, so a locked button reads "locked" even when its border is
            // showing.
            string state = button.locked.activeSelf ? "locked" : button.chooseBorder.activeSelf ? "chosen" : "owned";
            // The null-conditional means a button with no sprite prints an empty name instead of
            // throwing.
            Console.WriteLine($"  car button {button.id}: {button.carImage.sprite?.name}, {state}");
        }
        // A riding rider is hidden, so it is looked for among all the scene's objects.
        var riders = Engine.objects.Select(g => g.GetComponent<Pasanger>()).Where(p => p != null);
        Console.WriteLine("riders: " + string.Join(", ", riders.Select(r => $"{r.gameObject.name} {Doing(r)} at {At(r.transform)}")));
        // The player's car also carries a PathFollower (see Scenes.Level), so it is excluded,
        // leaving only the crossing traffic.
        var traffic = Object.FindObjectsOfType<PathFollower>().Where(f => f.gameObject != car.gameObject);
        Console.WriteLine("traffic: " + string.Join(", ", traffic.Select(f => At(f.transform))));
        Console.WriteLine("skid lines: " + string.Join(", ", Object.FindObjectsOfType<LineRenderer>().Select(l => l.positionCount + " points")));
    }

    /// <summary>
    /// The checks run in order. A hidden rider is riding, and a rider with no destination is
    /// waiting. A rider more than 0.05 from its destination is walking, so 0.1 away gives
    /// "walking". Anything closer is delivered.
    /// </summary>
    private static string Doing(Pasanger r) => !r.gameObject.activeSelf ? "riding" : r.destination == null ? "waiting"
        : (r.transform.position - r.destination.position).magnitude > 0.05f ? "walking" : "delivered";

    /// <summary>
    /// Prints x and y with one decimal and leaves out z.
    /// </summary>
    private static string At(Transform t) => $"({t.position.x:0.0}, {t.position.y:0.0})";
}
