/*
 * Checks the result screen's text by setting the Constants counters directly and calling
 * OnShowResultScreen, then checks what try again and close do to a real board. Counts always fixes
 * the totals at 7 questions and 3 facts. The button tests first start a game with entry 1, whose
 * board has 25 squares.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
    static WinnerScreenScript Results => WinnerScreenScript.instance;

    /// <summary>
    /// These counters are static and read by the result screen, so each test sets them before
    /// showing results.
    /// </summary>
    static void Counts(int attended, int correct, int facts)
    {
        (Constants.NoOfQuestion, Constants.NoOfFacts) = (7, 3);
        (Constants.NoOfAttendQuestions, Constants.NoOfTrueAnswer, Constants.NoOfAttendFacts) = (attended, correct, facts);
    }

    [Fact]
    public void ResultsShowTotalsPointsRatioAndPlayTime()
    {
        Counts(attended: 4, correct: 3, facts: 2);
        Playing.PlayingTimerCount = 135;

        // 3 correct out of 4 attended gives the 75% in the message. The first argument, 12, is the
        // points shown there.
        Results.OnShowResultScreen(12, 5);

        Assert.True(Results.ResultPanel.activeSelf);
        Assert.Equal(new[] { "7", "4", "3", "10" }, new[] { Results.txtQuestionsTotal, Results.txtQuestionsAttended, Results.txtQuestionsCorrect, Results.txtQuestionsPoints }.Select(t => t.text));
        Assert.Equal(new[] { "3", "2", "2", "2" }, new[] { Results.txtFactsTotal, Results.txtFactsAttended, Results.txtFactsCorrect, Results.txtFactsPoints }.Select(t => t.text));
        Assert.Equal("You have got 12 points with 75% success ratio. Why not try again!", Results.txtMessage.text);
        // 135 seconds prints as 2 minutes 15 seconds, with a leading space.
        Assert.Equal(" 2 Min 15 Sec", Results.txtTime.text);
        Assert.Equal("3 question(s) correct.", Results.txtQuestion.text);
    }

    [Theory]
    [InlineData(3, 5, "Congratulations!")]
    [InlineData(1, 2, "Well Done!")]
    [InlineData(0, 4, "Ooh!")]
    [InlineData(0, 0, "Ooh!")]
    public void SuccessRatioPicksTheTitle(int correct, int attended, string title)
    {
        Counts(attended, correct, facts: 0);

        Results.OnShowResultScreen(0, 0);

        Assert.Equal(title, Results.txtTitle.text);
        // The winner particle shows only with the top title.
        Assert.Equal(title == "Congratulations!", Results.WinnerParticle.activeSelf);
    }

    [Fact]
    public void TryAgainSetsUpANewBoardAndThePracticeQuestion()
    {
        StartGame(1);
        // The old board is kept to check that it is replaced and its squares detached.
        var board = Playing.SquareBoardMainArray;
        Playing.PlayerSquare = "12";
        Playing.TotalCount = 5;
        Results.OnShowResultScreen(5, 3);

        Results.OnTryAgainButtonClick();
        Wait(0.6f);

        Assert.False(Results.ResultPanel.activeSelf);
        Assert.True(PracticeQuestion.instance.PracticeQuestionPanel.activeSelf);
        Assert.NotSame(board, Playing.SquareBoardMainArray);
        Assert.All(board.Cast<GameObject>(), square => Assert.Null(square.transform.parent));
        // The new board again has 25 squares, with the player back on square 0.
        Assert.Equal(25, Playing.PlayingSquareBox.Cast<Transform>().Count());
        Assert.Equal(("0", 0), (Playing.PlayerSquare, Playing.TotalCount));
        AssertAt(Square(0), Playing.Player);
    }

    [Fact]
    public void ClosingResultsRemovesTheBoardAndTheNextHowToPlayCloseStartsAGame()
    {
        StartGame(1);
        Results.OnShowResultScreen(0, 0);

        Results.OnCloseButtonClick();
        Wait(0.4f);

        Assert.False(Results.ResultPanel.activeSelf);
        Assert.Empty(Playing.PlayingSquareBox.Cast<Transform>());
        Assert.False(Playing.Player.activeSelf);
        Assert.True(Dashboard.instance.DashboardPanel.activeSelf);
        // The dashboard must be the canvas's last child.
        Assert.Same(Dashboard.instance.DashboardPanel.transform, Scene.Canvas.Cast<Transform>().Last());
        Assert.False(Playing.IsPlaying);

        Dashboard.instance.OnHowToPlayButtonClick();
        Dashboard.instance.OnCloseHowToPlayButtonClick();
        // Closing how-to-play after results starts play again and rebuilds all 25 squares.
        Assert.True(Playing.IsPlaying);
        Assert.Equal(25, Playing.PlayingSquareBox.Cast<Transform>().Count());
    }
}
