/*
 * Drives the board game's question panels through their button handlers and checks what each one
 * shows, how it changes the score in Playing.TotalCount and Playing.txtPoint, and when it closes.
 * Each test opens a panel from the Dashboard or from the panel's own singleton instance and
 * answers through helpers such as AnswerRoadSafety. It then advances simulated time with Wait and
 * reads panel state, logged Output and shared static counters. Scores are set just before
 * answering, so each expected total is a known offset: two points for road safety and safer
 * questions, three for signs and safe or unsafe, one for the quiz.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestionTests : GameTest
{
    [Theory]
    [InlineData(true, "That's correct! Good road safety is ")]
    [InlineData(false, "That's wrong! Good Road safety is ")]
    public void PracticeQuestionHighlightsUntilAnsweredAndItsCloseStartsThePlayMusic(bool yes, string message)
    {
        // Choosing age 1 and then closing the how-to-play screen brings up the practice question.
        // It must be visible before any hovering is tested.
        ChooseAge(1);
        Dashboard.instance.OnCloseHowToPlayButtonClick();
        var practice = PracticeQuestion.instance;
        var (yesImage, noImage) = (practice.BtnYes.GetComponent<Image>(), practice.BtnNo.GetComponent<Image>());
        Assert.True(practice.PracticeQuestionPanel.activeSelf);

        // Hover enter takes the answer as a string and enables only the hovered button's image;
        // hover exit clears both while nothing is answered.
        practice.OnEventTriggerEnter("true");
        Assert.Equal((true, false), (yesImage.enabled, noImage.enabled));
        practice.OnEventTriggerEnter("false");
        Assert.Equal((false, true), (yesImage.enabled, noImage.enabled));
        practice.OnEventTriggerExit();
        Assert.Equal((false, false), (yesImage.enabled, noImage.enabled));

        // The expected text joins a fixed verdict with the lowercased yes label. The two verdicts
        // differ in the capital R of Road, so each string must match exactly.
        if (yes) practice.OnYesButtonClick();
        else practice.OnNoButtonClick();
        Assert.Equal(message + practice.txtYes.text.ToLower(), practice.txtMessage.text);
        // Once a button is answered, hover exit no longer clears the highlight, and the chosen
        // button stays enabled.
        practice.OnEventTriggerExit();
        Assert.Equal((yes, !yes), (yesImage.enabled, noImage.enabled));

        // Background play music must not start until the practice panel closes by itself; waiting
        // 5.4 seconds leaves a margin past a five-second close.
        Assert.DoesNotContain("BackgroundSoundForPlaying plays", Output);
        Wait(5.4f);
        Assert.False(practice.PracticeQuestionPanel.activeSelf);
        Assert.Contains("sound: SoundManager.BackgroundSoundForPlaying plays", Output);
    }

    [Fact]
    public void RoadSafetyAnswersScoreTwoShowTheRationaleAndCloseAfterFiveSeconds()
    {
        Dashboard.instance.OnRoadAndSaftyButtonClick();
        var road = RoadSafetyScript.instance;
        // Starting from 4 makes the trace exact: a right answer gives 4 + 2 = 6, a wrong one 6 - 2
        // = 4, and the point text mirrors the count.
        Playing.TotalCount = 4;
        var correct = Constants.NoOfTrueAnswer;

        var cell = AnswerRoadSafety(right: true);
        Assert.Equal((6, "6", correct + 1), (Playing.TotalCount, Playing.txtPoint.text, Constants.NoOfTrueAnswer));
        // A right answer shows the rationale that matches the cell's IsRoadSafety value, and a
        // wrong answer shows the opposite one.
        Assert.Equal(cell.IsRoadSafety ? cell.RationaleTrue : cell.RationaleFalse, road.txtMessage.text);

        road.OnSafeUnsafeButtonClick();
        cell = AnswerRoadSafety(right: false);
        Assert.Equal((4, "4"), (Playing.TotalCount, Playing.txtPoint.text));
        Assert.Equal(cell.IsRoadSafety ? cell.RationaleFalse : cell.RationaleTrue, road.txtMessage.text);
        Wait(5.4f);
        Assert.False(road.RoadSafetyPanel.activeSelf);
    }

    [Fact]
    public void SaferAnswersComeInRandomOrderAndScoreTwo()
    {
        Dashboard.instance.OnSaferButtonClick();
        var safer = SaferScript.instance;
        var orders = new HashSet<bool>();
        // Asks eight new questions. The sorted comparison checks only that both answers of the
        // asked cell appear, whichever button holds them.
        for (int i = 0; i < 8; i++)
        {
            safer.OnSafeUnsafeButtonClick();
            var asked = safer.SafeUnsafeLevel1.First(c => c.SafeUnsafeQuestion == safer.txtQuestion.text);
            Assert.Equal(new[] { asked.SafeAnswer, asked.UnSafeAnswer }.OrderBy(a => a), new[] { safer.txtSafe.text, safer.txtUnsafe.text }.OrderBy(a => a));
            // Records whether the safe answer landed on the safe button; seeing both true and
            // false shows that the placement is shuffled.
            orders.Add(safer.txtSafe.text == asked.SafeAnswer);
        }
        Assert.Equal(2, orders.Count);
        Playing.TotalCount = 1;

        // From 1 point, a right answer gives 3 and shows SafeOption, and a wrong one gives 1 and
        // shows UnSafeOption.
        Assert.Equal(AnswerSafer(right: true).SafeOption, safer.txtMessage.text);
        Assert.Equal((3, "3"), (Playing.TotalCount, Playing.txtPoint.text));
        safer.OnSafeUnsafeButtonClick();
        Assert.Equal(AnswerSafer(right: false).UnSafeOption, safer.txtMessage.text);
        Assert.Equal((1, "1"), (Playing.TotalCount, Playing.txtPoint.text));
        // The close button hides the panel within 0.4 seconds instead of waiting out the delay
        // after an answer.
        safer.OnCloseButtonClick();
        Wait(0.4f);
        Assert.False(safer.SaferPanel.activeSelf);
    }

    [Fact]
    public void SignAndSymbolAnswersScoreThreeAndSayRightOrWrong()
    {
        Dashboard.instance.OnSignSymbolButtonClick();
        var sign = SignAndSymbolScript.instance;
        Playing.TotalCount = 3;

        AnswerSignAndSymbol(right: true);
        Assert.Equal(("Yes, you are right.", 6, "6"), (sign.txtMessage.text, Playing.TotalCount, Playing.txtPoint.text));
        // A new question is requested 2 seconds after answering, and the sub panel is still open
        // at 5.4 seconds, past the point where the first answer alone would have closed it.
        Wait(2);
        sign.OnSafeUnsafeButtonClick();
        Wait(3.4f);
        Assert.True(sign.SignAndSymbolSubPanel.activeSelf);
        AnswerSignAndSymbol(right: false);
        Assert.Equal(("Ohh, you are wrong.", 3, "3"), (sign.txtMessage.text, Playing.TotalCount, Playing.txtPoint.text));
        // After the wrong answer no new question is asked, so the sub panel closes, and five
        // seconds later the roll-again animation flag is set.
        Wait(5.4f);
        Assert.False(sign.SignAndSymbolSubPanel.activeSelf);
        Wait(5);
        Assert.True(Playing.IsRollAgainAnimation);

        // Reopens the panel to show that the close button also hides the whole panel right after
        // an answer.
        Dashboard.instance.OnSignSymbolButtonClick();
        AnswerSignAndSymbol(right: true);
        sign.OnCloseButtonClick();
        Wait(0.4f);
        Assert.False(sign.SignAndSymbolPanel.activeSelf);
    }

    [Fact]
    public void SafeOrUnsafeAnswersScoreThreeWithTheirRationalePictureAndColours()
    {
        Dashboard.instance.OnSafeUnsafeButtonClick();
        var safeUnsafe = SafeUnsafeScript.instance;
        var (yes, no) = (safeUnsafe.BtnYes.GetComponent<Image>(), safeUnsafe.BtnNo.GetComponent<Image>());
        // Both buttons begin orange. Answering turns the correct one green, and on a wrong answer
        // the chosen one turns red.
        Assert.Equal((safeUnsafe.Tex_Orange, safeUnsafe.Tex_Orange), (yes.sprite, no.sprite));
        Playing.TotalCount = 3;

        var cell = AnswerSafeUnsafe(right: true);
        Assert.Same(cell.ImgView, safeUnsafe.ImgQuestion.sprite);
        Assert.Equal(cell.IsSafe ? cell.SafeRitionale : cell.UnSafeRitionale, safeUnsafe.txtMessage.text);
        Assert.Equal(6, Playing.TotalCount);
        Assert.Same(safeUnsafe.Tex_Green, cell.IsSafe ? yes.sprite : no.sprite);
        Assert.Same(safeUnsafe.Tex_Orange, cell.IsSafe ? no.sprite : yes.sprite);

        Wait(2);
        safeUnsafe.OnSafeUnsafeButtonClick();
        Wait(3.4f);
        Assert.True(safeUnsafe.SafeUnsafePanel.activeSelf);
        cell = AnswerSafeUnsafe(right: false);
        Assert.Equal(3, Playing.TotalCount);
        Assert.Same(safeUnsafe.Tex_Red, cell.IsSafe ? no.sprite : yes.sprite);
        // After an answer the yes button can no longer be pressed.
        Assert.False(safeUnsafe.BtnYes.GetComponent<Button>().interactable);
    }

    [Fact]
    public void WrongAnswersNeverTakeTheScoreBelowZero()
    {
        // Sets the score to 1 right after opening and then answers wrong. Each penalty of 2 or 3
        // would go negative, so the expected 0 shows the floor.
        void FromOnePoint(System.Action open, System.Action answerWrong)
        {
            open();
            Playing.TotalCount = 1;
            answerWrong();
            Assert.Equal((0, "0"), (Playing.TotalCount, Playing.txtPoint.text));
        }
        FromOnePoint(Dashboard.instance.OnRoadAndSaftyButtonClick, () => AnswerRoadSafety(right: false));
        FromOnePoint(Dashboard.instance.OnSaferButtonClick, () => AnswerSafer(right: false));
        FromOnePoint(Dashboard.instance.OnSignSymbolButtonClick, () => AnswerSignAndSymbol(right: false));
        FromOnePoint(Dashboard.instance.OnSafeUnsafeButtonClick, () => AnswerSafeUnsafe(right: false));
    }

    [Fact]
    public void QuestionsAndFactsDoNotRepeatUntilEveryOneWasUsed()
    {
        // Draws count texts twice. The first round must hold count distinct texts and the second
        // the same set, so no text repeats until all are used, and then the pool starts over.
        void TwoRounds(System.Func<string> next, int count)
        {
            var first = Enumerable.Range(0, count).Select(_ => next()).ToList();
            var second = Enumerable.Range(0, count).Select(_ => next()).ToList();
            Assert.Equal(count, first.Distinct().Count());
            Assert.Equal(first.OrderBy(t => t), second.OrderBy(t => t));
        }
        var road = RoadSafetyScript.instance;
        // Every pool is drawn with a count of three, so each must hold exactly three entries for
        // the second round to match the first.
        TwoRounds(() => { road.OnCreteNewQuestion(road.SafeUnsafeLevel1); return road.txtQuestion.text; }, 3);
        var quiz = QuestionsGeneratorScript.instance;
        TwoRounds(() => { quiz.OnCreteNewQuestion(); return quiz.txtQuestion.text; }, 3);
        var facts = FactGenerator.instance;
        TwoRounds(() => { facts.OnCreateNewFacts(facts.Level2Facts); return facts.txtFact.text; }, 3);
    }

    [Fact]
    public void QuizMarksARightAnswerAndLoadsANewQuestionTwoSecondsAfterAWrongOne()
    {
        var quiz = QuestionsGeneratorScript.instance;
        // Finds the current question by its displayed text and lists the answer cells in child
        // order, so the shown answers can be compared with MultipleAnswer.
        QuestionCell Asked() => quiz.Question.First(q => q.Question == quiz.txtQuestion.text);
        List<AnsCell> Items() => quiz.AnsPanel.transform.Cast<Transform>().Select(t => t.GetComponent<AnsCell>()).ToList();

        quiz.OnOpenQuizPanel();
        Assert.True(quiz.QuizPanel.activeSelf);
        // The close button stays hidden until a question is answered right.
        Assert.False(quiz.btnClose.gameObject.activeSelf);
        var asked = Asked();
        Assert.Equal(asked.MultipleAnswer, Items().Select(a => a.txtAns.text));

        // Clicks the first wrong answer; the +1 turns the zero-based list index into the cell
        // number the command uses.
        Commands.Do($"click AnsCell#{Items().FindIndex(a => a.txtAns.text != asked.TrueAnswer) + 1} OnToogleSelection");
        Assert.Equal("You are wrong, True ans is " + asked.TrueAnswer, quiz.txtAlert.text);
        // The new question loads two seconds after a wrong answer: it is unchanged at 1.9 seconds
        // and different at 2.1.
        Wait(1.9f);
        Assert.Equal(asked.Question, quiz.txtQuestion.text);
        Wait(0.2f);
        Assert.NotEqual(asked.Question, quiz.txtQuestion.text);
        asked = Asked();
        Assert.Equal(asked.MultipleAnswer, Items().Select(a => a.txtAns.text));

        Playing.TotalCount = 0;
        // A right answer from 0 points gives 1, locks every answer toggle and reveals the close
        // button.
        Commands.Do($"click AnsCell#{Items().FindIndex(a => a.txtAns.text == asked.TrueAnswer) + 1} OnToogleSelection");
        Assert.Equal(("You are right", 1, "1"), (quiz.txtAlert.text, Playing.TotalCount, Playing.txtPoint.text));
        Assert.All(Items(), a => Assert.False(a.GetComponent<Toggle>().interactable));
        Assert.True(quiz.btnClose.gameObject.activeSelf);
        quiz.OnCloseButtonClick();
        Assert.False(quiz.QuizPanel.activeSelf);
    }
}
