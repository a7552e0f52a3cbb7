/*
 * Tests the main menu, the pause menu, saving and preferences in GameManager, and SceneSwitcher.
 * Each test loads scene 0 (menu) or 1 (level) and acts through named buttons, key presses or
 * direct calls. It then checks menu texts, the active build index, GameManager's static fields and
 * the files in the test's data folder. bld_platform decides much of this: with 0 the game writes
 * savegame.dat, while with 2, the FreshGame default, no file is written and the menu starts on
 * Jump, Fire2 and Cancel.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Where the tests expect GameManager's save file, inside the per-test dataPath.
    /// </summary>
    string SaveFile { get { return Path.Combine(dataPath, "savegame.dat"); } }

    static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }

    [Fact]
    public void Job1_MainMenuSwitchesLanguageAndLayoutAndStartsANewGame()
    {
        // Platform 0 so that New Game writes a save; with no save yet the menu has no Continue
        // button.
        GameManager.bld_platform = 0;
        // A stored language key of 1 is read when the menu loads, so its texts start in Russian.
        PlayerPrefs.SetInt("bld_lnge", 1);
        Load(0);
        Assert.Null(Named("Continue"));
        Assert.Equal("Новая игра", Manager.mm_new.text);
        Click("English");
        Assert.Equal("Exit Game", Manager.mm_ext.text);
        Click("Русский");
        Assert.Equal("Прыжок", Manager.mm_layout2[3].text);
        // Layout hides the main menu panel and shows only the first of the three layout pages.
        Click("Layout");
        Assert.False(Manager.mm_menu0.activeSelf);
        Assert.True(Named("Layout 0").activeInHierarchy);
        Assert.False(Named("Layout 1").activeSelf);
        Assert.False(Named("Layout 2").activeSelf);
        Click("Back");
        Assert.True(Manager.mm_menu0.activeSelf);
        // Exit only raises Application.quitRequested; the menu stays usable, so the test goes on.
        Click("Exit");
        Assert.True(Application.quitRequested);

        Click("New Game");
        Assert.Contains("\"curlvl\":1", File.ReadAllText(SaveFile));
        // Starting is delayed: after 50 frames the menu is still active, and the 51st frame loads
        // level 1.
        Frames(50);
        Assert.Equal(0, Scene);
        Frames(1);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void ContinueLoadsTheSavedLevelAndSceneSwitcherLoadsTheNextScenes()
    {
        GameManager.bld_platform = 0;
        // Build index 3 is registered with an empty builder so the saved level can be loaded.
        SceneManager.Register(3, () => { });
        Load(1);
        // saveGame(3) records level 3 as the level that Continue loads.
        Manager.saveGame(3);
        Load(0);
        Click("Continue");
        // Continue uses the same 51-frame delay as New Game.
        Frames(51);
        Assert.Equal(3, Scene);

        Load(0);
        // A new SceneSwitcher for each call; playGame loads index 1 and playlvl2 loads index 3,
        // each after one frame.
        SceneSwitcher switcher = new GameObject("Switcher").AddComponent<SceneSwitcher>();
        switcher.playGame();
        Frames(1);
        Assert.Equal(1, Scene);
        switcher = new GameObject("Switcher").AddComponent<SceneSwitcher>();
        switcher.playlvl2();
        Frames(1);
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void OnPlatformTwoCancelOrJumpStartsAndFire2ContinuesWithoutFiles()
    {
        Load(0);
        // Jump is pressed once and 52 frames pass, enough for the delayed start; platform 2 leaves
        // no save file.
        Press("Jump", 52);
        Assert.Equal(1, Scene);
        Assert.False(File.Exists(SaveFile));

        // With curlvl 1, Fire2 continues into scene 1, and Cancel also ends in scene 1.
        GameManager.curlvl = 1;
        Load(0);
        Press("Fire2", 52);
        Assert.Equal(1, Scene);
        Load(0);
        Press("Cancel", 52);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void Job2_PauseMenuFreezesTheGameAndResumes()
    {
        GameManager.bld_platform = 0;
        GameManager.crystals = 3;
        Load(1);
        Frames(10);
        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.True(GameManager.paused);
        Assert.Equal("PAUSED", Manager.psd_paused.text);
        // The crystal line reads crystals out of 10, here 3 / 10.
        Assert.Equal("3 / 10", Manager.psd_crystl.text);
        Assert.Equal(0f, Hero.anim.speed);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // Pausing on platform 0 writes the save file.
        Assert.True(File.Exists(SaveFile));
        // While paused, 20 frames of forward input leave the hero at z 0; after Continue the same
        // input moves it.
        Hold("Vertical", 1f, 20);
        Assert.Equal(0f, HeroAt.z);

        Click("Continue");
        Assert.False(GameManager.paused);
        Assert.Equal(1f, Hero.anim.speed);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // Resuming writes prefs.json into the data folder.
        Assert.True(File.Exists(Path.Combine(dataPath, "prefs.json")));
        Hold("Vertical", 1f, 20);
        Assert.True(HeroAt.z > 0.5f);

        Click("Exit game");
        Assert.True(Application.quitRequested);
        // Exit level puts the hero back at (0, 1, 0) after 51 frames and leaves the save at curlvl
        // 1.
        Click("Exit level");
        Frames(51);
        Assert.Equal(new Vector3(0f, 1f, 0f), HeroAt);
        Assert.Contains("\"curlvl\":1", File.ReadAllText(SaveFile));
    }

    [Fact]
    public void PauseTextsFollowTheLanguageAndPlatformTwoSavesNothing()
    {
        // Russian texts on the default platform 2, where neither pausing nor StartNewGame writes a
        // save.
        GameManager.bld_lnge = 1;
        Load(1);
        Frames(10);
        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.Equal("ПАУЗА", Manager.psd_paused.text);
        Assert.Equal("Обратить Y", Manager.psd_invert.text);
        Assert.False(File.Exists(SaveFile));
        Manager.StartNewGame();
        Assert.False(File.Exists(SaveFile));
    }

    [Fact]
    public void Job11_SaveAndLoadKeepEveryField()
    {
        Load(1);
        GameManager.bought[2] = true;
        GameManager.has_link[1] = true;
        GameManager.has_crystal[9] = true;
        GameManager.has_bigcash = true;
        GameManager.links = 4;
        GameManager.crystals = 7;
        GameManager.cash = 1234;
        GameManager.shirt = 2;
        GameManager.kasa = 1;
        Manager.saveGame(2);

        FreshGame();
        Manager.loadGame();
        Assert.Equal(2, GameManager.curlvl);
        Assert.True(GameManager.bought[2]);
        Assert.False(GameManager.bought[3]);
        Assert.True(GameManager.has_link[1]);
        Assert.True(GameManager.has_crystal[9]);
        Assert.True(GameManager.has_bigcash);
        Assert.Equal(4, GameManager.links);
        Assert.Equal(7, GameManager.crystals);
        Assert.Equal(1234, GameManager.cash);
        Assert.Equal(2, GameManager.shirt);
        Assert.Equal(1, GameManager.kasa);

        GameManager.bld_platform = 0;
        Manager.StartNewGame();
        Manager.loadGame();
        Assert.Equal(1, GameManager.curlvl);
        Assert.Equal(0, GameManager.cash);
        Assert.Equal(0, GameManager.shirt);
        Assert.False(GameManager.has_link[1]);
    }

    [Fact]
    public void PrefsAreReadOnlyWithTheLanguageKeySavedOnResumeAndReset()
    {
        // With no bld_lnge key stored, this stored volume is not read, so music_vol keeps its
        // fresh 0.4.
        PlayerPrefs.SetFloat("music_vol", 0.9f);
        Load(1);
        Assert.Equal(0.4f, GameManager.music_vol);
        Frames(10);
        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Manager.langRus();
        GameManager.music_vol = 0.7f;
        Click("Continue");

        // Engine.Reset plus FreshGame act as a restart that keeps the data folder, so the language
        // 1 and volume 0.7 found next come from what the resume wrote.
        Engine.Reset();
        FreshGame();
        Load(1);
        Assert.Equal(1, GameManager.bld_lnge);
        Assert.Equal(0.7f, GameManager.music_vol);
        Assert.Equal("Налик: 0", Manager.cashText.text);

        // resetPrefs puts language and volume back to 0 and 0.4 and removes the stored bld_lnge
        // key.
        Manager.resetPrefs();
        Assert.Equal(0, GameManager.bld_lnge);
        Assert.Equal(0.4f, GameManager.music_vol);
        Assert.False(PlayerPrefs.HasKey("bld_lnge"));
    }
}
