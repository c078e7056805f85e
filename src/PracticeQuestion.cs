using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PracticeQuestion : MonoBehaviour {
    public static PracticeQuestion instance;

    #region Varibles

    public GameObject PracticeQuestionPanel;
    public GameObject PracticeQuestionSubPanel;
    public Text txtQuestion;
    public Text txtMessage;
    string SafeOption, UnsafeOption;
    public GameObject BtnClose;
    public GameObject BtnYes;
    public GameObject BtnNo;

    bool IsSignAndSymbol = false;
    public Image ImgYes;
    public Image ImgNo;
    public Text txtYes;
    public Text TxtNo;
    public Color BtnWrongColor, BtnTrueColor, RedTextColor,BtnNoramalColor;

    public List<SignAndSymbolCellScript> SignAndSymbolLevel1 = new List<SignAndSymbolCellScript>();

    ArrayList PastAnswersQuestions = new ArrayList();

    #endregion
    void Awake()
    {
        instance = this;
        PracticeQuestionPanel.SetActive(false);
    }
    internal void OnCreteNewQuestion(List<SignAndSymbolCellScript> SafeUnsafe)
    {
        BtnYes.GetComponent<Button>().enabled = true;
        BtnNo.GetComponent<Button>().enabled = true;
        BtnYes.GetComponent<Image>().enabled = false;
        BtnNo.GetComponent<Image>().enabled = false;
        txtMessage.text = string.Empty;

        // Same no-repeat scheme as the facts: indices are kept until all are used, then the list
        // clears and the call recurses once. An empty list recurses without end.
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
                    SignAndSymbolCellScript cell = SafeUnsafe[Rand];
                    SafeOption = cell.RationaleTrue;
                    UnsafeOption = cell.RationaleFalse;
                    IsSignAndSymbol = cell.IsSignAndSymbol;
                    txtYes.text = cell.RationaleTrue;
                    TxtNo.text = cell.RationaleFalse;
                }
            }
        }
        else
        {
            PastAnswersQuestions = new ArrayList();
            OnCreteNewQuestion(SafeUnsafe);
        }
    }
    #region YesButtonClick
    public void OnYesButtonClick()
    {
        txtMessage.text = SafeOption;
        // Overwrites the rationale assigned just above, so the shown message is always built from
        // the Yes label.
        txtMessage.text =  "That's correct! Good road safety is " + txtYes.text.ToLower();
        SoundManager.Inst.OnButtonClickSound();
        BtnYes.GetComponent<Button>().enabled = false;
        BtnNo.GetComponent<Button>().enabled = false;
        BtnClose.SetActive(true);
        BtnYes.GetComponent<Image>().enabled = true;
        BtnNo.GetComponent<Image>().enabled = false;
        ImgYes.color = Color.white;
        txtYes.color = Color.white;
        BtnYes.GetComponent<Image>().color = BtnTrueColor;

        Invoke("OnClosePanel", 5f);
        SoundManager.Inst.OnLadderSound();
        SoundManager.Inst.OnRightAnswerSound();
    }
    #endregion
    #region NoButtonClick
    public void OnNoButtonClick()
    {
        txtMessage.text = UnsafeOption;
        // Even for a No answer the message quotes the Yes label as the correct practice.
        txtMessage.text = "That's wrong! Good Road safety is " + txtYes.text.ToLower();
        SoundManager.Inst.OnButtonClickSound();
        BtnYes.GetComponent<Button>().enabled = false;
        BtnNo.GetComponent<Button>().enabled = false;
        BtnClose.SetActive(true);

        BtnYes.GetComponent<Image>().enabled = false;
        BtnNo.GetComponent<Image>().enabled = true;
        ImgNo.color = Color.white;
        TxtNo.color = Color.white;
        BtnNo.GetComponent<Image>().color = BtnWrongColor;

        Invoke("OnClosePanel", 5f);
        SoundManager.Inst.OnWrongSound();
    }
    #endregion
    #region ShowSafeUnsafe
    public void OnSafeUnsafeDisplay()
    {
        SoundManager.Inst.OnPopupSound();
        BtnYes.GetComponent<Button>().enabled = true;
        BtnNo.GetComponent<Button>().enabled = true;
        BtnYes.GetComponent<Image>().enabled = false;
        BtnNo.GetComponent<Image>().enabled = false;

        PracticeQuestionPanel.SetActive(true);
        // Practice questions always come from SignAndSymbolLevel1, whatever the current level.
        OnCreteNewQuestion( SignAndSymbolLevel1);
        AnimationScript.Inst.OnMoveCenterAnimation(null, PracticeQuestionPanel, PracticeQuestionSubPanel, true,  0.35f);
        txtMessage.text = string.Empty;
        print(Constants.strLevel);

        PracticeQuestionPanel.transform.SetAsLastSibling();

        BtnClose.SetActive(false);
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
    /// OnClosePanel
    /// </summary>
    void OnClosePanel()
    {

        if (PracticeQuestionPanel.activeSelf)
        {
           
            AnimationScript.Inst.OnMoveCenterAnimation(null, PracticeQuestionPanel, PracticeQuestionSubPanel, false,  0.35f);
            // PlayerSquare must parse as an integer or int.Parse throws; a value of 1 or more goes
            // to the result screen instead of back to play.
            if (int.Parse(PlayingScript.instance.PlayerSquare) >= 1)
            {
                PlayingScript.instance.OnShowResultScreen();
            }
            else
            {
                SoundManager.Inst.OnStopBackgroundSound();
                SoundManager.Inst.OnPlayingBackgroundSound();
                SoundManager.Inst.OnSnakeSlithiringSound();
            }
            SoundManager.Inst.OnPopupSound();
            PlayingScript.instance.Invoke("OnDiceShow", 0.25f);
        }
    }

    /// <summary>
    /// OnCloseButtonClick
    /// </summary>
    public void OnCloseButtonClick()
    {
        AnimationScript.Inst.OnMoveCenterAnimation(null, PracticeQuestionPanel, PracticeQuestionSubPanel, false, 0.35f);
        SoundManager.Inst.OnButtonClickSound();
        if (int.Parse(PlayingScript.instance.PlayerSquare) >= 1)
        {
                PlayingScript.instance.OnShowResultScreen();
        }
        else
        {
            SoundManager.Inst.OnStopBackgroundSound();
            SoundManager.Inst.OnPlayingBackgroundSound();
            SoundManager.Inst.OnSnakeSlithiringSound();
        }
        SoundManager.Inst.OnPopupSound();
        // Cancels the pending 5-second auto-close so the close path does not run twice.
        CancelInvoke("OnClosePanel");
        PlayingScript.instance.Invoke("OnDiceShow", 0.25f);
    }
    #endregion




    #region EventTriggers
    /// <summary>
    /// OnEventTriggerEnter
    /// </summary>
    /// <param name="name"></param>
    public void OnEventTriggerEnter(string name)
    {
        // Hover highlights are only shown while the question is open; BtnClose being active marks
        // it as answered.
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
