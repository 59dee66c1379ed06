// The scenes in the order the scripts load them (0 the main menu, 1 to 10 the levels, 11 the
// tutorial), built in code with only the objects that the scripts reference.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    /// <summary>
    /// One code per level, indexed by n - 1. The same entry goes to the ShowPassword text and to
    /// the keypad, so the hint shows the code that opens that level's keypad.
    /// </summary>
    static readonly string[] passwords = { "1234", "4821", "7350", "2964", "5179", "8402", "3617", "9085", "6243", "1538" };

    /// <summary>
    /// Objects begin active, and a null parent leaves them at the root. Deactivating comes after
    /// the parent is set.
    /// </summary>
    static GameObject New(string name, bool active = true, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        if (!active) o.SetActive(false);
        return o;
    }

    static Text Label(string name, GameObject parent = null) => New(name, true, parent).AddComponent<Text>();

    static GameObject Camera()
    {
        var o = New("Camera");
        o.AddComponent<AudioSource>();
        return o;
    }

    public static void Menu()
    {
        // Menu is active, so a script's Awake runs inside AddComponent, before the fields below
        // are set. Start comes with the next frame, after the builder has finished.
        var menu = New("Menu").AddComponent<menuManager>();
        menu.home = New("Home");
        menu.exit = New("Exit", false);
        menu.help = New("Help", false);
        menu.levels = New("Levels", false);
        menu.soundon = New("SoundOn");
        menu.soundoff = New("SoundOff");
        menu.cam = Camera();

        // Levels is inactive, so these two scripts wake only when it is first shown. Its children
        // are active themselves but not activeInHierarchy, so Find can't see them until then.
        var list = menu.levels.AddComponent<levelSelection>();
        var pages = menu.levels.AddComponent<level>();
        // Index 0 holds Lock1, the first level's lock; the pages follow the same order.
        list.locks = Enumerable.Range(1, 10).Select(n => New("Lock" + n, true, menu.levels)).ToArray();
        pages.levels = Enumerable.Range(1, 10).Select(n => New("Page" + n, true, menu.levels)).ToArray();
        list.loadingPannel = New("Loading", true, menu.levels);
        pages.left = New("Left", true, menu.levels);
        pages.right = New("Right", true, menu.levels);

        var helpPages = menu.help.AddComponent<help>();
        helpPages.levels = new[] { New("HelpPage1", true, menu.help), New("HelpPage2", true, menu.help) };
        helpPages.left = New("HelpLeft", true, menu.help);
        helpPages.right = New("HelpRight", true, menu.help);
    }

    public static void Level(int n)
    {
        var manager = New("GameManager").AddComponent<GameManager>();
        // Both scripts sit on the GameManager object, so call GameManager reaches a method of
        // either one, with GameManager's tried first.
        var enemies = manager.gameObject.AddComponent<Enemies>();
        // Three enemies, which is why the tests expect Total to read 3.
        enemies.Enemis = new[] { New("Enemy1"), New("Enemy2"), New("Enemy3") };
        manager.Gameplay = New("Gameplay");
        manager.EnemyKilled = Label("Killed", manager.Gameplay);
        enemies.totalEnem = Label("Total", manager.Gameplay);
        manager.map = New("Map");
        manager.pausePannel = New("Pause");
        manager.winPannel = New("Win");
        manager.loosePannel = New("Lose");
        manager.passwordTxt = New("PasswordHint");
        manager.showPass = New("ShowPassword");
        manager.showPass.AddComponent<Text>().text = passwords[n - 1];
        manager.shootBarrels = New("ShootBarrels", false);
        manager.adsPaannel = New("Ads", false);
        // The Ads panel carries the text itself, which the tests read under the name Ads.
        manager.txtAd = manager.adsPaannel.AddComponent<Text>();
        manager.btnVideo = New("VideoButton", true, manager.adsPaannel);
        manager.cam = Camera();
        New("LevelDesignedObjects").AddComponent<EnvirementDont>();

        manager.player = New("Player");
        manager.player.AddComponent<FPSPlayer>();
        manager.player.AddComponent<WeaponBehavior>();
        manager.barral = New("Barrel");
        // The barrel stands 30 along z. A player moved to z 15 is exactly 15 units away; one at z
        // 14 is 16 away.
        manager.barral.transform.position = new Vector3(0, 0, 30);

        // The cage starts hidden with its Animator and minimap item off; the tests see these
        // switched on later.
        manager.cage = New("Cage", false);
        var cage = manager.cage.AddComponent<cageScript>();
        manager.cage.AddComponent<Animator>().enabled = false;
        manager.cage.AddComponent<bl_MiniMapItem>().enabled = false;
        cage.people = new[] { New("Person1"), New("Person2") };
        foreach (var person in cage.people)
        {
            person.AddComponent<Animation>();
            person.AddComponent<publicanim>();
        }

        // The keypad is hidden and its Text sits on the same object, so its script's Awake waits
        // until the keypad is shown.
        var keypad = New("Keypad", false).AddComponent<password>();
        keypad.passwordtxt = keypad.gameObject.AddComponent<Text>();
        keypad.pass = passwords[n - 1];
        keypad.cage = manager.cage;
        keypad.cam = New("CutsceneCamera", false);
        keypad.controls = New("Controls");
        // The manager and the keypad both point at the keypad object itself as the password panel.
        keypad.passwordPannel = manager.passwordPannel = keypad.gameObject;
        keypad.thanks = New("Thanks", false);
        keypad.playerrr = new[] { manager.player };
    }

    public static void Tutorial()
    {
        var demo = New("Tutorial").AddComponent<demoScript>();
        // Six hidden hints, in the order the tutorial steps through them.
        demo.demoThings = new[] { "Move", "Look", "Run", "Zoom", "Fire", "Weapon" }.Select(name => New(name, false)).ToArray();
        demo.txtDemo = Label("Hint");
        demo.Loading = New("Loading", false);
        // Levels and the tutorial both build this object. The tests check that none is left in the
        // menu after either.
        New("LevelDesignedObjects").AddComponent<EnvirementDont>();
    }
}
