/*
 * Declares a MonoBehaviour whose Start, Update and Main hooks are all empty.
 */
using UnityEngine;

[System.Serializable]
public class ActS : MonoBehaviour
{
    public ActS ()
    {
    }

    public virtual void Start ()
    {
    }

    public virtual void Update ()
    {
    }

    public virtual void Main ()
    {
    }

}
