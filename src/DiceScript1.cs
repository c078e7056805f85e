/*
 * Animates a 3D die. A roll picks a face from 1 to 6 and spins the die at random for one to one
 * and a half seconds. It then snaps the die to that face's pose and reports the value to the
 * playing script. TargetIndex being -1 is the shared signal that keeps the spin loop going.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiceScript1 : MonoBehaviour
{
    public static DiceScript1 Inst;
    public int TargetIndex = 0;
    public Material _dicebackMat;

    /// <summary>
    /// Row zero holds one local Euler pose per face, and face n uses entry n-1.
    /// </summary>
    Vector3[,] _dice = new Vector3[1, 6] {
 { new Vector3(-63, 668, 62), //1
        new Vector3(-63, 489, 209),
        new Vector3(30, 382, 117),
        new Vector3(-15, 553, 245),
        new Vector3(-65, 653, 165),
        new Vector3(-60, 670, -115)},
    };

    void Awake()
    {
        Inst = this;
    }

    internal void PunchDice(float time)
    {
        iTween.PunchScale(gameObject, Vector3.one * 1.01f, time);
    }

    IEnumerator StartRotating3D(int Number)
    {
        StartCoroutine(RotatingDice3D());
        PunchDice(1f);
        yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(1f, 1.5f));
         TargetIndex = Number;
    }

    IEnumerator RotatingDice3D()
    {
        while (TargetIndex == -1)
        {
            transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForFixedUpdate();
        }

        transform.localEulerAngles = _dice[0, TargetIndex - 1];
        PlayingScript.instance.OnDiceResult(TargetIndex);
    }

    public void OnMouseDown()
    {
        ROTATE();
    }

    public void ROTATE()
    {
        // -1 means a spin is running, and a click then starts no second one. Setting -1 before
        // the coroutines start keeps the spin loop running until the delay assigns the real face.
        if (TargetIndex == -1) return;
        TargetIndex = -1;
        int Number = UnityEngine.Random.Range(1, 7);
        Debug.Log("Number => " + Number);
        StartCoroutine(StartRotating3D(Number));
    }

}
