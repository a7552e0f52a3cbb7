/*
 * Drives the game from standard input and prints what the player would see. It registers both
 * scene builders, loads build scene 0, runs one frame and prints the view. Each typed line then
 * becomes one of three actions: a button click, a slider move, or a frame count with axis values
 * and button presses set before those frames run. The view is printed again after every line. The
 * loop ends when input runs out or the game asks to quit.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts build scene 0 and plays typed lines: "N [Axis=value]... [Button]..." runs N frames,
/// "click NAME" clicks a button, "slide NAME VALUE" moves a slider. After each line it prints what
/// the player sees.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Scenes.Register();
        SceneManager.Load(0);
        Engine.Frame();
        Print();
        string line;
        // The quit flag is checked before each read, so a quit asked for during the last frames
        // ends the loop without waiting for another line.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.StartsWith("click ")) { Click(line.Substring(6).Trim()); }
            else if (line.StartsWith("slide ")) { Slide(line.Substring(6).Trim()); }
            else { Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            Print();
        }
        return 0;
    }

    static void Click(string name)
    {
        Button button = Active<Button>(name);
        if (button == null) { Console.WriteLine("no active button " + name); }
        else { button.onClick.Invoke(); }
    }

    static void Slide(string nameAndValue)
    {
        // The value is taken after the last space, so a slider name may contain spaces: "Music
        // slider 0.5" gives the name "Music slider" and the value 0.5.
        int space = nameAndValue.LastIndexOf(' ');
        string name = space < 0 ? nameAndValue : nameAndValue.Substring(0, space);
        Slider slider = Active<Slider>(name);
        if (slider == null) { Console.WriteLine("no active slider " + name); return; }
        slider.value = float.Parse(nameAndValue.Substring(space + 1), CultureInfo.InvariantCulture);
        slider.onValueChanged.Invoke();
    }

    static T Active<T>(string name) where T : class
    {
        foreach (GameObject gameObject in Engine.Objects)
        {
            T component = gameObject.GetComponent<T>();
            // The first match in creation order wins, and inactive objects of the same name are
            // skipped, so a button on a hidden panel cannot be clicked.
            if (gameObject.name == name && component != null && gameObject.activeInHierarchy) { return component; }
        }
        return null;
    }

    static void Play(string[] words)
    {
        // An empty line, or one that does not start with a whole number, prints the usage text and
        // runs no frame.
        if (words.Length == 0 || !int.TryParse(words[0], out int frames))
        {
            Console.WriteLine("say: N [Axis=value]... [Button]...  or  click NAME  or  slide NAME VALUE");
            return;
        }
        for (int i = 1; i < words.Length; i++)
        {
            string[] axis = words[i].Split('=');
            // Underscores stand for spaces in axis names, so X_Y=0.5 sets the axis "X Y". Escape
            // is sent as a key rather than a button.
            if (axis.Length == 2) { Input.SetAxis(axis[0].Replace('_', ' '), float.Parse(axis[1], CultureInfo.InvariantCulture)); }
            else if (words[i] == "Escape") { Input.PressKey(KeyCode.Escape); }
            else { Input.PressButton(words[i]); }
        }
        // The run stops early when any frame asks to quit.
        for (int i = 0; i < frames && !Application.quitRequested; i++) { Engine.Frame(); }
    }

    static void Print()
    {
        PlayerController hero = UnityEngine.Object.FindObjectOfType<PlayerController>();
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ", paused " + GameManager.paused
            + (hero != null ? ", hero at " + hero.transform.position : string.Empty));
        foreach (GameObject gameObject in Engine.Objects)
        {
            Text text = gameObject.GetComponent<Text>();
            // Only active objects with non-empty text are listed, in creation order, so the shop's
            // blank labels stay hidden until something fills them.
            if (text != null && gameObject.activeInHierarchy && !string.IsNullOrEmpty(text.text))
            {
                Console.WriteLine("  " + gameObject.name + ": " + text.text);
            }
        }
    }
}
