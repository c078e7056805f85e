/*
 * Shows a two-step fact popup during play. A prompt panel offers a fact; accepting it awards one
 * point, draws an unshown fact for the current level and opens the fact panel. The prompt opens
 * through OnShowFactDialog and is answered by OnYesPleaseButtonClick or OnNoThanksButtonClick. The
 * fact panel closes from its button or from a seven-second timer, and closing hands control back
 * to PlayingScript by scheduling its dice-roll animation. PastFacts holds the indices already
 * shown and is kept across popups and across levels until it is reset.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FactGenerator : MonoBehaviour {
    public static FactGenerator instance;

    #region Varibles

    public GameObject FactPanel;
    public GameObject PreFactPanel;
    public GameObject PreFactSubPanel;
    public GameObject FactSubPanel;
    public Text txtFact;

    /// <summary>
    /// Indices, not strings, of facts already shown; it is replaced by an empty list once its count
    /// reaches the length of the array being drawn from.
    /// </summary>
    ArrayList PastFacts = new ArrayList();

    public string[] Level1Facts;
    public string[] Level2Facts;
    public string[] Level3Facts;
    #endregion
    void Awake()
    {
        instance = this;
        PreFactPanel.SetActive(false);
        FactPanel.SetActive(false);
    }
    #region CreateNewFacts
    /// <summary>
    /// Draws an unused index by repeated tries: with 5 facts and indices 0, 2, 3 and 4 used, draws
    /// repeat until Random.Range(0, 5) returns 1. When every index is used, the list is reset and
    /// the method calls itself to draw from a fresh list. For a non-empty array that second call
    /// always finds an index.
    /// </summary>
    public void OnCreateNewFacts(string[] Facts)
    {
        if (PastFacts == null)
        {
            PastFacts = new ArrayList();
        }
        FactPanel.SetActive(true);
        if (PastFacts.Count < Facts.Length)
        {
            bool isSelected = false;
            while (!isSelected)
            {
                int RandNo = Random.Range(0, Facts.Length);
                if (!PastFacts.Contains(RandNo))
                {
                    isSelected = true;
                    PastFacts.Add(RandNo);
                    txtFact.text = Facts[RandNo];
                }
            }
        }
        else
        {
            PastFacts = new ArrayList();
            OnCreateNewFacts(Facts);
        }

    }
    #endregion
    #region ShowFactDialog
    public void OnShowFactDialog()
    {

        FactPanel.SetActive(false);
        SoundManager.Inst.OnFactSound();

        // Moving the panel last among its siblings makes the prompt draw above the other UI panels
        // before it animates in.
        PreFactPanel.transform.SetAsLastSibling();
        AnimationScript.Inst.OnMoveUpAnimation(null, PreFactPanel, PreFactSubPanel, true,  0.35f);
    }
    #endregion
    #region NoThanksButtonClick
    public void OnNoThanksButtonClick()
    {
        AnimationScript.Inst.OnMoveUpAnimation(null, PreFactPanel, PreFactSubPanel, false,  0.35f);
        SoundManager.Inst.OnButtonClickSound();
        SoundManager.Inst.OnPopupSound();

    }
    #endregion
    #region CloseFactPanel
    public void OnCloseFactPanel()
    {

        if (FactPanel.activeSelf)
        {
            AnimationScript.Inst.OnMoveUpAnimation(null, FactPanel, FactSubPanel, false,  0.35f);
            SoundManager.Inst.OnButtonClickSound();
            PlayingScript.instance.SherifAnimator.SetTrigger("head");
            // Drops the pending seven-second close from OnYesPleaseButtonClick, so a button close
            // and the timer don't both run.
            CancelInvoke("OnCloseFactPanel");
            PlayingScript.instance.Invoke("OnRollTheDiceAnimation", 1);
            SoundManager.Inst.OnPopupSound();
        }
    }
    #endregion
    #region YesPleaseButtonClick
    public void OnYesPleaseButtonClick()
    {
        // Closes the fact panel automatically after seven seconds unless OnCloseFactPanel runs
        // first and cancels this.
        Invoke("OnCloseFactPanel", 7f);
        Constants.NoOfAttendFacts++;
        SoundManager.Inst.OnButtonClickSound();
        // Accepting a fact is worth one point, and the label is refreshed right away from the new
        // total.
        PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 1;
        PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString();
        AnimationScript.Inst.OnMoveUpAnimation(PreFactPanel, FactPanel, FactSubPanel, true,  0.35f);
        FactPanel.transform.SetAsLastSibling();

        SoundManager.Inst.OnPopupSound();
        // Fact levels are keyed "0" to "2", as the age choice sets them and the question scripts
        // read them; any other value shows the panel with the previous fact text.
        if (Constants.strLevel == "0")
        {
            OnCreateNewFacts(Level1Facts);
        }
        else if (Constants.strLevel == "1")
        {
            OnCreateNewFacts(Level2Facts);
        }
        else if (Constants.strLevel == "2")
        {
            OnCreateNewFacts(Level3Facts);
        }
    }
    #endregion
}
