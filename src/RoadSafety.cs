/*
 * Runs the scored safe-or-unsafe question panel. OnSafeUnsafeDisplay and OnSafeUnsafeButtonClick
 * count a question in PlayingScript, reset the buttons and draw an unused entry from the list
 * chosen by Constants.strLevel. An answer is compared with the entry's IsRoadSafety flag; it moves
 * PlayingScript.TotalCount up or down by two, records the result in IsAnswer and schedules
 * OnClosePanel five seconds later. Closing, by timer or button, uses IsAnswer together with
 * PlayingScript.IsSnakePoint to decide whether the player moves to the end point, then hands back
 * to the dice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One question entry set in the Inspector: the question text, the rationale shown after a Yes or a
/// No answer, and whether Yes is the right answer.
/// </summary>
[System.Serializable]
public class RoadSafetyCellScript
{
    public string RoadSafetyQuestion;
    public string RationaleTrue;
    public string RationaleFalse;
    public bool IsRoadSafety;
}
[System.Serializable]
public class RoadSafetyScript : MonoBehaviour
{
    public static RoadSafetyScript instance;

    #region Varibles
   
    public GameObject RoadSafetyPanel;
    public GameObject RoadSafetySubPanel;
    public Text txtQuestion;
    public Text txtMessage;
    /// <summary>
    /// Rationale strings of the drawn entry, kept for the answer handlers.
    /// </summary>
    string RationaleTrue, RationaleFalse;
    public GameObject BtnClose;
    public GameObject BtnYes;
    public GameObject BtnNo;

    public Image ImgYes;
    public Image ImgNo;
    public Text txtYes;
    public Text TxtNo;
    public Color BtnWrongColor, BtnTrueColor, RedTextColor, BtnNoramalColor;

    /// <summary>
    /// IsSafe is the drawn entry's flag; IsAnswer records whether the last answer was right and is
    /// read by both close paths.
    /// </summary>
    bool IsSafe = false,IsAnswer=false;
    int index=0;
    public List<RoadSafetyCellScript> SafeUnsafeLevel1 = new List<RoadSafetyCellScript>();
    public List<RoadSafetyCellScript> SafeUnsafeLevel2 = new List<RoadSafetyCellScript>();
    public List<RoadSafetyCellScript> SafeUnsafeLevel3 = new List<RoadSafetyCellScript>();
    
    /// <summary>
    /// Indices already asked. One list is shared by all three level lists.
    /// </summary>
    ArrayList PastAnswersQuestions = new ArrayList();

    #endregion
    void Awake()
    {
        instance = this;
        RoadSafetyPanel.SetActive(false);
    }
    /// <summary>
    /// Resets the buttons, hides the close button and clears the message, then draws an index not
    /// yet in PastAnswersQuestions with repeated Random.Range(0, count) calls. The history is
    /// cleared once its count reaches the count of the list passed in, and the method then calls
    /// itself. Example: with four entries and history [3, 0, 1], draws repeat until 2 appears; the
    /// next call finds 4 of 4 used and starts over. The list needs at least one entry.
    /// </summary>
    internal void OnCreteNewQuestion(List<RoadSafetyCellScript> SafeUnsafe)
    {
        BtnYes.GetComponent<Button>().enabled = true;
        BtnNo.GetComponent<Button>().enabled = true;
        BtnYes.GetComponent<Image>().enabled = false;
        BtnNo.GetComponent<Image>().enabled = false;
        BtnClose.SetActive(false);
        txtMessage.text = string.Empty;

        if (PastAnswersQuestions.Count < SafeUnsafe.Count)
        {
            bool IsSelected = false;
            while (!IsSelected)
            {
                int Rand = Random.Range(0, SafeUnsafe.Count);
                if (!PastAnswersQuestions.Contains(Rand))
                {
                    IsSelected = true;
                    PastAnswersQuestions.Add(Rand);
                    RoadSafetyCellScript cell = SafeUnsafe[Rand];
                    txtQuestion.text = cell.RoadSafetyQuestion;
                    RationaleTrue = cell.RationaleTrue;
                    RationaleFalse = cell.RationaleFalse;
                    IsSafe = cell.IsRoadSafety;
                }
            }
        }
        else
        {
            PastAnswersQuestions = new ArrayList();
            OnCreteNewQuestion(SafeUnsafe);
        }
    }
    #region OnShowClosePanel
    /// <summary>
    /// OnShowClosePanel
    /// </summary>
    public void OnShowCloseButton()
    {
        BtnClose.SetActive(true);
        BtnClose.transform.SetAsLastSibling();
    }
    #endregion
    #region YesButtonClick
    public void OnYesButtonClick()
    {
        Invoke("OnShowCloseButton", 0.1f);
        SoundManager.Inst.OnButtonClickSound();
        // Yes is right when the entry is flagged safe. A right answer adds two points; a wrong one
        // takes two away, with the total clamped at zero, so 1 - 2 becomes 0 rather than -1.
        if (IsSafe)
        {
            PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 2;
            PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString();
            
            txtMessage.text = RationaleTrue;
            IsAnswer = true;
            print("True Ans");
            ImgYes.color = Color.white;
            txtYes.color = Color.white;
            BtnYes.GetComponent<Image>().color = BtnTrueColor;
            SoundManager.Inst.OnRightAnswerSound();
            // Only correct answers are counted here.
            Constants.NoOfTrueAnswer++;
        }
        else
        {
            PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount - 2;
            if (PlayingScript.instance.TotalCount < 0)
            {
                PlayingScript.instance.TotalCount = 0;
            }
            PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString();
            
            // Both branches show RationaleTrue, so the Yes handler always explains with the Yes
            // rationale.
            txtMessage.text = RationaleTrue;
            IsAnswer = false;
            SoundManager.Inst.OnWrongSound();
            print("False Ans");
            ImgYes.color = Color.white;
            txtYes.color = Color.white;
            BtnYes.GetComponent<Image>().color = BtnWrongColor;
        }
        // Locks both buttons so each question is scored once, and keeps only the chosen button's
        // image visible.
        BtnYes.GetComponent<Button>().enabled = false;
        BtnNo.GetComponent<Button>().enabled = false;
        BtnYes.GetComponent<Image>().enabled = true;
        BtnNo.GetComponent<Image>().enabled = false;
        // While the close button is active the hover handlers stop changing images, so this
        // highlight stays.
        BtnClose.SetActive(true);
        // Auto-close in five seconds; OnCloseButtonClick and OnSafeUnsafeButtonClick cancel it.
        Invoke("OnClosePanel", 5f);
    }
    #endregion
    #region NoButtonClick
    public void OnNoButtonClick()
    {
        Invoke("OnShowCloseButton", 0.1f);
        SoundManager.Inst.OnButtonClickSound();
        // No is right when the entry is not flagged safe. Scoring mirrors the Yes handler, and the
        // No rationale is shown either way.
        if (!IsSafe)
        {
            PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 2;
            PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString();
            
            txtMessage.text = RationaleFalse;
            IsAnswer = true;
            SoundManager.Inst.OnRightAnswerSound();
            print("True Ans");
            Constants.NoOfTrueAnswer++;
            ImgNo.color = Color.white;
            TxtNo.color = Color.white;
            BtnNo.GetComponent<Image>().color = BtnTrueColor;
        }
        else
        {

            PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount - 2;
            if (PlayingScript.instance.TotalCount < 0)
            {
                PlayingScript.instance.TotalCount = 0;
            }
            PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString();
            
            txtMessage.text = RationaleFalse;
            IsAnswer = false;
            SoundManager.Inst.OnWrongSound();
            ImgNo.color = Color.white;
            TxtNo.color = Color.white;
            BtnNo.GetComponent<Image>().color = BtnWrongColor;
        }
        BtnYes.GetComponent<Button>().enabled = false;
        BtnNo.GetComponent<Button>().enabled = false;
        BtnYes.GetComponent<Image>().enabled = false;
        BtnNo.GetComponent<Image>().enabled = true;
        BtnClose.SetActive(true);
        Invoke("OnClosePanel", 5f);
    }
    #endregion



    #region CloseButtonClick
    /// <summary>
    /// OnClosePanel
    /// </summary>
    void OnClosePanel()
    {

        // Acts only while the panel is active.
        if (RoadSafetyPanel.activeSelf)
        {
            // The player moves to the end point when a wrong answer meets a snake point or a right
            // answer meets a non-snake point. A right answer on a snake point (IsAnswer true,
            // IsSnakePoint true) fails both tests, so the player stays. The sound follows the
            // case: a snake attack for the first, a ladder for the second.
            if ((!IsAnswer && PlayingScript.instance.IsSnakePoint) || (IsAnswer && !PlayingScript.instance.IsSnakePoint))
            {
                PlayingScript.instance.Invoke("OnMoveToEndPoint", 0.5f);
                if (PlayingScript.instance.IsSnakePoint && !IsAnswer)
                {
                    SoundManager.Inst.OnSnakeAtteckSound();
                }
                else if (!PlayingScript.instance.IsSnakePoint && IsAnswer)
                {
                    SoundManager.Inst.OnLadderSound();
                }
            }
            // A right answer also schedules the thumbs-up animation on PlayingScript.
            if (IsAnswer)
            {
                PlayingScript.instance.Invoke("ShowThumsUpAnimation", 0.5f);
            }
            AnimationScript.Inst.OnMoveCenterAnimation(null, RoadSafetyPanel, RoadSafetySubPanel, false, 0.35f);
            // The dice-roll animation (after one second) and the dice display (after a quarter
            // second) are both scheduled through PlayingScript's Invoke, so they run on that
            // object.
            PlayingScript.instance.Invoke("OnRollTheDiceAnimation",1);
            PlayingScript.instance.Invoke("OnDiceShow", 0.25f);
            SoundManager.Inst.OnPopupSound();
        }
    }

    
    #endregion

    /// <summary>
    /// Starts a follow-up question while the panel stays open. It cancels the pending auto-close of
    /// the previous answer, counts another question and draws for the current level.
    /// </summary>
    public void OnSafeUnsafeButtonClick()
    {
        CancelInvoke("OnClosePanel");
        PlayingScript.instance.NoOfQuestion++;
        BtnYes.GetComponent<Button>().enabled = true;
        BtnNo.GetComponent<Button>().enabled = true;
        BtnYes.GetComponent<Image>().enabled = false;
        BtnNo.GetComponent<Image>().enabled = false;
        // OnCreteNewQuestion hides the close button again for levels "0" to "2". For any other
        // strLevel no entry is drawn and the previous question text stays.
        BtnClose.SetActive(true);
        txtMessage.text = string.Empty;
        if (Constants.strLevel == "0")
        {
            OnCreteNewQuestion(SafeUnsafeLevel1);
        }
        else if (Constants.strLevel == "1")
        {
            OnCreteNewQuestion(SafeUnsafeLevel2);
        }
        else if (Constants.strLevel == "2")
        {
            OnCreteNewQuestion(SafeUnsafeLevel3);
        }
        // Red label text and the normal button colour undo the highlight of the previous answer.
        ImgNo.color = RedTextColor;
        ImgYes.color = RedTextColor;
        txtYes.color = RedTextColor;
        TxtNo.color = RedTextColor;

        BtnYes.GetComponent<Image>().color = BtnNoramalColor;
        BtnNo.GetComponent<Image>().color = BtnNoramalColor;
        
    }
    #region ShowSafeUnsafe
    /// <summary>
    /// Opens the panel with its show animation, then resets and draws like OnSafeUnsafeButtonClick,
    /// without cancelling any pending close.
    /// </summary>
    public void OnSafeUnsafeDisplay()
    {

        AnimationScript.Inst.OnMoveCenterAnimation(null,RoadSafetyPanel, RoadSafetySubPanel, true, 0.35f);
        PlayingScript.instance.NoOfQuestion++;
        index = 0;
        BtnYes.GetComponent<Button>().enabled = true;
        BtnNo.GetComponent<Button>().enabled = true;
        BtnYes.GetComponent<Image>().enabled = false;
        BtnNo.GetComponent<Image>().enabled = false;

        BtnClose.SetActive(false);
        txtMessage.text = string.Empty;
        if (Constants.strLevel == "0")
        {
            OnCreteNewQuestion(SafeUnsafeLevel1);
        }
        else if (Constants.strLevel == "1")
        {
            OnCreteNewQuestion(SafeUnsafeLevel2);
        }
        else if (Constants.strLevel == "2")
        {
            OnCreteNewQuestion(SafeUnsafeLevel3);
        }
        ImgNo.color = RedTextColor;
        ImgYes.color = RedTextColor;
        txtYes.color = RedTextColor;
        TxtNo.color = RedTextColor;

        BtnYes.GetComponent<Image>().color = BtnNoramalColor;
        BtnNo.GetComponent<Image>().color = BtnNoramalColor;
    }
    #endregion
    #region CloseButtonClick
    /// <summary>
    /// OnCloseButtonClick
    /// </summary>
    public void OnCloseButtonClick()
    {
        // Makes the same movement, sound and thumbs-up decision as OnClosePanel, but without its
        // active-panel check.
        if ((!IsAnswer && PlayingScript.instance.IsSnakePoint) || (IsAnswer && !PlayingScript.instance.IsSnakePoint))
        {
            PlayingScript.instance.Invoke("OnMoveToEndPoint", 0.5f);
            if (PlayingScript.instance.IsSnakePoint && !IsAnswer)
            {
                SoundManager.Inst.OnSnakeAtteckSound();
            }
            else if (!PlayingScript.instance.IsSnakePoint && IsAnswer)
            {
                SoundManager.Inst.OnLadderSound();
            }
        }
        if (IsAnswer)
        {
            PlayingScript.instance.Invoke("ShowThumsUpAnimation", 0.5f);
        }
        // Starts a dice-roll animation on PlayingScript that repeats every five seconds after a
        // five-second delay, in addition to the single call scheduled one second from now. It
        // repeats until PlayingScript's invokes of that name are cancelled.
        PlayingScript.instance.InvokeRepeating("OnRollTheDiceAnimation", 5, 5);
        AnimationScript.Inst.OnMoveCenterAnimation(null, RoadSafetyPanel, RoadSafetySubPanel, false, 0.35f);
        SoundManager.Inst.OnButtonClickSound();
        // Drops the pending five-second OnClosePanel so the timer does not repeat this close.
        CancelInvoke("OnClosePanel");
        PlayingScript.instance.Invoke("OnDiceShow", 0.25f);
        PlayingScript.instance.Invoke("OnRollTheDiceAnimation", 1);
        SoundManager.Inst.OnPopupSound();
    }
    #endregion




    #region EventTriggers
    /// <summary>
    /// OnEventTriggerEnter
    /// </summary>
    /// <param name="name"></param>
    public void OnEventTriggerEnter(string name)
    {
        if (!BtnClose.activeSelf)
        {
            if (name == "true")
            {
                BtnYes.GetComponent<Image>().enabled = true;


                BtnNo.GetComponent<Image>().enabled = false;
            }
            else
            {
                BtnYes.GetComponent<Image>().enabled = false;

                BtnNo.GetComponent<Image>().enabled = true;
              
            }
        }
    }
    /// <summary>
    /// OnEventTriggerExit
    /// </summary>
    public void OnEventTriggerExit()
    {
        if (!BtnClose.activeSelf)
        {
            BtnYes.GetComponent<Image>().enabled = false;
            BtnNo.GetComponent<Image>().enabled = false;
            
        }
    }
    #endregion
}
