// The scenes, built in code as the editor would lay them out: scene 0 holds the Loader and the ad
// services, scenes 1 and 2 hold one level each. Art is blank placeholder sprites.
using System.Reflection;
using PathCreation;
using PathCreation.Examples;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Runs as the builder of scene 0. Each car object is taken out of the scene's object list by
    /// Prefab, so it gets no Awake when the scene finishes loading and no scene unload destroys it.
    /// Resources.Load of "Cars/0" to "Cars/2" then returns these three cars.
    /// </summary>
    public static void Loader()
    {
        // Assets first: made once a launch and kept out of every scene.
        for (int i = 0; i < 3; i++)
        {
            GameObject car = Make("Car " + i);
            car.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Car " + i };
            Resources.assets["Cars/" + i] = Engine.Prefab(car);
        }
        Make("Loader").AddComponent<Loader>();
        Make("Ad services").AddComponent<ServicesManager>();
    }

    /// <summary>
    /// The road runs along x from the car at 0 to the finish at 40: stations at 6, 14, 22 and 30,
    /// a pin at 18, and traffic crossing at 34.
    /// </summary>
    public static void Level(int buildIndex)
    {
        GameObject game = Make("Game");
        GameManager manager = game.AddComponent<GameManager>();
        manager.currentLevel = buildIndex;
        // With two levels, 3 - buildIndex makes them alternate: level 1 names 2 as its next level,
        // and level 2 names 1.
        manager.nextLevel = 3 - buildIndex;
        game.AddComponent<LevelLoader>();
        game.AddComponent<PhrasesManager>().phrases = new[] { "Thanks for the ride!", "Nice driving.", "Keep the change." };
        AudioManager audio = game.AddComponent<AudioManager>();
        audio.audioSource = game.AddComponent<AudioSource>();
        audio.door = new AudioClip { name = "door" };
        game.AddComponent<StationManager>();

        PathCreator road = Make("Road").AddComponent<PathCreator>();
        // One straight leg 40 long along x from the origin, so in PathCreator.GetPointAtDistance a
        // distance d gives the point (d, 0) up to 40.
        road.points = new[] { new Vector3(0, 0), new Vector3(40, 0) };

        GameObject car = Make("Player car");
        car.tag = "Player";
        PlayerController player = car.AddComponent<PlayerController>();
        player.state = PlayerController.State.stop;
        player.breakLights = Make("Brake lights", 0, 0, car.transform);
        player.audioSource = car.AddComponent<AudioSource>();
        // The car's collider is solid with radius 0.5. Against a solid traffic body of radius 0.5,
        // Engine sends OnCollisionEnter2D once the two centres are 1 apart or less. Against the
        // trigger stations, pin and finish it sends OnTriggerEnter2D instead.
        player.carCollider = Collider(car, 0.5f, false);
        car.AddComponent<PathFollower>().pathCreator = road;
        SkidMarks skids = car.AddComponent<SkidMarks>();
        skids.left = Make("Left wheel", -0.3f, 0.3f, car.transform).AddComponent<LineRenderer>();
        skids.right = Make("Right wheel", -0.3f, -0.3f, car.transform).AddComponent<LineRenderer>();
        car.AddComponent<SpriteRenderer>();
        car.AddComponent<CarPlace>();
        car.AddComponent<DisableFollowerOnCrash>();
        // Engine skips any pair in which neither collider has a body, and the stations, pin and
        // finish get no Rigidbody2D of their own.
        car.AddComponent<Rigidbody2D>();

        GameObject popup = Make("popup");
        popup.AddComponent<UIPickUpMessage>().text = popup.AddComponent<Text>();
        // Taken out of the scene as a prefab. Both riders get this same object as their money
        // effect.
        Engine.Prefab(popup);

        // Rider 1 waits at the station at 6, and the next station is the empty one at 14. Rider is
        // called before Stop because Stop needs the rider to set its move point.
        Station first = Stop(6, Rider("Rider 1", 6, "To the station, please!", popup));
        first.nextStation = Stop(14, null);
        GameObject pin = Make("Pin", 18, 0);
        // A trigger of radius 0.4, so the car's 0.5 collider reaches it when their centres are
        // within 0.9, from x = 17.1 on.
        Collider(pin, 0.4f, true);
        pin.AddComponent<Pin>();
        pin.AddComponent<Animator>();
        pin.AddComponent<AudioSource>().clip = new AudioClip { name = "pin" };
        // Rider 2 has an empty start line, unlike Rider 1.
        Station third = Stop(22, Rider("Rider 2", 22, "", popup));
        third.nextStation = Stop(30, null);

        PathCreator crossing = Make("Traffic road").AddComponent<PathCreator>();
        // The crossing is 16 long and cuts the road at x = 34. At the speed of 4 set below,
        // following it end to end takes 4 s, which is 200 frames.
        crossing.points = new[] { new Vector3(34, 8), new Vector3(34, -8) };
        GameObject traffic = Make("Traffic car");
        traffic.AddComponent<PathFollower>().speed = 4;
        traffic.AddComponent<Rigidbody2D>();
        // Prefab takes the traffic car and its crash effect out of the scene, so only copies made
        // from carPrefabs can drive.
        traffic.AddComponent<DisableFollowerOnCrash>().collisionEffect = Engine.Prefab(Make("Crash effect"));
        // The solid collider sits on a child object. Engine.Meet also sends a collider's messages
        // to the object that holds its body when that is a different object.
        Collider(Make("Body", 0, 0, traffic.transform), 0.5f, false);
        CarSpawner spawner = Make("Car spawner", 34, 8).AddComponent<CarSpawner>();
        spawner.spawnRate = 1;
        spawner.carPrefabs = new[] { Engine.Prefab(traffic) };
        spawner.pathCreator = crossing;
        // A trigger at the crossing's far end, where the path stops.
        Collider(Make("Traffic end", 34, -8), 0.5f, true).gameObject.AddComponent<DestroyOnEnter>();

        GameObject finish = Make("Finish", 40, 0);
        finish.tag = "Finish";
        // The finish sits at the road's end, 40, beyond which GetPointAtDistance keeps returning
        // the end point.
        Collider(finish, 0.5f, true);
        finish.AddComponent<AudioSource>().clip = new AudioClip { name = "finish" };

        GameObject view = Make("Main Camera");
        view.transform.position = new Vector3(0, 0, -10);
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        view.AddComponent<CameraFollow>().target = car.transform;

        UI();
    }

    private static void UI()
    {
        Transform canvas = Make("Canvas").transform;
        UIManager ui = canvas.gameObject.AddComponent<UIManager>();
        // Hidden at start, like the won, lose and garage panels. The menu and city panels start
        // shown, and these states are what Program's button check reads.
        ui.startReplicaCanvas = Make("start message", 0, 0, canvas, false);
        ui.startReplicaText = Label("start message text", ui.startReplicaCanvas.transform);
        GameObject bubble = Make("bubble");
        bubble.AddComponent<Canvas>();
        bubble.AddComponent<PasangerPhrase>().text = bubble.AddComponent<Text>();
        ui.messagePrefab = Engine.Prefab(bubble);

        Transform hud = Make("HUD", 0, 0, canvas).transform;
        UIProgressBars bars = hud.gameObject.AddComponent<UIProgressBars>();
        bars.inProgressBar = Make("in progress", 0, 0, hud).AddComponent<Slider>();
        bars.doneBar = Make("done", 0, 0, hud).AddComponent<Slider>();
        ui.currentLevelText = Label("level", hud);
        ui.nextLevelText = Label("next level", hud);
        // Program reports the counter's child count as its dividers, and at build time the counter
        // has none.
        Make("rider counter", 0, 0, hud).AddComponent<UIPasangerCounter>().divisor = Engine.Prefab(Make("divider"));

        ui.wonPanel = Make("won panel", 0, 0, canvas, false);
        ui.levelCompleteText = Label("won title", ui.wonPanel.transform);
        ui.moneyEarnedText = Label("won money", ui.wonPanel.transform);
        ui.losePanel = Make("lose panel", 0, 0, canvas, false);
        ui.losePanel.AddComponent<UIRestartTimer>();
        ui.menuPanel = Make("menu panel", 0, 0, canvas);
        Label("money", ui.menuPanel.transform).gameObject.AddComponent<UIMoney>();

        ui.garagePanel = Make("garage panel", 0, 0, canvas, false);
        ui.garagePanel.AddComponent<UICarPicManager>();
        // Three buttons, matching the three car prefabs made in Loader. Program reads each
        // button's lock child as "locked" and its border child as "chosen".
        for (int i = 0; i < 3; i++)
        {
            UICarChoose button = Make("car button " + i, 0, 0, ui.garagePanel.transform).AddComponent<UICarChoose>();
            button.carImage = button.gameObject.AddComponent<Image>();
            button.chooseBorder = Make("border", 0, 0, button.transform);
            button.locked = Make("lock", 0, 0, button.transform);
        }
        GameObject place = Make("car place", 0, 0, ui.garagePanel.transform);
        place.AddComponent<Image>();
        place.AddComponent<CarPlace>().useUI = true;
        Label("garage money", ui.garagePanel.transform).gameObject.AddComponent<UIMoney>();
        ui.cityPanel = Make("city panel", 0, 0, canvas);
    }

    private static GameObject Rider(string name, float x, string startText, GameObject popup)
    {
        // The rider stands 1.5 above the road. With radius 0.3 against the car's 0.5, their
        // centres would need to be within 0.8, so the car on the road never touches a rider
        // directly.
        GameObject rider = Make(name, x, 1.5f);
        Pasanger pasanger = rider.AddComponent<Pasanger>();
        pasanger.sprites = new[] { new Sprite { name = "rider in red" }, new Sprite { name = "rider in blue" } };
        pasanger.money = 250;
        pasanger.startReplica = startText;
        pasanger.moneyEffect = popup;
        rider.AddComponent<Rigidbody2D>();
        Collider(rider, 0.3f, true);
        rider.AddComponent<SpriteRenderer>();
        return rider;
    }

    /// <summary>
    /// A station on the road, with the spot beside it where its rider stands and riders get off to.
    /// </summary>
    private static Station Stop(float x, GameObject rider)
    {
        GameObject stop = Make("Station at " + x, x, 0);
        stop.tag = "Station";
        // A trigger of radius 0.5 with no body, so only a collider with a body can set off its
        // trigger messages.
        Collider(stop, 0.5f, true);
        Station station = stop.AddComponent<Station>();
        // The spawn spot is a child at (x, 1.5), the same place where Rider puts the rider, so a
        // waiting rider starts already at its move point.
        Transform spot = Make("Spawn point", x, 1.5f, stop.transform).transform;
        Serialized(station, "spawnPoint", spot);
        station.pasanger = rider;
        // Skipped for the stations built with a null rider.
        if (rider != null)
        {
            Serialized(rider.GetComponent<Pasanger>(), "movePoint", spot);
        }
        return station;
    }

    /// <summary>
    /// Fills a private [SerializeField] field, as a scene file does.
    /// </summary>
    private static void Serialized(object target, string field, object value)
    {
        // GetField returns null if the field is missing or renamed, and SetValue then throws a
        // NullReferenceException. Only fields declared on the object's own class are found, not
        // private fields of a base class.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    private static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        // Position is set before parenting and SetActive comes last. Engine.Notify does nothing
        // while a scene is being built, and Load notifies every object the build added once it
        // ends.
        g.transform.position = new Vector3(x, y);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    private static Collider2D Collider(GameObject g, float radius, bool isTrigger)
    {
        // Each collider is a circle: a radius around its object's position.
        Collider2D c = g.AddComponent<Collider2D>();
        c.radius = radius;
        c.isTrigger = isTrigger;
        return c;
    }

    private static Text Label(string name, Transform parent)
    {
        return Make(name, 0, 0, parent).AddComponent<Text>();
    }
}
