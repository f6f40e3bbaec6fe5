/*
 * Moves this card as a touch crosses the screen, mapping finger x onto a 0 to totalcards range.
 */
using UnityEngine;

[System.Serializable]
public class Slider : MonoBehaviour
{
    public int totalcards;

    public int thiscard = 0;

    public GUIText act;

    public float acts;

    public Slider ()
    {
        this.totalcards = 30;
        this.acts = 1;
    }

    public virtual void Start ()
    {
    }

    public virtual void Update ()
    {
        if (Input.touchCount > 0) {
            // At width 600, x 300 and 30 cards, acts is 15, so thiscard 10 yields the position
            // (-5.5, 0, 1.25); below 1 nothing moves.
            acts = ((Input.mousePosition.x * totalcards) / Screen.width);
            if (!(acts < 1)) {
                transform.position = new Vector3((thiscard - acts) * 1.1f, 0, Mathf.Abs((thiscard - acts) * 0.25f));
            }
        }
    }

    public virtual void Main ()
    {
    }

}
