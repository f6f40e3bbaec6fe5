// Does the engine's part: builds each scene's objects, runs its frames and coroutines, and takes
// input as typed commands (touch X, type NAME, escape, wait N).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Program
{
    /// <summary>
    /// Ten frames make a second: "wait 1.5" runs 15 frames, and WaitForSeconds(1) pauses a routine
    /// for 10.
    /// </summary>
    const int FramesPerSecond = 10;

    class Routine
    {
        public IEnumerator steps;

        public int framesLeft;
    }

    static string scene;

    /// <summary>
    /// The last scene name printed, so the "scene" line appears only when the scene changes.
    /// </summary>
    static string shownScene;

    /// <summary>
    /// In the Menu scene index 0 is the MenuSelector, which the type command relies on.
    /// </summary>
    static List<MonoBehaviour> objects = new List<MonoBehaviour>();

    static List<Routine> routines = new List<Routine>();

    static bool quit;

    public static void Main ()
    {
        Screen.width = 1000;
        Application.quitting += () => quit = true;
        Load("Menu");
        Show();
        string line;
        while (!quit && (line = Console.ReadLine()) != null) {
            // The limit of 2 keeps everything after the command word as words[1], so "type Ana
            // Maria" passes the whole name.
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "touch") {
                Input.mousePosition = new Vector3(float.Parse(words[1]), 0, 0);
                Touch touch = new Touch();
                touch.phase = TouchPhase.Began;
                // The tap exists for this one Frame only, and clearing it afterwards keeps the
                // next frame from seeing it again.
                Input.touches = new Touch[] { touch };
                Frame();
                Input.touches = new Touch[0];
            } else if (words[0] == "type") {
                // In other scenes objects[0] is a Slider or Timer, so the cast gives null and the
                // command only runs a frame.
                MenuSelector menu = objects[0] as MenuSelector;
                if (menu != null && menu.keyboard != null) {
                    menu.keyboard.text = words[1];
                    menu.keyboard.done = true;
                }
                Frame();
            } else if (words[0] == "escape") {
                Input.keys.Add(KeyCode.Escape);
                Frame();
                Input.keys.Clear();
            } else if (words[0] == "wait") {
                // The count truncates, so "wait 0.05" runs no frame, and a script quitting also
                // ends the loop early.
                for (int i = (int)(float.Parse(words[1]) * FramesPerSecond); i > 0 && !quit; i--) {
                    Frame();
                }
            } else {
                Console.WriteLine("commands: touch X, type NAME, escape, wait N");
            }
            if (!quit) {
                Show();
            }
        }
    }

    /// <summary>
    /// Clears both lists first, so the old scene's routines stop. Any name besides Menu and Cards,
    /// such as Main, gets a Timer, and each non-menu scene also adds a Back.
    /// </summary>
    static void Load (string name)
    {
        scene = name;
        objects.Clear();
        routines.Clear();
        if (name == "Menu") {
            MenuSelector menu = new MenuSelector();
            menu.sel1 = new GUITexture();
            menu.sel2 = new GUITexture();
            menu.sel3 = new GUITexture();
            menu.nickt = new GUIText();
            menu.vic = new GUIText();
            menu.der = new GUIText();
            objects.Add(menu);
        } else {
            if (name == "Cards") {
                for (int i = 0; i < 30; i++) {
                    Slider card = new Slider();
                    card.thiscard = i;
                    card.act = new GUIText();
                    objects.Add(card);
                }
            } else {
                Timer timer = new Timer();
                timer.timer = new GUIText();
                timer.der = new GUITexture();
                objects.Add(timer);
            }
            objects.Add(new Back());
        }
        // Each Start that returns an IEnumerator becomes a routine whose first step runs at once,
        // up to its first yield.
        foreach (MonoBehaviour behaviour in objects) {
            IEnumerator steps = Call(behaviour, "Start") as IEnumerator;
            if (steps != null) {
                Routine routine = new Routine();
                routine.steps = steps;
                routines.Add(routine);
                Resume(routine);
            }
        }
    }

    static object Call (MonoBehaviour behaviour, string message)
    {
        // Only public methods with no parameters are found, and a missing method gives null, as a
        // void one does.
        MethodInfo method = behaviour.GetType().GetMethod(message, Type.EmptyTypes);
        return method == null ? null : method.Invoke(behaviour, null);
    }

    static void Resume (Routine routine)
    {
        if (routine.steps.MoveNext()) {
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            // Other yields wait one frame. Seconds are rounded, so WaitForSeconds(0.04) gives 0,
            // and the routine still resumes on the next Frame because the check comes after the
            // decrement.
            routine.framesLeft = wait == null ? 1 : (int)Math.Round(wait.seconds * FramesPerSecond);
        } else {
            routines.Remove(routine);
        }
    }

    static void Frame ()
    {
        // Reset before scripts run, so a different name afterwards can only mean a script called
        // LoadLevel during this frame.
        Application.loadedLevelName = scene;
        foreach (MonoBehaviour behaviour in objects) {
            Call(behaviour, "Update");
        }
        foreach (MonoBehaviour behaviour in objects) {
            Call(behaviour, "OnGUI");
        }
        // A copy, because Resume removes finished routines from the list while this loop runs.
        foreach (Routine routine in routines.ToArray()) {
            if (--routine.framesLeft <= 0) {
                Resume(routine);
            }
        }
        // Loading waits until every object has had Update, OnGUI and its routines for this frame.
        if (Application.loadedLevelName != scene) {
            Load(Application.loadedLevelName);
        }
    }

    static void Show ()
    {
        if (scene != shownScene) {
            Console.WriteLine("scene " + scene);
            shownScene = scene;
        }
        foreach (MonoBehaviour behaviour in objects) {
            MenuSelector menu = behaviour as MenuSelector;
            Timer timer = behaviour as Timer;
            Slider card = behaviour as Slider;
            if (menu != null) {
                Console.WriteLine("nick: " + menu.nickt.text + "  wins: " + menu.vic.text + "  losses: " + menu.der.text);
                if (menu.keyboard != null && !menu.keyboard.done) {
                    Console.WriteLine("keyboard: " + menu.keyboard.text);
                }
            } else if (timer != null) {
                Console.WriteLine("timer: " + timer.timer.text);
            } else if (card != null) {
                Console.WriteLine("card " + card.thiscard + ": x " + card.transform.position.x + "  z " + card.transform.position.z);
            }
        }
    }
}
