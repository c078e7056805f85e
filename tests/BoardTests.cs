/*
 * Checks board setup, square order, dice rolls and what landing on each kind of square does,
 * driving the game through the shared GameTest helpers. Each test starts a game at an age entry,
 * then moves the player with the dice controls or with LandOn, which puts the player one square
 * short and runs a single hop. Wait advances the loop so timed hops and panels finish before the
 * asserts run. Board reads the layout of the one visible snake-and-ladder panel, so snake, ladder,
 * steep and fact squares come from that layout rather than fixed numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
    [Fact]
    public void BoardSetUpPlacesSquaresMarkersSignsAndThePlayer()
    {
        StartGame(2);

        // Board indexes List with this same position, so exactly one of the first three panels
        // must be active for later lookups to work.
        var screen = System.Array.FindIndex(Playing.SnakeAndLadderPanel, b => b.activeSelf);
        Assert.InRange(screen, 0, 2);
        Assert.Equal(1, Playing.SnakeAndLadderPanel.Count(b => b.activeSelf));
        // Entry 2 gives 49 squares. Entry 3 gives 7 rows of 9 below, and entry 1 gives 25 in the
        // results tests.
        Assert.Equal(49, Playing.SquareBoardMainArray.Count);
        // Fact and sign squares are found by which icons are active, not by the layout.
        var facts = Enumerable.Range(0, 49).Where(i => Cell(i).imgFactQ.gameObject.activeSelf).ToList();
        var signs = Enumerable.Range(0, 49).Where(i => Cell(i).ObjRoadSign.activeSelf).ToList();
        Assert.InRange(facts.Count, 1, 7);
        Assert.InRange(signs.Count, 1, 5);
        // Both kinds must be listed in Board.Facts as index strings, and no square may carry both.
        Assert.All(facts.Concat(signs), i => Assert.Contains(i.ToString(), Board.Facts));
        Assert.Empty(facts.Intersect(signs));
        var roadSigns = RoadSignScript.instance.RoadSignMessage;
        // A sign square's small icon, big icon and message must all match one single
        // RoadSignMessage entry.
        Assert.All(signs, i => Assert.Contains(roadSigns, s => s.RoadSignSmallIcon == Cell(i).imgRoadSign.sprite && s.ImgRoadSign == Cell(i).RoadSignBigIcon && s.RoadSignMessage == Cell(i).strMessage));
        Assert.Equal(0, Playing.TotalCount);
        Assert.Equal("0", Playing.txtPoint.text);
        Assert.Equal("0", Playing.PlayerSquare);
        AssertAt(Square(0), Playing.Player);
        // The play timer counts whole seconds, so waiting 2 seconds adds exactly 2.
        var seconds = Playing.PlayingTimerCount;
        Wait(2);
        Assert.Equal(seconds + 2, Playing.PlayingTimerCount);
    }

    [Fact]
    public void SquaresRunInZigzagPlayOrder()
    {
        StartGame(3);
        Assert.Equal((7, 9), (Playing.Row, Playing.Column));
        var grid = Playing.PlayingSquareBox.Cast<Transform>().ToList();

        for (int i = 0; i < 63; i++)
        {
            // Play order snakes across the rows while the container's children stay row by row.
            // For example, i = 9 gives row 1, which is odd, so column 8 and child 17. i = 10 gives
            // column 7 and child 16.
            int row = i / 9, column = row % 2 == 0 ? i % 9 : 8 - i % 9;
            Assert.Equal(row * 9 + column, grid.IndexOf(Square(i).transform));
        }
        // Square 9 starts the reversed row at the right edge, directly above square 8.
        Assert.True(Square(9).transform.position.x > Square(10).transform.position.x);
        Assert.Equal(Square(8).transform.position.x, Square(9).transform.position.x);
    }

    [Fact]
    public void RollPlaysTheFaceSequenceThenHopsThatManySquares()
    {
        StartGame(1);

        Commands.Do("click DiceScript OnMouseUp");
        Playing.OnRollTheDiceButtonClick();
        // The DiceScript click and the roll button together may log the dice sound only once.
        Assert.Single(Output.Split('\n'), l => l.Contains("DiceSound plays"));
        var face = int.Parse(Playing.txtDice.text);
        Assert.InRange(face, 1, 6);
        // After 0.08 s the die sprite must be the one named after the rolled face.
        Wait(0.08f);
        Assert.Equal($"dice {face}", Playing.imgDice.sprite.name);

        // The wait allows 0.5 s per hop plus 1.1 s, so a face of 4 waits 3.1 s.
        Wait(0.5f * face + 1.1f);
        Assert.Equal(face.ToString(), Playing.PlayerSquare);
        AssertAt(Square(face), Playing.Player);
    }

    [Fact]
    public void DieSpinsForAtLeastASecondThenSnapsToTheFacePoseAndMovesThePlayer()
    {
        // One Euler pose per face, in face order, read as poses[face - 1].
        Vector3[] poses =
        {
            new Vector3(-63, 668, 62), new Vector3(-63, 489, 209), new Vector3(30, 382, 117),
            new Vector3(-15, 553, 245), new Vector3(-65, 653, 165), new Vector3(-60, 670, -115),
        };
        StartGame(1);
        var die = DiceScript1.Inst;

        die.OnMouseDown();
        Wait(0.98f);
        // A click followed by 0.98 s must not pick a face yet.
        Assert.Equal(-1, die.TargetIndex);
        die.OnMouseDown();
        Wait(0.6f);
        // The second click plus 0.6 s passes the one-second mark, so a face is chosen.
        var face = die.TargetIndex;
        Assert.InRange(face, 1, 6);
        // Going through Quaternion.Euler puts the angles into the 0 to 360 range the transform
        // reports, so -63 becomes 297. The printed strings then compare both at the same rounding.
        var pose = Quaternion.Euler(poses[face - 1]).eulerAngles;
        Assert.Equal(pose.ToString(), die.transform.localEulerAngles.ToString());

        // This allows 0.5 s per hop plus 0.5 s.
        Wait(0.5f * face + 0.5f);
        Assert.Equal(face.ToString(), Playing.PlayerSquare);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WrongAnswerOnASnakeOrRightOneOnALadderMovesThePlayerToItsEnd(bool snake)
    {
        StartGame(1);
        var start = int.Parse((snake ? Board.SnakeStartPoint : Board.LadderStartPoint)[0]);
        var end = int.Parse((snake ? Board.SnakeEndPoint : Board.LadderEndPoint)[0]);

        LandOn(start);
        // A snake moves the player only on a wrong answer, and a ladder only on a right one.
        AnswerLandingQuestion(right: !snake);
        Wait(3);

        Assert.Equal(end.ToString(), Playing.PlayerSquare);
        AssertAt(Square(end), Playing.Player);
        // The snake animator trigger must appear for a snake and must not appear for a ladder.
        Assert.Equal(snake, Output.Contains("trigger: SnakeOverAnimation.SnakeAnimator Anim5X5_"));
        Assert.Contains(snake ? "SnakeAttack plays" : "laddersound plays", Output);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RightAnswerOnASnakeOrWrongOneOnALadderLeavesThePlayer(bool snake)
    {
        StartGame(1);
        var start = int.Parse((snake ? Board.SnakeStartPoint : Board.LadderStartPoint)[0]);

        LandOn(start);
        // These are the opposite answers, so the player must stay on the start square.
        AnswerLandingQuestion(right: snake);
        Wait(3);

        Assert.Equal(start.ToString(), Playing.PlayerSquare);
        AssertAt(Square(start), Playing.Player);
    }

    [Fact]
    public void SteepSquareShowsItsMessageAndPictureForThreeSeconds()
    {
        StartGame(2);
        // This uses the second steep entry. Its message and SpriteNo share index 1, and SpriteNo
        // counts from 1, hence the - 1.
        var steep = int.Parse(Board.SteepIncline[1]);

        LandOn(steep);
        Assert.True(Playing.SteepInclinePanel.activeSelf);
        Assert.Equal(Board.SteepMessage[1], Playing.txtSteepmsg.text);
        Assert.Same(Playing.SteepSprites[Board.SpriteNo[1] - 1], Playing.ImgSteep.sprite);
        Wait(3);
        Assert.False(Playing.SteepInclinePanel.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void FactSquareOffersAFactOfThePlayersLevel(int age)
    {
        StartGame(age);
        var facts = FactGenerator.instance;
        // The age entry selects the matching fact list, so entry 1 reads Level1Facts.
        var levelFacts = new[] { facts.Level1Facts, facts.Level2Facts, facts.Level3Facts }[age - 1];

        LandOn(FirstSquare(c => c.imgFactQ.gameObject.activeSelf));
        Assert.True(facts.PreFactPanel.activeSelf);
        facts.OnYesPleaseButtonClick();
        // Accepting a fact adds one point to the count, the point text and the attended facts
        // together.
        Assert.Equal((1, "1", 1), (Playing.TotalCount, Playing.txtPoint.text, Constants.NoOfAttendFacts));
        Assert.Contains(facts.txtFact.text, levelFacts);
        Assert.True(facts.FactPanel.activeSelf);
        // The pre-fact panel closes after 0.4 s. The fact panel stays until the 7 s wait ends,
        // then the sheriff head trigger has fired.
        Wait(0.4f);
        Assert.False(facts.PreFactPanel.activeSelf);
        Wait(7);
        Assert.False(facts.FactPanel.activeSelf);
        Assert.Contains("trigger: PlayingScript.SherifAnimator head", Output);

        // Declining a reopened offer closes it without adding a point.
        facts.OnShowFactDialog();
        facts.OnNoThanksButtonClick();
        Wait(0.4f);
        Assert.False(facts.PreFactPanel.activeSelf);
        Assert.Equal(1, Playing.TotalCount);
    }

    [Fact]
    public void RoadSignSquareShowsItsSignForThreeSeconds()
    {
        StartGame(1);
        // FirstSquare starts at 1, so square 0 is never picked.
        var square = FirstSquare(c => c.ObjRoadSign.activeSelf);

        LandOn(square);
        var sign = RoadSignScript.instance;
        Assert.True(sign.RoadSignPanel.activeSelf);
        Assert.Same(Cell(square).RoadSignBigIcon, sign.RoadSignImage.sprite);
        Assert.Equal(Cell(square).strMessage, sign.txtMessage.text);
        Wait(3);
        Assert.False(sign.RoadSignPanel.activeSelf);
    }

    [Fact]
    public void SteppingPastTheLastSquareGoesToTheGoalAndItsQuestionLeadsToTheResults()
    {
        StartGame(1);
        var last = Playing.SquareBoardMainArray.Count - 1;

        // Starting from the last square, one hop goes past the end of the board.
        LandOn(last + 1);
        Wait(2.1f);
        var signPanel = SignAndSymbolScript.instance.SignAndSymbolPanel.activeSelf;
        // Exactly one of the two question panels must open at the goal.
        Assert.NotEqual(signPanel, SafeUnsafeScript.instance.SafeUnsafePanel.activeSelf);
        var goal = Playing.ImgDestination.transform.localPosition;
        // The player rests half a square right of and below the goal's local position. With a
        // SquareWidth of 100, that is x + 50 and y - 50.
        Assert.Equal(goal.x + Playing.SquareWidth / 2, Playing.Player.transform.localPosition.x, 0.01f);
        Assert.Equal(goal.y - Playing.SquareWidth / 2, Playing.Player.transform.localPosition.y, 0.01f);

        // Closing whichever panel opened must lead to the results panel within 1.4 s.
        if (signPanel) SignAndSymbolScript.instance.OnCloseButtonClick();
        else SafeUnsafeScript.instance.OnCloseButtonClick();
        Wait(1.4f);
        Assert.True(WinnerScreenScript.instance.ResultPanel.activeSelf);
    }
}
