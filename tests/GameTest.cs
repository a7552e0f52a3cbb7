/*
 * Gives each xUnit test a fresh temporary save folder, a cleared engine, reset GameManager static
 * fields and registered scenes, and clears the engine and deletes the folder again in Dispose. The
 * game keeps its state in static fields, so the assembly attribute runs the tests one at a time
 * and no two tests touch those fields together. Tests drive play through Load, Frames, Press and
 * Hold, which set input and then advance whole frames. They inspect the results through Find,
 * Named, Private and the Hero, Manager and HeroAt shortcuts.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine, save folder and game state for each test, and the player's ways to act.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Each test instance makes its own new temp directory, so save files one test writes are not
    /// seen by the next; Dispose deletes it recursively.
    /// </summary>
    protected readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Engine.Reset();
        // Set before FreshGame and any Load, so the files the tests look for (savegame.dat,
        // prefs.json) are written under dataPath.
        Application.persistentDataPath = dataPath;
        FreshGame();
        Scenes.Register();
    }

    /// <summary>
    /// The game's static state as a new process starts it.
    /// </summary>
    protected static void FreshGame()
    {
        GameManager.bld_platform = 2;
        GameManager.bld_lnge = 0;
        GameManager.paused = false;
        GameManager.music_vol = 0.4f;
        GameManager.curlvl = 0;
        // Item 0 starts owned, which lets the shop tests dress index 0 without buying it.
        GameManager.bought = new bool[6] { true, false, false, false, false, false };
        GameManager.has_link = new bool[6];
        GameManager.has_crystal = new bool[10];
        GameManager.allDone = false;
        GameManager.links = 0;
        GameManager.crystals = 0;
        GameManager.cash = 0;
        GameManager.shirt = 0;
        GameManager.kasa = 0;
        GameManager.has_bigcash = false;
        GameManager.isLevelChanging = false;
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(dataPath, true);
    }

    protected static void Load(int buildIndex)
    {
        SceneManager.Load(buildIndex);
        // Runs one frame straight after the load, so a test sees the scene after its first update.
        Engine.Frame();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) { Engine.Frame(); }
    }

    protected static void Press(string button, int frames = 1)
    {
        Input.PressButton(button);
        Frames(frames);
    }

    protected static void Hold(string axis, float value, int frames)
    {
        Input.SetAxis(axis, value);
        Frames(frames);
        // The axis goes back to 0 afterwards, so later frames get no movement input unless a test
        // sets it again.
        Input.SetAxis(axis, 0f);
    }

    protected static T Find<T>() where T : class
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static GameObject Named(string name)
    {
        foreach (GameObject gameObject in Engine.Objects)
        {
            // The first object with an exactly equal name wins; tests use the null result to check
            // that an object was destroyed.
            if (gameObject.name == name) { return gameObject; }
        }
        return null;
    }

    protected static void Click(string name)
    {
        // A null from Named or a missing Button makes this throw, so a wrong button name fails the
        // test at once.
        Named(name).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// A trigger box with a script on it, its unset references given placeholders; it starts on
    /// the next frame.
    /// </summary>
    protected static T Put<T>(Vector3 position, float size = 1f, string tag = "Untagged") where T : MonoBehaviour, new()
    {
        GameObject gameObject = Scenes.Box(typeof(T).Name, position, new Vector3(size, size, size), true);
        gameObject.tag = tag;
        T behaviour = Scenes.Add<T>(gameObject);
        return behaviour;
    }

    protected static object Private(object target, string field)
    {
        // GetField returns null for an unknown or public field name, so a misspelt name throws
        // here.
        return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    protected static PlayerController Hero { get { return Find<PlayerController>(); } }
    protected static GameManager Manager { get { return Find<GameManager>(); } }
    protected static Vector3 HeroAt { get { return Hero.transform.position; } }
}
