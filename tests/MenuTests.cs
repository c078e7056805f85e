using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartMenuShowsTheDashboardAloneAndPlaysMusicHalfASecondLater()
    {
        var dashboard = Dashboard.instance.DashboardPanel;
        Assert.True(dashboard.activeSelf);
        // The dashboard must be the canvas's last child, which Unity UI draws over its siblings.
        Assert.Same(dashboard.transform, Scene.Canvas.Cast<Transform>().Last());
        GameObject[] popups =
        {
            Dashboard.instance.HowToPlayPanel, Dashboard.instance.AgeSelectionPanel, PracticeQuestion.instance.PracticeQuestionPanel,
            RoadSafetyScript.instance.RoadSafetyPanel, SaferScript.instance.SaferPanel, SafeUnsafeScript.instance.SafeUnsafePanel,
            SignAndSymbolScript.instance.SignAndSymbolPanel, RoadSignScript.instance.RoadSignPanel, FactGenerator.instance.FactPanel,
            FactGenerator.instance.PreFactPanel, QuestionsGeneratorScript.instance.QuizPanel, WinnerScreenScript.instance.ResultPanel,
            Playing.SteepInclinePanel,
        };
        // The test checks activeInHierarchy, so a panel hidden through an inactive parent also
        // passes.
        Assert.All(popups, p => Assert.False(p.activeInHierarchy));

        Wait(0.46f);
        Assert.DoesNotContain("startgamesound", Output);
        Wait(0.04f);
        Assert.Contains("sound: SoundManager.startgamesound plays", Output);
        Assert.Contains("sound: SoundManager.BackgroundSound plays", Output);
    }

    [Fact]
    public void ExitQuitsTheGame()
    {
        Dashboard.instance.OnExitButtonClick();

        Assert.True(Loop.Quit);
        Assert.Contains("quit", Output);
    }

    [Fact]
    public void AgeChoiceFromTheHostSetsTheLevelThenOpensHowToPlay()
    {
        // Commands.Do takes the same text a host types, so this test also goes through the command
        // parsing.
        Commands.Do("click Dashboard OnPlayButtonClick");
        Assert.True(Dashboard.instance.AgeSelectionPanel.activeSelf);
        Assert.False(Dashboard.instance.DashboardPanel.activeSelf);

        Commands.Do("set Dashboard.txtAge.value 3");
        Commands.Do("click Dashboard OnAgeChange");
        // The five settings are compared as one tuple, so a failure shows all of them together.
        Assert.Equal((9, 8, 11, 3, "2"), (Constants.SquareMatrix, Constants.NoOfFacts, Constants.NoOfQuestion, Constants.GameLevel, Constants.strLevel));
        Assert.Equal("Thank You.", Dashboard.instance.txtThankYouMsg.text);
        // The age box is locked right away, and how-to-play opens between 1.9 and 2.4 s after the
        // choice.
        Assert.False(Dashboard.instance.txtAge.interactable);

        Commands.Do("wait 1.9");
        Assert.False(Dashboard.instance.HowToPlayPanel.activeSelf);
        Commands.Do("wait 0.5");
        Assert.True(Dashboard.instance.HowToPlayPanel.activeSelf);
        Assert.False(Dashboard.instance.AgeSelectionPanel.activeSelf);
    }

    [Fact]
    public void AgeEntryZeroMovesNothingOn()
    {
        // The settings are captured before choosing entry 0, and after 3 s nothing has changed or
        // opened.
        var settings = (Constants.SquareMatrix, Constants.NoOfFacts, Constants.NoOfQuestion, Constants.GameLevel, Constants.strLevel);
        Dashboard.instance.OnPlayButtonClick();
        Dashboard.instance.txtAge.value = 0;
        Dashboard.instance.OnAgeChange();
        Wait(3);

        Assert.Equal(settings, (Constants.SquareMatrix, Constants.NoOfFacts, Constants.NoOfQuestion, Constants.GameLevel, Constants.strLevel));
        Assert.True(Dashboard.instance.txtAge.interactable);
        Assert.Equal(string.Empty, Dashboard.instance.txtThankYouMsg.text);
        Assert.True(Dashboard.instance.AgeSelectionPanel.activeSelf);
        Assert.False(Dashboard.instance.HowToPlayPanel.activeSelf);
    }

    [Fact]
    public void HowToPlaySetsUpTheGameWhenClosedBeforeOneAndOnlyClosesDuringIt()
    {
        var howToPlay = Dashboard.instance.HowToPlayPanel;
        Dashboard.instance.OnHowToPlayButtonClick();
        Assert.True(howToPlay.activeSelf);

        // With no game running, closing how-to-play sets one up within 0.4 s: the practice
        // question is shown, IsPlaying is set and a board of Row * Column squares is built.
        Dashboard.instance.OnCloseHowToPlayButtonClick();
        Wait(0.4f);
        Assert.False(howToPlay.activeSelf);
        Assert.True(PracticeQuestion.instance.PracticeQuestionPanel.activeSelf);
        Assert.True(Playing.IsPlaying);
        var board = Playing.SquareBoardMainArray;
        Assert.Equal(Playing.Row * Playing.Column, board.Count);

        // During play, closing it only hides it; the board list is the same object, so nothing is
        // rebuilt.
        Dashboard.instance.OnHowToPlayButtonClick();
        Dashboard.instance.OnCloseHowToPlayButtonClick();
        Wait(0.4f);
        Assert.False(howToPlay.activeSelf);
        Assert.Same(board, Playing.SquareBoardMainArray);
    }

    [Fact]
    public void TopicButtonsOpenTheirQuestionAtLevelZero()
    {
        // Sets strLevel to "2" first so the button's reset to "0" can be seen, then checks that
        // the panel opens with a level one question.
        void Opens(System.Action click, GameObject panel, Text question, IEnumerable<string> levelOne)
        {
            Constants.strLevel = "2";
            click();
            Assert.Equal("0", Constants.strLevel);
            Assert.True(panel.activeSelf);
            Assert.Contains(question.text, levelOne);
        }
        var safeUnsafe = SafeUnsafeScript.instance;
        Opens(Dashboard.instance.OnSafeUnsafeButtonClick, safeUnsafe.SafeUnsafePanel, safeUnsafe.txtQuestion, safeUnsafe.SafeUnsafeLevel1.Select(c => c.SafeUnsafeQuestion));
        var sign = SignAndSymbolScript.instance;
        Opens(Dashboard.instance.OnSignSymbolButtonClick, sign.SignAndSymbolPanel, sign.txtQuestion, sign.SignAndSymbolLevel1.Select(c => c.SignAndSymbolQuestion));
        var road = RoadSafetyScript.instance;
        Opens(Dashboard.instance.OnRoadAndSaftyButtonClick, road.RoadSafetyPanel, road.txtQuestion, road.SafeUnsafeLevel1.Select(c => c.RoadSafetyQuestion));
        var safer = SaferScript.instance;
        Opens(Dashboard.instance.OnSaferButtonClick, safer.SaferPanel, safer.txtQuestion, safer.SafeUnsafeLevel1.Select(c => c.SafeUnsafeQuestion));
    }

    [Fact]
    public void CursorChangesOnEnterAndComesBackOnExit()
    {
        // The handlers are called directly; the default cursor line must not appear until exit.
        var pointer = Script<PointerScript>();
        pointer.OnMouseEnter();
        Assert.Contains("cursor: PointerScript.cursor1", Output);
        Assert.DoesNotContain("cursor: default", Output);
        pointer.OnMouseExit();
        Assert.Contains("cursor: default", Output);
    }

    [Fact]
    public void FlareTurnsEveryFrame()
    {
        // Each 0.02 s wait must change the angle, so the flare keeps turning and does not stop
        // after one turn.
        var flare = Script<RotateFlareHolder>().transform;
        var before = flare.localEulerAngles;
        Wait(0.02f);
        var after = flare.localEulerAngles;
        Wait(0.02f);

        Assert.NotEqual(before, after);
        Assert.NotEqual(after, flare.localEulerAngles);
    }

    [Theory]
    [InlineData("OnPlayStarJumpSound", "StarJump plays")]
    [InlineData("OnButtonClickSound", "ButtonClick plays")]
    [InlineData("OnSnakeAtteckSound", "SnakeAttack plays")]
    [InlineData("OnSnakeSlithiringSound", "SnakeSlithiring plays")]
    [InlineData("OnLadderSound", "laddersound plays")]
    [InlineData("OnStartGameSound", "startgamesound plays")]
    [InlineData("OnRightAnswerSound", "rightAnswer plays")]
    [InlineData("OnWrongSound", "wrongsound plays")]
    [InlineData("OnFactSound", "factsound plays")]
    [InlineData("OnPopupSound", "PopupSound plays")]
    [InlineData("OnStopBackgroundSound", "BackgroundSound stops")]
    [InlineData("OnBackgroundSound", "BackgroundSound plays")]
    [InlineData("OnStopPlayingBackgroundSound", "BackgroundSoundForPlaying stops")]
    [InlineData("OnPlayingBackgroundSound", "BackgroundSoundForPlaying plays")]
    [InlineData("OnStopLadderSound", "laddersound stops")]
    [InlineData("OnStopSnakeSound", "SnakeSlithiring stops")]
    [InlineData("OnPlayDiceSound", "DiceSound plays")]
    public void EachSoundMethodPlaysOrStopsItsOwnSound(string method, string line)
    {
        // Only output written after this point is compared, and it must be the one expected line.
        // Reflection also reaches non-public methods, and a name that is not found gives null, so
        // Invoke throws.
        var before = Output.Length;
        typeof(SoundManager).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(SoundManager.Inst, null);

        Assert.Equal($"sound: SoundManager.{line}", Output.Substring(before).Trim());
    }

    [Fact]
    public void TwoKeyDictionaryNeedsNoSetupAndItsCheckCreatesNothing()
    {
        // Checking a missing pair must not add an outer key, so the table is still empty
        // afterwards.
        var table = new MultiKeyDictionary<string, int, string>();
        Assert.False(table.ContainsKey("road", 1));
        Assert.Empty(table);

        // Reading table["road"] before any entry exists needs no setup; this one assignment leaves
        // the table with a single element and every other key pair still missing.
        table["road"][1] = "stop";
        Assert.True(table.ContainsKey("road", 1));
        Assert.False(table.ContainsKey("road", 2));
        Assert.False(table.ContainsKey("lane", 1));
        Assert.Equal("stop", table["road"][1]);
        Assert.Single(table);
    }
}
