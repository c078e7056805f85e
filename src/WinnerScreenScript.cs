/*
 * Shows the end-of-game results. It stops PlayingScript's timer, fills the question and fact
 * statistics from Constants counters, works out the success ratio, chooses a title, and slides the
 * panel in. Try again resets the player's square, hides the panel, rebuilds the board and shows the
 * practice question panel. Close removes the board, brings the dashboard to the front, stops the
 * snake and ladder sounds, and clears IsPlaying.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinnerScreenScript : MonoBehaviour
{
    public static WinnerScreenScript instance;
    public GameObject ResultPanel, ResultSubPanel;
    public Text txtFactsTotal, txtFactsAttended, txtFactsCorrect, txtFactsPoints;
    public Text txtQuestionsTotal, txtQuestionsAttended, txtQuestionsCorrect, txtQuestionsPoints;
    public Text txtMessage, txtNewMessage;
    public Text txtTitle;
    public GameObject WinnerParticle;
    public Text txtTime, txtQuestion;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        ResultPanel.SetActive(false);
        WinnerParticle.SetActive(false);
    }

    internal void OnShowResultScreen(int TotalCount, int NoOfQuestion)
    {
        PlayingScript.instance.CancelInvoke("PlayingTimer");
        txtQuestionsTotal.text = Constants.NoOfQuestion.ToString();
        txtQuestionsAttended.text = Constants.NoOfAttendQuestions.ToString();
        // Each attended fact counts as one point, so question points are the total minus facts;
        // for example, 12 points with 3 facts gives 9.
        txtQuestionsPoints.text = (TotalCount - Constants.NoOfAttendFacts).ToString();
        txtQuestionsCorrect.text = Constants.NoOfTrueAnswer.ToString();
        txtFactsTotal.text = Constants.NoOfFacts.ToString();
        txtFactsAttended.text = Constants.NoOfAttendFacts.ToString();
        txtFactsPoints.text = Constants.NoOfAttendFacts.ToString();
        txtFactsCorrect.text = Constants.NoOfAttendFacts.ToString();
        // A float count makes the ratio below a float division.
        float attended = Constants.NoOfAttendQuestions;
        // The ratio is guarded for zero attended questions: with 0 the result is 0, so there is no
        // division by zero. For example, 3 correct out of 4 attended gives 75.
        float Total = attended > 0 ? (Constants.NoOfTrueAnswer / attended) * 100 : 0;
        // The ratio is printed unrounded, so 2 correct out of 3 shows as 66.66667%.
        txtMessage.text = "You have got " + TotalCount.ToString() + " points with " + Total.ToString() + "% success ratio. Why not try again!";
        // A ratio of 60 or more earns "Congratulations!" and particles; from 1 up to 60 earns
        // "Well Done!"; anything lower, which here means 0, earns "Ooh!".
        if (Total >= 60)
        {
            txtTitle.text = "Congratulations!";
            WinnerParticle.SetActive(true);
        }
        else if (Total >= 1)
        {
            txtTitle.text = "Well Done!";
        }
        else
        {
            txtTitle.text = "Ooh!";
        }

        AnimationScript.Inst.OnMoveUpAnimation(null, ResultPanel, ResultSubPanel, true, 0.35f);
        // Minutes are the count divided by 60 and seconds the remainder, padded to two digits; for
        // example, 135 gives " 2 Min 15 Sec".
        txtTime.text = string.Format(" {0:0} Min {1:00} Sec", PlayingScript.instance.PlayingTimerCount / 60,
PlayingScript.instance.PlayingTimerCount % 60);
        txtQuestion.text = Constants.NoOfTrueAnswer + " question(s) correct.";
    }

    public void OnTryAgainButtonClick()
    {
        PlayingScript.instance.CancelInvoke("PlayingTimer");
        WinnerParticle.SetActive(false);
        PlayingScript.instance.PlayerSquare = "0";
        SoundManager.Inst.OnButtonClickSound();
        // The false argument plays the move-up animation to hide the result panel.
        AnimationScript.Inst.OnMoveUpAnimation(null, ResultPanel, ResultSubPanel, false, 0.35f);
        PracticeQuestion.instance.OnSafeUnsafeDisplay();
        PlayingScript.instance.OnSetSquareBoard();
        AnimationScript.Inst.OnMoveCenterAnimation(null, PracticeQuestion.instance.PracticeQuestionPanel, PracticeQuestion.instance.PracticeQuestionSubPanel, true, 0.35f);
        PlayingScript.instance.ImgRollTheDice.sprite = PlayingScript.instance.Tex_RollTheDice;
    }

    public void OnCloseButtonClick()
    {
        WinnerParticle.SetActive(false);
        SoundManager.Inst.OnButtonClickSound();
        PlayingScript.instance.OnRemoveSquareBoard();
        AnimationScript.Inst.OnMoveUpAnimation(null, ResultPanel, ResultSubPanel, false, 0.35f);
        Dashboard.instance.DashboardPanel.SetActive(true);
        // Moving the dashboard to the last sibling draws it above the other UI under the same
        // parent.
        Dashboard.instance.DashboardPanel.transform.SetAsLastSibling();

        SoundManager.Inst.OnStopLadderSound();
        SoundManager.Inst.OnStopSnakeSound();
        PlayingScript.instance.IsPlaying = false;
        PlayingScript.instance.CancelInvoke("PlayingTimer");
    }
}
