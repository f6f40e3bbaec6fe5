/*
 * Checks the game scripts without an engine loop: each test sets the UnityEngine classes' static
 * Input, Screen and PlayerPrefs values, calls Start, Update or OnGUI directly and reads fields
 * back, stepping coroutines by hand with MoveNext. The constructor resets touches, keys, width and
 * loaded level before each test. Stored PlayerPrefs values and quitting handlers are static and
 * carry over between tests, so the tests that read a stored value write it first.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests ()
    {
        Screen.width = 1000;
        Input.touches = new Touch[0];
        Input.keys.Clear();
        Application.loadedLevelName = null;
    }

    /// <summary>
    /// Wires the same six fields the example host sets, since nothing else creates them.
    /// </summary>
    static MenuSelector Menu ()
    {
        MenuSelector menu = new MenuSelector();
        menu.sel1 = new GUITexture();
        menu.sel2 = new GUITexture();
        menu.sel3 = new GUITexture();
        menu.nickt = new GUIText();
        menu.vic = new GUIText();
        menu.der = new GUIText();
        return menu;
    }

    /// <summary>
    /// One Began touch at x, which stays until a test replaces it or the constructor clears it.
    /// </summary>
    static void TouchAt (float x)
    {
        Input.mousePosition = new Vector3(x, 0, 0);
        Touch touch = new Touch();
        touch.phase = TouchPhase.Began;
        Input.touches = new Touch[] { touch };
    }

    [Fact]
    public void NewPlayerTypesSummonerName ()
    {
        PlayerPrefs.SetString("Nick", "");
        PlayerPrefs.SetFloat("V", 3);
        PlayerPrefs.SetFloat("D", 4);
        MenuSelector menu = Menu();
        menu.Start();
        Assert.Equal("Nombre de invocador", menu.keyboard.text);
        menu.keyboard.text = "Ana";
        menu.keyboard.done = true;
        menu.Update();
        Assert.Equal("Ana", menu.nickt.text);
        Assert.Equal("Ana", PlayerPrefs.GetString("Nick"));
        Assert.Equal(0, PlayerPrefs.GetFloat("V"));
        Assert.Equal(0, PlayerPrefs.GetFloat("D"));
    }

    [Fact]
    public void ReturningPlayerSeesStoredNameWinsAndLosses ()
    {
        PlayerPrefs.SetString("Nick", "Ana");
        PlayerPrefs.SetFloat("V", 3);
        PlayerPrefs.SetFloat("D", 4);
        MenuSelector menu = Menu();
        menu.Start();
        Assert.Null(menu.keyboard);
        Assert.Equal("Ana", menu.nickt.text);
        Assert.Equal("3", menu.vic.text);
        Assert.Equal("4", menu.der.text);
    }

    [Theory]
    [InlineData(100, 1)]
    [InlineData(500, 2)]
    [InlineData(900, 3)]
    public void MenuTouchOpensItsZone (float x, int zone)
    {
        MenuSelector menu = Menu();
        // Moving the pointer with no touch must load nothing, so only the touch below selects.
        Input.mousePosition = new Vector3(x, 0, 0);
        menu.Update();
        Assert.Null(Application.loadedLevelName);
        TouchAt(x);
        menu.Update();
        GUITexture[] sels = { menu.sel1, menu.sel2, menu.sel3 };
        for (int i = 0; i < 3; i++) {
            // Only the touched zone's texture ends fully opaque, and the others have alpha 0.
            Assert.Equal(i + 1 == zone ? 1 : 0, sels[i].color.a);
        }
        if (zone == 1) {
            // Zone 1's level name varies, so the test checks only that it is a number from 1 to 8.
            Assert.InRange(int.Parse(Application.loadedLevelName), 1, 8);
        } else {
            Assert.Equal(zone == 2 ? "Main" : "Cards", Application.loadedLevelName);
        }
    }

    [Fact]
    public void EscapeQuitsMenuAndLeavesScene ()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Input.keys.Add(KeyCode.Escape);
        Menu().OnGUI();
        Assert.True(quit);
        new Back().OnGUI();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void SliderMovesCardsAroundTouchedIndex ()
    {
        Slider card17 = new Slider();
        card17.thiscard = 17;
        Slider card15 = new Slider();
        card15.thiscard = 15;
        // Starting card 15 at 9 lets the later zero checks prove that Update moved it.
        card15.transform.position = new Vector3(9, 9, 9);
        TouchAt(20);
        card17.Update();
        Assert.Equal(0, card17.transform.position.x);
        TouchAt(500);
        card17.Update();
        card15.Update();
        Assert.Equal(2.2f, card17.transform.position.x, 4);
        Assert.Equal(0, card17.transform.position.y);
        Assert.Equal(0.5f, card17.transform.position.z, 4);
        Assert.Equal(0, card15.transform.position.x);
        Assert.Equal(0, card15.transform.position.z);
    }

    [Fact]
    public void CountdownRecordsALoss ()
    {
        PlayerPrefs.SetFloat("D", 4);
        Timer timer = new Timer();
        timer.timer = new GUIText();
        timer.der = new GUITexture();
        IEnumerator steps = timer.Start();
        // Forty-five one-second steps, with the text one step behind: it is empty before the first
        // wait and then reads left + 1, so on the step with left 10 it shows 11, and after the
        // last MoveNext it reads 0.
        for (int left = 44; left >= 0; left--) {
            Assert.True(steps.MoveNext());
            Assert.Equal(1, ((WaitForSeconds)steps.Current).seconds);
            Assert.Null(Application.loadedLevelName);
            Assert.Equal(left == 44 ? null : (left + 1).ToString(), timer.timer.text);
        }
        // Ending the routine shows the loss texture, raises D from 4 to 5, saves it to
        // PlayerPrefs.txt and returns to Menu.
        Assert.False(steps.MoveNext());
        Assert.Equal("0", timer.timer.text);
        Assert.Equal(1, timer.der.color.a);
        Assert.Equal(5, PlayerPrefs.GetFloat("D"));
        Assert.Contains("D\t5", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
