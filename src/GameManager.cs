/*
 * Central per-scene controller that keeps run progress (cash, crystals, links, shop purchases,
 * level) in static fields, so the values survive scene loads. Instance fields hold UI references
 * and per-scene counters such as keys, burgers and kidsters. Pickup and trigger scripts call its
 * Add methods. Each of these updates a counter, rewrites the matching Text in the language
 * selected by bld_lnge, and plays a sound. Start loads prefs first, then sets up either the main
 * menu or the in-level pause and cash text, while Update animates the shown cash toward the real
 * value. Progress is saved as JSON to savegame.dat through saveGame and loadGame, and language and
 * music volume go to PlayerPrefs.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// Platform selector read across scripts: 2 skips save-file writes, 1 enlarges the pause panel,
    /// and keepLayoutByPlatform uses the value as an index into layout_obj.
    /// </summary>
    public static int bld_platform = 2;
    public static int bld_lnge = 0; // 0 - eng, 1 - rus

    /// <summary>
    /// Static so nextlvl can read and clear it; while true, nextlvl's scene-change countdown is
    /// frozen.
    /// </summary>
    public static bool paused = false;

    public GameObject paauseThings;

    public static float music_vol = 0.4f;

    public bool mainMenu;
    /// <summary>
    /// Level written by saveGame and read by nextlvl.mm_continue to choose the scene to load.
    /// </summary>
    public static int curlvl = 0;

    /// <summary>
    /// Slot 0 starts owned and sh_price holds the matching prices; refreshShop reads one entry per
    /// shop_price item, so the shop UI lists must not exceed six entries.
    /// </summary>
    public static bool[] bought = new bool[6] { true, false, false, false, false, false };
    public static int[] sh_price = new int[6] { 100, 1100, 1100, 1100, 1100, 1100 };
    private bool inLayoutMenu = false;

    public static bool[] has_link = new bool[6];
    /// <summary>
    /// One flag per crystal id 0 to 9; the crystals total must reach 10 to show the crystal bridge
    /// in scene 1.
    /// </summary>
    public static bool[] has_crystal = new bool[10];
    public static bool allDone = false;
    public static int links = 0;
    public static int crystals = 0;

    /// <summary>
    /// Unlike the statics, these counters start from their Inspector values on each GameManager
    /// instance.
    /// </summary>
    public int currentKeys;
    public Text keyText;
    public int currentLinks;
    public Text linksText;
    public int burgers;
    public int totalBurgers;
    public Text burgersText;
    public GameObject chainBox;
    public int kidsters;
    public Text psd_paused;
    public Text psd_contin;
    public Text psd_musvol;
    public Text psd_langug;
    public Text psd_exitlv;
    public Text psd_exitgm;
    public Text psd_crystl;
    public Text psd_invert;

    //shopText
    public Text shop_title;
    public List<Text> shop_price;
    public List<Text> shop_buy;
    public List<GameObject> shop_button;
    public List<GameObject> shop_button_dress;
    public static int cash = 0;
    public static int shirt = 0;
    public static int kasa = 0;
    public static bool has_bigcash = false;

    public Text mm_new;
    public Text mm_con;
    public Text mm_lay;
    public Text mm_ext;
    public Text mm_lng;
    public Text mm_bck;

    public List<Text> mm_layout0;
    public List<Text> mm_layout1;
    public List<Text> mm_layout2;
    /// <summary>
    /// Layout labels indexed in parallel with each mm_layout list; both arrays have seven entries.
    /// </summary>
    private string[] lays_eng = new string[] { "Pause", "Dash", "Movement", "Jump", "Attack", "Hook", "Camera" };
    private string[] lays_rus = new string[] { "Пауза", "Рывок", "Движение", "Прыжок", "Удар", "Крюк", "Камера" };

    public List<GameObject> layout_obj;

    public GameObject mm_menu0;
    public GameObject mm_menu1;

    public AudioSource source_pickedup;
    public AudioClip clip_pickedup;
    public AudioClip clip_pickedcash;
    public AudioClip clip_paused;
    public AudioSource musicSource;

    public GameObject spoo;

    public static bool isLevelChanging = false;

    public Text cashText;
    /// <summary>
    /// Value currently shown in cashText; Update moves it toward cash and sets refreshCashShow when
    /// the text must be rewritten.
    /// </summary>
    private int cashShow;
    private bool refreshCashShow;

    public GameObject crystalBridge;

    public GameObject contButton;

    public Animator anim;
    public Animator playerAnim;
    Resolution currentResolution;

    void Start()
    {
        loadPrefs();

        isLevelChanging = false;

        // No save file means nothing to continue, so the Continue button is removed.
        string destination = Application.persistentDataPath + "/savegame.dat";
        if (!File.Exists(destination))
        {      
            Destroy(contButton);
        }

        musicSource.volume = music_vol;

        currentResolution = Screen.currentResolution;

        // Build index 1 is the only scene whose shop and crystal bridge this class drives.
        if (SceneManager.GetActiveScene().buildIndex == 1) { refreshShop(); }
        if (!mainMenu)
            {
            changePauseLanguage();
            RefreshCash();
            refreshCrystals();
            }

        // Main menu: hide other platforms' layout panels, show the first menu page, then set
        // labels.
        if (mainMenu) {
            keepLayoutByPlatform();
            revertMenu();
            refreshMainMenuText();
        }

        // Starts the display at the real balance so no count-up plays on scene load.
        cashShow = cash;
        refreshCashShow = true;
        if (bld_platform == 1) { paauseThings.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f); }
        Debug.Log("sht: " +shirt);
    }

    void Update()
    {
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            // The bridge is hidden by zero scale rather than deactivated, and it is checked every
            // frame, so it appears on the frame the tenth crystal is counted.
            if (crystals >= 10) { crystalBridge.transform.localScale = new Vector3(1f, 1f, 1f); }
            else { crystalBridge.transform.localScale = Vector3.zero; }
        }
        if (cashShow != cash)
        {
            // Lerp with t = deltaTime*10 closes that fraction of the gap, e.g. going from 0 toward
            // 100 with a deltaTime of 0.016 gives 16; Lerp clamps t at 1, so a frame of 0.1 s or
            // longer jumps straight to cash.
            int nextShow = Mathf.RoundToInt(Mathf.Lerp(cashShow, cash, Time.deltaTime * 10));
            // Rounding can stall near the target (97 toward 100 gives 97.48, which rounds to 97),
            // so a one-unit step is forced.
            if (nextShow == cashShow) { nextShow = cashShow + (cash > cashShow ? 1 : -1); }
            cashShow = nextShow;
            // Within two below cash the display snaps to cash; when the display is above cash this
            // test already holds, so decreases land in a single frame.
            if (cashShow >= cash - 2) { cashShow = cash; }
            refreshCashShow = true;
        }
        // RefreshCash clears the flag, so the text is rewritten only when cashShow changed or
        // Start asked for it.
        if (refreshCashShow) { RefreshCash(); }
    }

    public void exitApp() {
        Application.Quit();
    }

    public void toggleFullScreen() {
        Screen.fullScreen = !Screen.fullScreen;
    }

    public void lvlChanging() {
        isLevelChanging = true;
    }

    /// <summary>
    /// Toggles pause. Pausing refreshes the crystal counter, freezes the player animator, frees the
    /// cursor and rewrites the save at curlvl. Resuming relocks the cursor and stores language and
    /// volume in PlayerPrefs.
    /// </summary>
    public void doPause()
    {
        paused = !paused;

        Cursor.visible = paused;

        anim.SetBool("paused", paused);
        source_pickedup.PlayOneShot(clip_paused);

        if (paused)
        {
            refreshCrystals();
            playerAnim.speed = 0f;
            Cursor.lockState = CursorLockMode.None;
            if (bld_platform != 2) { saveGame(curlvl); }
        }
        else
        {
            playerAnim.speed = 1f;
            Cursor.lockState = CursorLockMode.Locked;
            savePrefs();
        }

        // Clears the UI selection so the button used to pause or resume is not left selected.
        EventSystem.current.SetSelectedGameObject(null);
    }

    public void AddKey(int keystoadd)
    {
        currentKeys = currentKeys + keystoadd;
        if (bld_lnge == 0) {keyText.text = "Keys: " + currentKeys + " / 5";}
        if (bld_lnge == 1) { keyText.text = "Ключи: " + currentKeys + " из 5"; }
        source_pickedup.PlayOneShot(clip_pickedup);
    }

    /// <summary>
    /// cash changes at once, but the text shows cashShow, which Update then animates toward the new
    /// total; bigcash can only set has_bigcash, never clear it.
    /// </summary>
    public void AddCash(int cashtoadd, bool bigcash = false)
    {
        cash = cash + cashtoadd;
        RefreshCash();
        source_pickedup.PlayOneShot(clip_pickedcash);
        if (bigcash) { has_bigcash = true; }
    }

    /// <summary>
    /// Shows cashShow, not cash; the text is left alone in the main menu or for languages other
    /// than 0 and 1.
    /// </summary>
    public void RefreshCash()
    {
        if (bld_lnge == 0 && !mainMenu) { cashText.text = "Cash: " + cashShow; }
        if (bld_lnge == 1 && !mainMenu) { cashText.text = "Налик: " + cashShow; }
        refreshCashShow = false;
    }

    /// <summary>
    /// id indexes has_link (six entries), so ids outside 0 to 5 throw. The flag stops Link objects
    /// from reappearing, currentLinks feeds Gater in this scene, and the static links gates nextlvl
    /// exits; a repeated id still increments both counts.
    /// </summary>
    public void AddLink(int id)
    {
        has_link[id] = true;
        currentLinks = currentLinks + 1;
        links = links + 1;
        if (bld_lnge == 0) { linksText.text = "Links: " + currentLinks + " / 3"; }
        if (bld_lnge == 1) { linksText.text = "Звенья: " + currentLinks + " из 3"; }
        source_pickedup.PlayOneShot(clip_pickedup);
    }

    /// <summary>
    /// Passes the new total to the Spooder on spoo; past two, the key text is cleared and no sound
    /// plays.
    /// </summary>
    public void AddKids()
    {
        kidsters = kidsters + 1;
        spoo.GetComponent<Spooder>().changeKids(kidsters);
        if (kidsters > 2) { keyText.text = string.Empty; }
        else
        {
            if (bld_lnge == 0) { keyText.text = "Spooders: " + kidsters + " / 2"; }
            if (bld_lnge == 1) { keyText.text = "Павуки: " + kidsters + " из 2"; }
            source_pickedup.PlayOneShot(clip_pickedup);
        }
    }

    /// <summary>
    /// burgers is the count held and drops with removeBurger, while totalBurgers only grows; Gater
    /// needs totalBurgers of at least 2 and burgers back at 0.
    /// </summary>
    public void AddBurger(int burgerstoadd)
    {
        burgers = burgers + burgerstoadd;
        totalBurgers = totalBurgers + burgerstoadd;
        if (bld_lnge == 0) { burgersText.text = "Artefacts: " + burgers; }
        if (bld_lnge == 1) { burgersText.text = "Артефакты: " + burgers; }
        source_pickedup.PlayOneShot(clip_pickedup);
    }

    /// <summary>
    /// No lower bound is applied here.
    /// </summary>
    public void removeBurger() {
        burgers = burgers - 1;
        if (bld_lnge == 0) { burgersText.text = "Artefacts: " + burgers; }
        if (bld_lnge == 1) { burgersText.text = "Артефакты: " + burgers; }
    }

    public void destroyChainBox()
    {
        // Acts on the first ChainBox found; with none in the scene FindObjectOfType returns null
        // and the call throws.
        FindObjectOfType<ChainBox>().destroyIT();
    }

    public void langEng() {
        changeLanguage(0);
    }

    public void langRus() {
        changeLanguage(1);
    }

    /// <summary>
    /// Only labels for the current context are refreshed; the choice reaches PlayerPrefs on the
    /// next resume from pause.
    /// </summary>
    public void changeLanguage(int lang) {
        bld_lnge = lang;
        if (mainMenu) {
            refreshMainMenuText();
        }
        changePauseLanguage();
    }

    public void changePauseLanguage() {
        if (bld_lnge == 0 && !mainMenu)
        {
            psd_paused.text = "PAUSED";
            psd_contin.text = "Continue";
            psd_musvol.text = "Music vol.";
            psd_langug.text = "Language";
            psd_exitlv.text = "Exit level";
            psd_exitgm.text = "Exit game";
            psd_invert.text = "Invert Y";
        }
        else if (bld_lnge == 1 && !mainMenu)
        {
            psd_paused.text = "ПАУЗА";
            psd_contin.text = "Продолжить";
            psd_musvol.text = "Громкость муз.";
            psd_langug.text = "Язык";
            psd_exitlv.text = "Покинуть уровень";
            psd_exitgm.text = "Выйти из игры";
            psd_invert.text = "Обратить Y";
        }
    }

    /// <summary>
    /// A bought slot shows the owned label and has its button deactivated; any other slot gets the
    /// buy label and a dollar price. Nothing here reactivates a button.
    /// </summary>
    public void refreshShop()
    {
        if (bld_lnge == 0 && !mainMenu) {
            shop_title.text = "SHOP";
            for (int i = 0; i < shop_price.Count; i++) {
                if (bought[i]) {
                    shop_price[i].text = "Bought";
                    shop_button[i].SetActive(false); }

                else {
                    shop_buy[i].text = "Buy";
                    shop_price[i].text = "$" + sh_price[i];
                }
            }
        }
        else if (bld_lnge == 1 && !mainMenu)
        {
            shop_title.text = "МАГАЗИН";
            for (int i = 0; i < shop_price.Count; i++) {
                if (bought[i])
                {
                    shop_price[i].text = "Есть";
                    shop_button[i].SetActive(false);
                }

                else
                {
                    shop_buy[i].text = "Купить";
                    shop_price[i].text = "$" + sh_price[i];
                }
            }
        }
    }

    public void doShop() {
        refreshShop();
    }

    public void undoShop() {
 
    }

    /// <summary>
    /// id must be 0 to 9; a repeated id counts twice toward the 10 needed for the bridge.
    /// </summary>
    public void AddCrystal(int id) {
        has_crystal[id] = true;
        crystals = crystals + 1;
        refreshCrystals();
    }

    public void refreshCrystals() {
        psd_crystl.text = crystals + " / 10";
    }

    void refreshMainMenuText() {
        if (bld_lnge == 0 && mainMenu) {
            mm_new.text = "New Game";
            mm_con.text = "Continue";
            mm_lay.text = "Layout";
            mm_lng.text = "Language";
            mm_ext.text = "Exit Game";
            mm_bck.text = "Back";
            // Bounded by mm_layout0's count; mm_layout1 and mm_layout2 need at least as many
            // entries, and no more than seven.
            for (int i = 0; i < mm_layout0.Count; i++)
            {
                mm_layout0[i].text = lays_eng[i];
                mm_layout1[i].text = lays_eng[i];
                mm_layout2[i].text = lays_eng[i];
            }

        }
        else if (bld_lnge == 1 && mainMenu) {
            mm_new.text = "Новая игра";
            mm_con.text = "Продолжить";
            mm_lay.text = "Управление";
            mm_lng.text = "Язык";
            mm_ext.text = "Выйти из игры";
            mm_bck.text = "Назад";
            for (int i = 0; i < mm_layout0.Count; i++)
            {
                mm_layout0[i].text = lays_rus[i];
                mm_layout1[i].text = lays_rus[i];
                mm_layout2[i].text = lays_rus[i];
            }
        }
    }

    /// <summary>
    /// Leaves only layout_obj[bld_platform] active; if the list is shorter than bld_platform + 1,
    /// every panel is hidden.
    /// </summary>
    void keepLayoutByPlatform() {
        for (int i = 0; i < layout_obj.Count; i++) {
            if (i != bld_platform) { layout_obj[i].SetActive(false); }
        }
    }

    /// <summary>
    /// Button handler that flips between the main page (mm_menu0) and the layout page (mm_menu1).
    /// </summary>
    public void revertLayoutMenuButton() {
        inLayoutMenu = !inLayoutMenu;
        revertMenu();
    }

    void revertMenu() {
        if (inLayoutMenu == true)
        {
            mm_menu0.SetActive(false);
            mm_menu1.SetActive(true);
        }
        else
        {
            mm_menu0.SetActive(true);
            mm_menu1.SetActive(false);
        }
    }

    void savePrefs() {
        PlayerPrefs.SetInt("bld_lnge", bld_lnge);
        PlayerPrefs.SetFloat("music_vol", music_vol);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// music_vol is read only when bld_lnge exists, because savePrefs writes both together; with no
    /// prefs the static defaults stay.
    /// </summary>
    public void loadPrefs() {
        if (PlayerPrefs.HasKey("bld_lnge"))
        {
            bld_lnge = PlayerPrefs.GetInt("bld_lnge");
            music_vol = PlayerPrefs.GetFloat("music_vol");
        }
    }

    public void resetPrefs() {
        // Deletes every PlayerPrefs key, not only these two, then restores the in-memory defaults.
        PlayerPrefs.DeleteAll();
        bld_lnge = 0;
        music_vol = 0.4f;
    }

    /// <summary>
    /// curlvl is set before writing so memory and file agree on the level to resume;
    /// File.WriteAllText replaces any earlier save.
    /// </summary>
    public void saveGame(int nextLvl) {
        curlvl = nextLvl;

        GameData data = new GameData();

        data.curlvl = curlvl;
        data.bought = bought;
        data.has_link = has_link;
        data.has_crystal = has_crystal;
        data.has_bigcash = has_bigcash;
        data.links = links;
        data.crystals = crystals;
        data.cash = cash;
        data.shirt = shirt;
        data.kasa = kasa;

        string destination = Application.persistentDataPath + "/savegame.dat";
        File.WriteAllText(destination, JsonUtility.ToJson(data));
    }

    public void loadGame() {
        string destination = Application.persistentDataPath + "/savegame.dat";

        // Without a file, the static progress stays as it is.
        if(File.Exists(destination)) 
        { 
            GameData data = JsonUtility.FromJson<GameData>(File.ReadAllText(destination));

            curlvl = data.curlvl;
            bought = data.bought;
            has_link = data.has_link;
            has_crystal = data.has_crystal;
            has_bigcash = data.has_bigcash;
            links = data.links;
            crystals = data.crystals;
            cash = data.cash;
            shirt = data.shirt;
            kasa = data.kasa;
        }
    }

    /// <summary>
    /// Writes a fresh save with level 1 and empty progress; the static fields in memory are not
    /// changed here, and on platform 2 nothing is written.
    /// </summary>
    public void StartNewGame() {
        GameData data = new GameData();
        data.curlvl = 1;
        data.bought = new bool[6] { true, false, false, false, false, false };
        data.has_link = new bool[6] { false, false, false, false, false, false };
        data.has_crystal = new bool[10] { false, false, false, false, false, false, false, false, false, false };
        data.links = 0;
        data.crystals = 0;
        data.cash = 0;
        if (bld_platform != 2 ) { data.shirt = 0; }
        data.kasa = 0;

        if (bld_platform != 2) { SaveGameDataNew(data); }
    }

    public void SaveGameDataNew(GameData data)
    {
        string destination = Application.persistentDataPath + "/savegame.dat";
        File.WriteAllText(destination, JsonUtility.ToJson(data));
    }
}
