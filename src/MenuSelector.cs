/*
 * Acts as a menu. Start reads a nickname and two float counters from PlayerPrefs, and either shows
 * them or opens the touch keyboard to ask for a name. Update splits the screen into thirds, and a
 * touch beginning in one of them makes the matching GUITexture opaque and loads a scene. When the
 * keyboard reports done, its text becomes the nickname and both counters are reset to zero and
 * saved.
 */
using UnityEngine;

[System.Serializable]
public class MenuSelector : MonoBehaviour
{
    public GUITexture sel1;

    public GUITexture sel2;

    public GUITexture sel3;

    public string inputText;

    public TouchScreenKeyboard keyboard;

    public GUIText nickt;

    public GUIText vic;

    public GUIText der;

    public MenuSelector ()
    {
        // Initial text handed to the touch keyboard in Start.
        this.inputText = "Nombre de invocador";
    }

    public virtual void Start ()
    {
        var nick = PlayerPrefs.GetString("Nick");
        var playcardsv = PlayerPrefs.GetFloat("V");
        var playcardsd = PlayerPrefs.GetFloat("D");
        // GetString returns an empty string when the key was never set, so the keyboard opens when
        // no nickname has been stored.
        if (nick == string.Empty) {
            keyboard = TouchScreenKeyboard.Open(inputText, TouchScreenKeyboardType.Default);
        } else {
            nickt.text = nick;
            vic.text = playcardsv.ToString();
            der.text = playcardsd.ToString();
        }
    }

    public virtual void Update ()
    {
        if (Input.touchCount > 0) {
            if (Input.mousePosition.x > 0) {
                // Screen.width / 3 is integer division, so at width 1000 the bounds are 333 and
                // 666, and an x exactly on a bound falls in no third.
                if (Input.mousePosition.x < (Screen.width / 3)) {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) {
                        Color c = sel1.color;
                        c.a = 1;
                        sel1.color = c;
                        // Random.Range with int arguments excludes the upper bound, so a scene
                        // named 1 to 8 is picked.
                        Application.LoadLevel(Random.Range(1, 9).ToString());
                    }
                }
            }
            if (Input.mousePosition.x > (Screen.width / 3)) {
                if (Input.mousePosition.x < ((Screen.width / 3) * 2)) {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) {
                        Color c = sel2.color;
                        c.a = 1;
                        sel2.color = c;
                        Application.LoadLevel("Main");
                    }
                }
            }
            if (Input.mousePosition.x > ((Screen.width / 3) * 2)) {
                if (Input.mousePosition.x < ((Screen.width / 3) * 3)) {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) {
                        Color c = sel3.color;
                        c.a = 1;
                        sel3.color = c;
                        Application.LoadLevel("Cards");
                    }
                }
            }
        }
        if (keyboard != null && keyboard.done) {
            nickt.text = keyboard.text;
            PlayerPrefs.SetString("Nick", keyboard.text);
            PlayerPrefs.SetFloat("V", 0);
            PlayerPrefs.SetFloat("D", 0);
            PlayerPrefs.Save();
        }
    }

    public virtual void OnGUI ()
    {
        if (Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
        }
    }

    public virtual void Main ()
    {
    }

}
