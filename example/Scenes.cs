/*
 * Builds the objects of the two build scenes in code and registers each builder with SceneManager
 * under its build index. Small helpers make named objects, trigger or solid boxes, text labels,
 * and buttons wired to a listener. Every behaviour added through Add is remembered in a shared
 * list. Each builder first sets the fields the game's behaviours read, then calls Fill last. Fill
 * gives each still-null public engine-type field of the remembered behaviours a placeholder, then
 * empties the list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's other part: builds build scene 0 (the main menu) and 1 (the hub) as a Unity scene
/// would hold them. References that no job reads get blank placeholder objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds the behaviours added through Add since the last Fill. Because Fill empties it,
    /// behaviours from one scene build are never filled again by the next.
    /// </summary>
    static readonly List<MonoBehaviour> made = new List<MonoBehaviour>();

    public static void Register()
    {
        SceneManager.Register(0, Menu);
        SceneManager.Register(1, Hub);
    }

    public static T Add<T>(GameObject gameObject) where T : MonoBehaviour, new()
    {
        T behaviour = gameObject.AddComponent<T>();
        // Components added straight through AddComponent, such as Button, Text or Camera, stay out
        // of this list, so Fill never touches their fields.
        made.Add(behaviour);
        return behaviour;
    }

    public static GameObject Make(string name, Vector3 position, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        // With no parent the object is a root. A parent ties the object's activeInHierarchy to the
        // parent's, which is what Program's Active and Print check.
        if (parent != null) { gameObject.transform.parent = parent.transform; }
        return gameObject;
    }

    public static GameObject Box(string name, Vector3 position, Vector3 size, bool isTrigger)
    {
        GameObject gameObject = Make(name, position);
        Collider collider = gameObject.AddComponent<Collider>();
        collider.size = size;
        // A trigger box only reports overlaps. A solid one, such as Ground, takes part in the
        // frame loop's contact pass only when a Rigidbody sits on one of the two touching objects.
        collider.isTrigger = isTrigger;
        return gameObject;
    }

    public static Text Label(GameObject gameObject, string text)
    {
        Text label = gameObject.AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        GameObject gameObject = Make(name, Vector3.zero, parent);
        // The method group is bound when the scene is built, so the listener always calls the
        // behaviour instance passed in, such as this scene's GameManager.
        gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return gameObject;
    }

    /// <summary>
    /// Gives every unassigned engine reference of the behaviours made since the last call a fresh
    /// placeholder, and every unassigned list or array an empty one.
    /// </summary>
    public static void Fill()
    {
        foreach (MonoBehaviour behaviour in made)
        {
            // Only public instance fields are looked at; non-public fields are left as the
            // behaviour sets them.
            foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type type = field.FieldType;
                // Fields already set are kept, so values assigned by the builders before Fill
                // always win over placeholders.
                if (field.GetValue(behaviour) != null) { continue; }
                if (type == typeof(GameObject)) { field.SetValue(behaviour, new GameObject(field.Name)); }
                else if (type == typeof(Transform)) { field.SetValue(behaviour, new GameObject(field.Name).transform); }
                else if (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly)
                {
                    GameObject placeholder = new GameObject(field.Name);
                    // A placeholder body or collider takes no part in physics.
                    placeholder.SetActive(!typeof(Collider).IsAssignableFrom(type) && type != typeof(Rigidbody));
                    // AddComponent<T> is generic, so it is called through reflection with the
                    // field's type. For example, a null AudioSource field named src gets a new
                    // object "src" holding a fresh AudioSource.
                    field.SetValue(behaviour, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(placeholder, null));
                }
                else if (type.IsArray) { field.SetValue(behaviour, Array.CreateInstance(type.GetElementType(), 0)); }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) { field.SetValue(behaviour, Activator.CreateInstance(type)); }
            }
        }
        // Clearing here lets the next builder's Add calls start a fresh list.
        made.Clear();
    }

    static List<Text> Layout(GameObject panel, string[] names)
    {
        List<Text> texts = new List<Text>();
        // Makes one child of the panel per name, each labelled with its own name, and returns the
        // labels in the same order as names.
        foreach (string name in names) { texts.Add(Label(Make(name, Vector3.zero, panel), name)); }
        return texts;
    }

    /// <summary>
    /// Build scene 0: the main menu's two panels, its buttons and the loading screen's nextlvl.
    /// </summary>
    public static void Menu()
    {
        GameManager manager = Add<GameManager>(new GameObject("GameManager"));
        // Both are added through Add so that Fill covers their unassigned fields.
        nextlvl next = Add<nextlvl>(new GameObject("nextlvl"));
        manager.mainMenu = true;
        // These two panels are roots and the buttons below are their children, so a panel's active
        // state decides whether click can reach its buttons.
        manager.mm_menu0 = new GameObject("Menu");
        manager.mm_menu1 = new GameObject("Layout menu");
        // Label puts the Text on the button's own object, so Print shows each caption under the
        // button's name.
        manager.mm_new = Label(Button("New Game", manager.mm_menu0, next.mm_newGame), "New Game");
        manager.contButton = Button("Continue", manager.mm_menu0, next.mm_continue);
        // contButton keeps the button object itself, while mm_con keeps only its label.
        manager.mm_con = Label(manager.contButton, "Continue");
        manager.mm_lay = Label(Button("Layout", manager.mm_menu0, manager.revertLayoutMenuButton), "Layout");
        // Language is a plain label with no Button, so "click Language" reports that no active
        // button exists.
        manager.mm_lng = Label(Make("Language", Vector3.zero, manager.mm_menu0), "Language");
        Label(Button("English", manager.mm_menu0, manager.langEng), "English");
        // Clicking this button needs its Cyrillic name typed exactly.
        Label(Button("Русский", manager.mm_menu0, manager.langRus), "Русский");
        manager.mm_ext = Label(Button("Exit", manager.mm_menu0, manager.exitApp), "Exit Game");
        manager.mm_bck = Label(Button("Back", manager.mm_menu1, manager.revertLayoutMenuButton), "Back");
        string[] controls = { "Pause", "Dash", "Movement", "Jump", "Attack", "Hook", "Camera" };
        manager.layout_obj = new List<GameObject>();
        // Each of the three layout objects gets seven labels in the order of controls; for
        // example, mm_layout1[2] is the Movement label under Layout 1.
        for (int i = 0; i < 3; i++) { manager.layout_obj.Add(Make("Layout " + i, Vector3.zero, manager.mm_menu1)); }
        manager.mm_layout0 = Layout(manager.layout_obj[0], controls);
        manager.mm_layout1 = Layout(manager.layout_obj[1], controls);
        manager.mm_layout2 = Layout(manager.layout_obj[2], controls);
        // Fill comes last so it sees every field set above.
        Fill();
    }

    /// <summary>
    /// Build scene 1: the hub with the hero, the orbit camera, the HUD and pause menu, the shop, a
    /// key and cash ahead of the hero and a checkpoint under it.
    /// </summary>
    public static void Hub()
    {
        // The ground is 200 wide and 1 thick, centred at y -0.5, so its top lies at y 0.
        Box("Ground", new Vector3(0f, -0.5f, 0f), new Vector3(200f, 1f, 200f), false);

        GameObject hero = Make("Player", new Vector3(0f, 1f, 0f));
        hero.tag = "Player";
        // The CharacterController is added directly, not through Add. The contact pass counts it
        // as a body, which lets triggers on the hero or its children meet triggers without a body.
        hero.AddComponent<CharacterController>();
        PlayerController player = Add<PlayerController>(hero);
        player.moveSpeed = 8f;
        player.jumpForce = 67f;
        player.gravityScale = 30f;
        player.jumpPressedTime = 0.2f;
        player.rush = 10f;
        player.hasDash = true;
        player.steepSlopeAngle = 50f;
        // playerModel is a child of the hero and torso is a child of playerModel. The same torso
        // is handed to the camera below as playerTorso.
        player.playerModel = Make("Model", hero.transform.position, hero);
        player.anim = player.playerModel.AddComponent<Animator>();
        GameObject torso = Make("Torso", hero.transform.position, player.playerModel);
        player.torsoObjects = new List<GameObject>();
        player.rightHandObjects = new List<GameObject>();
        player.leftHandObjects = new List<GameObject>();
        // Each pass adds item i to all three lists, so costume i and hand objects i share an
        // index.
        for (int i = 0; i < 6; i++)
        {
            player.torsoObjects.Add(Make("Costume " + i, hero.transform.position, torso));
            player.rightHandObjects.Add(Make("Right hand " + i, hero.transform.position, player.playerModel));
            player.leftHandObjects.Add(Make("Left hand " + i, hero.transform.position, player.playerModel));
        }
        // The four hearts and four hit clips are made here, because Fill would only give an empty
        // array or list.
        player.heartImages = new Image[4];
        for (int i = 0; i < 4; i++) { player.heartImages[i] = new GameObject("Heart " + i).AddComponent<Image>(); }
        player.clip_ph_hit = new List<AudioClip> { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };

        GameObject hook = Box("Hook", hero.transform.position, new Vector3(1f, 1f, 1f), true);
        // The hook's Rigidbody has gravity off, so the frame loop moves it only by its velocity,
        // and its trigger counts as having a body.
        hook.AddComponent<Rigidbody>().useGravity = false;
        Add<Hook>(hook).playerOne = hero;
        // Hook and HookCollider sit on the same object, and each is given the hero separately.
        Add<HookCollider>(hook).playerOne = hero;
        player.hook = hook.transform;
        player.hooker = hook;
        GameObject sword = Box("Weapon", hero.transform.position + new Vector3(0f, 0f, 0.8f), new Vector3(0.6f, 0.6f, 0.6f), true);
        sword.tag = "playerWeapon";
        // Once under the model, the sword is below the hero's CharacterController, so the contact
        // pass treats its trigger as having a body.
        sword.transform.parent = player.playerModel.transform;
        Add<weapon>(sword);

        GameObject cameraObject = Make("Main Camera", new Vector3(0f, 3f, -6f));
        // The MainCamera tag together with the enabled Camera added below is what lets Camera.main
        // find this camera.
        cameraObject.tag = "MainCamera";
        Camera mainCamera = cameraObject.AddComponent<Camera>();
        CameraController orbit = Add<CameraController>(cameraObject);
        orbit.playerOne = hero;
        orbit.playerTorso = torso;
        orbit.targetPlayer = hero.transform;
        orbit.pivot = new GameObject("Pivot").transform;
        orbit.pivot2 = new GameObject("Pivot yaw").transform;
        orbit.hook = hook.transform;
        orbit.rotateSpeed = 120f;
        orbit.rotateSpeedY = 120f;
        orbit.cameraYOffset = 1f;
        orbit.main = true;
        // The hero gets the very pivot transforms the camera holds, so both read the same pair.
        player.pivot1 = orbit.pivot;
        player.pivot2 = orbit.pivot2;

        GameManager manager = Add<GameManager>(new GameObject("GameManager"));
        manager.playerAnim = player.anim;
        manager.paauseThings = new GameObject("Pause menu");
        // This nextlvl is only the target of the Exit level button's listener.
        nextlvl toHub = Add<nextlvl>(new GameObject("Exit to hub"));
        manager.psd_contin = Label(Button("Continue", manager.paauseThings, manager.doPause), "Continue");
        manager.psd_invert = Label(Button("Invert Y", manager.paauseThings, orbit.doInvertY), "Invert Y");
        manager.psd_exitlv = Label(Button("Exit level", manager.paauseThings, toHub.exit2hub), "Exit level");
        manager.psd_exitgm = Label(Button("Exit game", manager.paauseThings, manager.exitApp), "Exit game");
        Label(Button("English", manager.paauseThings, manager.langEng), "English");
        Label(Button("Русский", manager.paauseThings, manager.langRus), "Русский");
        AudioPaused music = Add<AudioPaused>(Make("Music", Vector3.zero, manager.paauseThings));
        // One AudioSource is shared by the music behaviour and the manager.
        music.musicSource = manager.musicSource = new GameObject("Music source").AddComponent<AudioSource>();
        music.volumeSlider = Make("Music slider", Vector3.zero, manager.paauseThings).AddComponent<Slider>();
        // "slide Music slider 0.3" sets this slider's value and fires onValueChanged, which
        // reaches SetVolume.
        music.volumeSlider.onValueChanged.AddListener(music.SetVolume);

        // The shop box is 3 units wide and centred at x 12, so it spans x 10.5 to 13.5, clear of
        // the hero at the origin.
        GameObject shop = Box("Shop", new Vector3(12f, 1f, 0f), new Vector3(3f, 3f, 3f), true);
        ShopActivator activator = Add<ShopActivator>(shop);
        activator.camM = mainCamera;
        activator.player = hero;
        activator.shop_button = new List<Button>();
        activator.shop_button_dress = new List<Button>();
        manager.shop_price = new List<Text>();
        manager.shop_buy = new List<Text>();
        manager.shop_button = new List<GameObject>();
        manager.shop_button_dress = new List<GameObject>();
        // For slot i, the Buy object goes into manager.shop_button and its Button into
        // activator.shop_button, so the two lists stay index-aligned. The same holds for the Dress
        // objects.
        for (int i = 0; i < 6; i++)
        {
            // The price and buy labels start empty, so Print skips them until the game writes text
            // into them.
            manager.shop_price.Add(Label(new GameObject("Price " + i), string.Empty));
            GameObject buy = Make("Buy " + i, Vector3.zero);
            GameObject dress = Make("Dress " + i, Vector3.zero);
            manager.shop_buy.Add(Label(buy, string.Empty));
            manager.shop_button.Add(buy);
            manager.shop_button_dress.Add(dress);
            activator.shop_button.Add(buy.AddComponent<Button>());
            activator.shop_button_dress.Add(dress.AddComponent<Button>());
        }

        // The key lies at z 3 and the cash at z 6, straight ahead of the hero along +z, with
        // values 1 and 50.
        Add<KeyPickup>(Box("Key", new Vector3(0f, 1f, 3f), new Vector3(1f, 1f, 1f), true)).value = 1;
        Add<CashPickup>(Box("Cash", new Vector3(0f, 1f, 6f), new Vector3(1f, 1f, 1f), true)).value = 50;
        // This 2-unit box is centred on the hero's start, spanning y 0 to 2, so the hero begins
        // inside it.
        Add<CheckPoint>(Box("CheckPoint", hero.transform.position, new Vector3(2f, 2f, 2f), true));
        Fill();
    }
}
