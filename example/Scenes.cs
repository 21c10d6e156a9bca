// The game's build list, made in code from just the objects and fields that the scripts look up, set as the
// Unity scenes set them; no art: each sprite is a blank placeholder named after its object.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one scene, and its place in the list Player passes to Engine.Start is its
/// build index: Menu 0, Credits 1, Game 2. Engine.Load holds Awake back until the method returns,
/// so every object and field set here is ready before any script wakes.
/// </summary>
public static class Scenes
{
    // Scene 0: the menu.
    public static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<menuManagerScript>();
        // Player's press command finds these buttons by name, and each listener is bound to this
        // one menu script.
        Obj("Play", 0, 0).AddComponent<Button>().onClick.AddListener(menu.playGame);
        Obj("Credits", 0, -1).AddComponent<Button>().onClick.AddListener(menu.Credit);
        Obj("Quit", 0, -2).AddComponent<Button>().onClick.AddListener(menu.QuitGame);
    }

    // Scene 1: the credits.
    public static void Credits() => new GameObject("Credits").AddComponent<creditScrpit>();

    // Scene 2: the game, seen from above; x runs to the right and z up the screen, the floor's top at y 0.
    public static void Game()
    {
        Obj("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
        // The floor's collider is 200 wide, 200 deep and 2 high. At y -1 its top lies at y 0,
        // below the y 2 tops of boxes that Obj puts at y 1, so a downward ray over a box hits the
        // box and not the floor.
        var floor = Box("floor", 0, 0, size: 200);
        floor.transform.position = new Vector3(0, -1, 0);
        // The name is only found because Player.Start sets layer 8 to it before the build list
        // runs; without that, NameToLayer gives -1.
        floor.layer = LayerMask.NameToLayer("floorplane");

        var character = Box("Character", 0, 0, "Character");
        var player = character.AddComponent<Character>();
        character.AddComponent<Rigidbody>();
        // Field names are given as the script spells them; a wrong name makes GetField return
        // null, and then Set throws. Only the right idle sprite starts shown.
        Set(player, "leftObject", Sprite("walkLeft", character, false));
        Set(player, "rightObject", Sprite("walkRight", character, false));
        Set(player, "middleleftObject", Sprite("idleLeft", character, false));
        Set(player, "middlerigthObject", Sprite("idleRight", character, true));
        player.point = Sprite("point", null, true);
        var grabPoint = Box("grabPoint", 0, 1, size: 0.5f);
        // Assigning Transform.parent keeps localPosition, so the box moves from (0, 1, 1) to the
        // character's (0, 1, 0) plus (0, 1, 1), which is (0, 2, 1). The next line puts it back at
        // (0, 1, 1), stored as local (0, 0, 1).
        grabPoint.transform.parent = character.transform;
        grabPoint.transform.position = new Vector3(0, 1, 1);

        new GameObject("GameManager").AddComponent<GameManager>().moneyText = new GameObject("money").AddComponent<Text>();
        Box("Car", 5, 0, "Car").AddComponent<Car>();
        Box("Restaurant", -5, 0, "Restaurant").AddComponent<Restaurant>();
        Obj("German", -5, 2).AddComponent<German>();

        var smoke = new GameObject[5];
        // For i from 0 to 4 the names run market, market (1) up to market (4), and 10 * i - 20
        // gives x -20, -10, 0, 10, 20. Each smoke sits one unit further up the screen and starts
        // hidden.
        for (int i = 0; i < 5; i++)
        {
            string number = i == 0 ? "" : " (" + i + ")";
            Sprite("market" + number, null, true).transform.position = new Vector3(10 * i - 20, 1, 20);
            smoke[i] = Sprite("duman" + number, null, false);
            smoke[i].transform.position = new Vector3(10 * i - 20, 1, 21);
        }
        var shopButton = Obj("ShopButton", 0, 0, "shop3");
        var shop = shopButton.AddComponent<BuyShop>();
        shopButton.AddComponent<Button>().onClick.AddListener(shop.ButtonBuy);
        // The shop's fields take the smoke from right to left: duman gets the one at x 20 and
        // duman5 the one at x -20. smoke[2] and smoke[1] also go to the two rivals below.
        Set(shop, "duman", smoke[4]);
        Set(shop, "duman1", smoke[3]);
        Set(shop, "duman2", smoke[2]);
        Set(shop, "duman4", smoke[1]);
        Set(shop, "duman5", smoke[0]);

        var notification = Obj("notification", 0, 0, active: false);
        Bot("bot", 1, 6, notification);
        Bot("bot (1)", -25, -10, notification);
        Bot("bot (2)", -25, -20, notification);
        Obj("startPoint", -25, 0, "startPoint");
        Obj("DesPoint", 60, -1, "DesPoint");
        Obj("DesPoint (1)", 60, 0, "DesPoint");
        Obj("DesPoint (2)", 60, 1, "DesPoint");
        Box("waitPoint", 8, 5.3f, "waitPoint");
        Box("myPlace", 1, 12, "myPlace").AddComponent<BotDestroy>();
        Rival<enemyScript>("enemy1", -22, -10, smoke[2]);
        Box("BotPlace1", -22, -13, "Enemy1Place").AddComponent<BotDestroy>();
        Rival<enemyScript2>("enemy2", -22, -20, smoke[1]);
        Box("BotPlace2", -22, -23, "Enemy2Place").AddComponent<BotDestroy>();

        var trash = Box("trash", 2, -4).AddComponent<grabTrash>();
        // Both trash scripts get the character as Capsule, and the grab point is the child box
        // made above.
        trash.Capsule = character;
        trash.grabPoint = grabPoint;
        Box("trashCar", -2, -4).AddComponent<trashCar>().Capsule = character;

        Obj("walker", -30, -30).AddComponent<LerpBotMove>();
        Obj("Start", -30, -30);
        Obj("Stop", 30, -30);
    }

    // A job seeker with its own yes and no buttons and salary text.
    static void Bot(string name, float x, float z, GameObject notification)
    {
        var bot = Box(name, x, z, "BotPerson");
        var move = bot.AddComponent<BotMove>();
        var money = bot.AddComponent<BotMoney>();
        Set(move, "rightObject", Sprite("walk", bot, true));
        Set(move, "middleleftObject", Sprite("stand", bot, false));
        Set(move, "curve", AnimationCurve.Linear(0, 0, 1, 1));
        Set(move, "timeMove", 0.5f);
        move.notification = notification;
        // Obj sets the parent before the position, so these children store local (0, 0, 0) and
        // follow the bot. The yes and no buttons start hidden; the salary text starts shown.
        money.yes = Obj("yes", x, z, parent: bot, active: false);
        money.no = Obj("no", x, z, parent: bot, active: false);
        move.olur = money.yes.AddComponent<Button>();
        move.olur.onClick.AddListener(move.youHired);
        move.uzgunum = money.no.AddComponent<Button>();
        move.uzgunum.onClick.AddListener(move.youReject);
        money.DialogMoney = Obj("salary", x, z, parent: bot).AddComponent<Text>();
    }

    /// <summary>
    /// T needs new() because AddComponent does. Each rival gets its own hidden notification one
    /// unit up in z, with no parent, and here the left idle sprite starts shown.
    /// </summary>
    static void Rival<T>(string name, float x, float z, GameObject smoke) where T : MonoBehaviour, new()
    {
        var rival = Box(name, x, z);
        var script = rival.AddComponent<T>();
        Set(script, "leftObject", Sprite(name + " walkLeft", rival, false));
        Set(script, "rightObject", Sprite(name + " walkRight", rival, false));
        Set(script, "middleleftObject", Sprite(name + " idleLeft", rival, true));
        Set(script, "middlerigthObject", Sprite(name + " idleRight", rival, false));
        Set(script, "duman", smoke);
        Set(script, "curve", AnimationCurve.Linear(0, 0, 1, 1));
        Set(script, "timeMove", 0.5f);
        Set(script, "notification", Obj(name + " notification", x, z + 1, active: false));
    }

    /// <summary>
    /// Every object stands at y 1. SetActive comes last, and an inactive object stays in
    /// Engine.objects but is skipped by Find, frames and triggers.
    /// </summary>
    static GameObject Obj(string name, float x, float z, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, 1, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The collider spans y 0 to 2 around y 1; size sets only its width and depth.
    /// </summary>
    static GameObject Box(string name, float x, float z, string tag = "Untagged", float size = 1)
    {
        var g = Obj(name, x, z, tag);
        g.AddComponent<Collider>().size = new Vector3(size, 2, size);
        return g;
    }

    static GameObject Sprite(string name, GameObject parent, bool active)
    {
        var p = parent == null ? new Vector3() : parent.transform.position;
        var g = Obj(name, p.x, p.z, parent: parent, active: active);
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return g;
    }

    // Sets a serialized field, private or public, as a scene's data does.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
}
