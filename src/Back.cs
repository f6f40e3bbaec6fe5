/*
 * Loads the Menu scene whenever Escape is held during a GUI pass; the other hooks do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Back : MonoBehaviour
{
    public Back ()
    {
    }

    public virtual void Start ()
    {
    }

    public virtual void Update ()
    {
    }

    public virtual void OnGUI ()
    {
        if (Input.GetKey(KeyCode.Escape)) {
            Application.LoadLevel("Menu");
        }
    }

    public virtual void Main ()
    {
    }

}
