/*
 * Releasing the mouse over this object's collider asks the playing script to roll.
 */
using UnityEngine;

public class DiceScript : MonoBehaviour
{
    void OnMouseUp()
    {
        PlayingScript.instance.OnRollTheDiceButtonClick();
    }
}
