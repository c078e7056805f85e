/*
 * Each test loads the example's scene from the sample data with Random seeded, as the start does,
 * and reads the lines that the stand-in writes for sounds, triggers and the log. The scripts keep
 * static state, so the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        UnityEngine.Random.InitState(7);
        Scene.Load(Scene.Sample);
    }

    protected static PlayingScript Playing => PlayingScript.instance;

    protected static T Script<T>() => Loop.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);

    protected string Output => output.ToString();

    protected static void Wait(float seconds) => Loop.Run(seconds);

    /// <summary>
    /// From the dashboard through the age list to the open how-to-play panel.
    /// </summary>
    protected static void ChooseAge(int entry)
    {
        Dashboard.instance.OnPlayButtonClick();
        Dashboard.instance.txtAge.value = entry;
        Dashboard.instance.OnAgeChange();
        Wait(2.5f);
    }

    /// <summary>
    /// On to a game: how-to-play closed, the practice question closed, the player on square 0.
    /// </summary>
    protected static void StartGame(int entry)
    {
        ChooseAge(entry);
        Dashboard.instance.OnCloseHowToPlayButtonClick();
        PracticeQuestion.instance.OnCloseButtonClick();
        Wait(1);
    }

    protected static SnakAndLadderCell Board => Playing.List[Array.FindIndex(Playing.SnakeAndLadderPanel, b => b.activeSelf)];

    protected static GameObject Square(int index) => (GameObject)Playing.SquareBoardMainArray[index];

    protected static SnakeandLadderCellScript Cell(int index) => Square(index).GetComponent<SnakeandLadderCellScript>();

    /// <summary>
    /// The player's last hop of a roll, from the square before, and the popups that follow.
    /// </summary>
    protected static void LandOn(int square)
    {
        Playing.PlayerSquare = (square - 1).ToString();
        Playing.StartCoroutine(Playing.OnMoveDice(1));
        Wait(1.5f);
    }

    protected static int FirstSquare(Func<SnakeandLadderCellScript, bool> shows) =>
        Enumerable.Range(1, Playing.SquareBoardMainArray.Count - 1).First(i => shows(Cell(i)));

    /// <summary>
    /// Answers the road safety or safer question that a snake or ladder opened, then closes it.
    /// </summary>
    protected static void AnswerLandingQuestion(bool right)
    {
        if (RoadSafetyScript.instance.RoadSafetyPanel.activeSelf)
        {
            AnswerRoadSafety(right);
            RoadSafetyScript.instance.OnCloseButtonClick();
            return;
        }
        Assert.True(SaferScript.instance.SaferPanel.activeSelf);
        AnswerSafer(right);
        SaferScript.instance.OnCloseButtonClick();
    }

    // Each answers the open question of its script right or wrong, and returns the question.
    protected static RoadSafetyCellScript AnswerRoadSafety(bool right)
    {
        var road = RoadSafetyScript.instance;
        return Answer(right, road.txtQuestion.text, road.SafeUnsafeLevel1.Concat(road.SafeUnsafeLevel2).Concat(road.SafeUnsafeLevel3),
            c => c.RoadSafetyQuestion, c => c.IsRoadSafety, road.OnYesButtonClick, road.OnNoButtonClick);
    }

    protected static SaferCellScript AnswerSafer(bool right)
    {
        var safer = SaferScript.instance;
        return Answer(right, safer.txtQuestion.text, safer.SafeUnsafeLevel1.Concat(safer.SafeUnsafeLevel2).Concat(safer.SafeUnsafeLevel3),
            c => c.SafeUnsafeQuestion, c => safer.txtSafe.text == c.SafeAnswer, safer.OnSafeButtonClick, safer.OnUnsafeButtonClick);
    }

    protected static SignAndSymbolCellScript AnswerSignAndSymbol(bool right)
    {
        var sign = SignAndSymbolScript.instance;
        return Answer(right, sign.txtQuestion.text, sign.SignAndSymbolLevel1.Concat(sign.SignAndSymbolLevel2).Concat(sign.SignAndSymbolLevel3),
            c => c.SignAndSymbolQuestion, c => c.IsSignAndSymbol, sign.OnYesButtonClick, sign.OnNoButtonClick);
    }

    protected static SafeUnsafeCellScript AnswerSafeUnsafe(bool right)
    {
        var safeUnsafe = SafeUnsafeScript.instance;
        return Answer(right, safeUnsafe.txtQuestion.text, safeUnsafe.SafeUnsafeLevel1.Concat(safeUnsafe.SafeUnsafeLevel2).Concat(safeUnsafe.SafeUnsafeLevel3),
            c => c.SafeUnsafeQuestion, c => c.IsSafe, safeUnsafe.OnYesButtonClick, safeUnsafe.OnNoButtonClick);
    }

    /// <summary>
    /// Finds the asked question among the cells and clicks the first button where that is right.
    /// </summary>
    static T Answer<T>(bool right, string asked, IEnumerable<T> cells, Func<T, string> question, Func<T, bool> firstIsRight, Action first, Action second)
    {
        var cell = cells.First(c => question(c) == asked);
        if (firstIsRight(cell) == right) first();
        else second();
        return cell;
    }

    protected static void AssertAt(GameObject square, GameObject player)
    {
        Assert.Equal(square.transform.position.x, player.transform.position.x, 0.01f);
        Assert.Equal(square.transform.position.y, player.transform.position.y, 0.01f);
    }
}
