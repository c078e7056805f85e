/*
 * Holds the snake and ladder data and moves the player to a stored board cell. EndPoint is shared
 * state: callers set it to a board index, OnMoveToEndPoint reads it, and it is reset to 0
 * afterwards. QuestionsGeneratorScript schedules that move once the quiz panel closes.
 * SnakLadderPoint lists 1-based cell numbers whose squares trigger a question.
 */
using System;
using System.Collections.Generic;
using SgLib;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = System.Object;

[Serializable]
public class SnakesAndLadders : MonoBehaviour
{
    public static SnakesAndLadders instance;
    public List<SnakAndLadderCell> SnaksPoints = new List<SnakAndLadderCell>();
    public List<SnakAndLadderCell> LadderPoints = new List<SnakAndLadderCell>();
    public List<int> SnakLadderPoint;

    internal int EndPoint = 0;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public void OnCheckSnakeOrLadder(int index)
    {
        EndPoint = 0;
        for (int i = 0; i < SnaksPoints.Count; i++)
        {
            SnakAndLadderCell SnaksPoint = SnaksPoints[i];
        }
        for (int i = 0; i < LadderPoints.Count; i++)
        {
            SnakAndLadderCell SnaksPoint = LadderPoints[i];
        }
    }

    /// <summary>
    /// Re-enables the dice, looks up the cell at EndPoint in SquareBoardMainArray, and tweens the
    /// player there in local coordinates.
    /// </summary>
    internal void OnMoveToEndPoint()
    {
        PlayingScript.instance.RollTheDiceButton.interactable = true;
        GameObject obj = PlayingScript.instance.SquareBoardMainArray[EndPoint] as GameObject;
        Vector3 pos = obj.transform.localPosition;
        // The target x is the cell's local x moved left by SquareWidth; y is taken unchanged.
        pos.x -= PlayingScript.instance.SquareWidth;
        iTween.MoveTo(PlayingScript.instance.Player, iTween.Hash("x", pos.x, "y", pos.y, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuart));
        iTween.ScaleTo(PlayingScript.instance.Player, iTween.Hash("x", 1f, "y", 1f, "islocal", true, "time", 0.25f, "delay", 0.25f, "easetype", iTween.EaseType.easeOutQuart));
        // This scale to 1.5 starts at once, and the 1 scale above starts after its 0.25 s delay,
        // so the player grows and then shrinks back during the 0.5 s move.
        iTween.ScaleTo(PlayingScript.instance.Player, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.25f, "easetype", iTween.EaseType.easeOutQuart));

        // PlayerSquare stores the landing index as text before EndPoint is cleared for the next
        // move.
        PlayingScript.instance.PlayerSquare = EndPoint.ToString();
        EndPoint = 0;
    }

    internal bool OnCheckSnakAndLadderPoint(int index)
    {
        for (int i = 0; i < SnaksPoints.Count; i++)
        {
            SnakAndLadderCell SnaksPoint = SnaksPoints[i];
        }
        for (int i = 0; i < LadderPoints.Count; i++)
        {
            SnakAndLadderCell SnaksPoint = LadderPoints[i];
        }
        return false;
    }

    internal bool OnCheckSnakAndLadderPointForQuestions(int index)
    {
        // The index is 0-based and the list holds 1-based numbers; for example, index 9 checks
        // cell 10.
        if (SnakLadderPoint.Contains(index + 1))
        {
            return true;
        }
        return false;
    }
}
