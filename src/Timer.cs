/*
 * Runs a countdown as a coroutine. Start writes 44 down to 0 into the timer text, one value per
 * second. It then makes the der texture opaque, adds one to the float stored under D, saves, and
 * loads the Menu scene. Update and Main are empty, so all behaviour lives in this one sequence.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour
{
    /// <summary>
    /// Text showing the remaining seconds, overwritten at each step below.
    /// </summary>
    public GUIText timer;

    /// <summary>
    /// Texture whose alpha is raised to 1 when the count reaches 0.
    /// </summary>
    public GUITexture der;

    public Timer ()
    {
    }

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so each yield pauses it without blocking the
    /// frame loop.
    /// </summary>
    public virtual IEnumerator Start ()
    {
        // The first value is written only after one second, so whatever text the scene gave the
        // GUIText stays visible until then.
        yield return new WaitForSeconds((1));
        timer.text = "44";

        yield return new WaitForSeconds((1));
        timer.text = "43";

        yield return new WaitForSeconds((1));
        timer.text = "42";

        yield return new WaitForSeconds((1));
        timer.text = "41";

        yield return new WaitForSeconds((1));
        timer.text = "40";

        yield return new WaitForSeconds((1));
        timer.text = "39";

        yield return new WaitForSeconds((1));
        timer.text = "38";

        yield return new WaitForSeconds((1));
        timer.text = "37";

        yield return new WaitForSeconds((1));
        timer.text = "36";

        yield return new WaitForSeconds((1));
        timer.text = "35";

        yield return new WaitForSeconds((1));
        timer.text = "34";

        yield return new WaitForSeconds((1));
        timer.text = "33";

        yield return new WaitForSeconds((1));
        timer.text = "32";

        yield return new WaitForSeconds((1));
        timer.text = "31";

        yield return new WaitForSeconds((1));
        timer.text = "30";

        yield return new WaitForSeconds((1));
        timer.text = "29";

        yield return new WaitForSeconds((1));
        timer.text = "28";

        yield return new WaitForSeconds((1));
        timer.text = "27";

        yield return new WaitForSeconds((1));
        timer.text = "26";

        yield return new WaitForSeconds((1));
        timer.text = "25";

        yield return new WaitForSeconds((1));
        timer.text = "24";

        yield return new WaitForSeconds((1));
        timer.text = "23";

        yield return new WaitForSeconds((1));
        timer.text = "22";

        yield return new WaitForSeconds((1));
        timer.text = "21";

        yield return new WaitForSeconds((1));
        // WaitForSeconds uses scaled time, so changing Time.timeScale speeds up or slows the whole
        // countdown.
        timer.text = "20";

        yield return new WaitForSeconds((1));
        timer.text = "19";

        yield return new WaitForSeconds((1));
        timer.text = "18";

        yield return new WaitForSeconds((1));
        timer.text = "17";

        yield return new WaitForSeconds((1));
        timer.text = "16";

        yield return new WaitForSeconds((1));
        timer.text = "15";

        yield return new WaitForSeconds((1));
        timer.text = "14";

        yield return new WaitForSeconds((1));
        timer.text = "13";

        yield return new WaitForSeconds((1));
        timer.text = "12";

        yield return new WaitForSeconds((1));
        timer.text = "11";

        yield return new WaitForSeconds((1));
        timer.text = "10";

        yield return new WaitForSeconds((1));
        timer.text = "9";

        yield return new WaitForSeconds((1));
        timer.text = "8";

        yield return new WaitForSeconds((1));
        timer.text = "7";

        yield return new WaitForSeconds((1));
        timer.text = "6";

        yield return new WaitForSeconds((1));
        timer.text = "5";

        yield return new WaitForSeconds((1));
        timer.text = "4";

        yield return new WaitForSeconds((1));
        timer.text = "3";

        yield return new WaitForSeconds((1));
        timer.text = "2";

        yield return new WaitForSeconds((1));
        timer.text = "1";

        yield return new WaitForSeconds((1));
        // Reached after 45 one-second waits in total.
        timer.text = "0";

        Color c = der.color;
        c.a = 1;
        der.color = c;
        // GetFloat returns 0 when D was never stored, so the first time this runs it stores 1.
        var getder = PlayerPrefs.GetFloat("D");
        PlayerPrefs.SetFloat("D", (getder + 1));
        // Saving before LoadLevel writes the updated count out before the scene changes.
        PlayerPrefs.Save();
        Application.LoadLevel("Menu");
    }

    public virtual void Update ()
    {
    }

    public virtual void Main ()
    {
    }

}
