/*
 * Drives the start menu: it shows the dashboard, leads the play flow from the age choice to the
 * how-to-play panel, and opens the topic panels. Picking an age writes the board size, the fact
 * and question counts and the level into the shared Constants. Panel changes go through
 * AnimationScript, and the buttons play SoundManager sounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dashboard : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach the dashboard through this field.
    /// </summary>
    public static Dashboard instance;

    public GameObject DashboardPanel;
    public GameObject HowToPlayPanel;
    public GameObject HowToPlaySubPanel;
    public GameObject AgeSelectionPanel;
    public GameObject AgeSelectionSubPanel;
    public GameObject BtnThankYou;
    public Text txtThankYouMsg;
    public Dropdown txtAge;

    public GameObject BtnExit;

    private void Awake()
    {
        instance = this;
        DashboardPanel.SetActive(true);
        // The last sibling is drawn on top of the other UI siblings, so the dashboard starts in
        // front.
        DashboardPanel.transform.SetAsLastSibling();
        HowToPlayPanel.SetActive(false);
        txtThankYouMsg.text = string.Empty;

        BtnExit.SetActive(false);
        BtnExit.SetActive(true);
    }

    public void OnExitButtonClick()
    {
        Application.Quit();
    }

    void Start()
    {
        // Invoke calls these SoundManager methods by name after half a second, so those names must
        // stay exactly as written.
        SoundManager.Inst.Invoke("OnStartGameSound", 0.5f);
        SoundManager.Inst.Invoke("OnBackgroundSound", 0.5f);
    }

    public void OnPlayButtonClick()
    {
        BtnThankYou.SetActive(false);
        SoundManager.Inst.OnButtonClickSound();
        AnimationScript.Inst.OnScalByXYAnimation(DashboardPanel, AgeSelectionPanel, AgeSelectionSubPanel, true, 0.35f);
        AgeSelectionPanel.transform.SetAsLastSibling();

        // Unlocks the dropdown that OnAgeChange locked and returns it to entry 0, the no-age
        // choice that every handler here ignores.
        txtAge.interactable = true;
        txtAge.value = 0;
        txtThankYouMsg.text = string.Empty;
    }

    public void OnHowToPlayButtonClick()
    {
        SoundManager.Inst.OnButtonClickSound();
        AnimationScript.Inst.OnMoveCenterAnimation(PracticeQuestion.instance.PracticeQuestionPanel, HowToPlayPanel, HowToPlaySubPanel, true, 0.35f);
        SoundManager.Inst.OnPopupSound();
    }

    public void OnCloseHowToPlayButtonClick()
    {
        SoundManager.Inst.OnButtonClickSound();
        SoundManager.Inst.OnPopupSound();
        // Before a game starts, closing shows the practice safe/unsafe content, sets up the board
        // and brings the practice panel back; during a game it only closes the panel.
        if (!PlayingScript.instance.IsPlaying)
        {
            PracticeQuestion.instance.OnSafeUnsafeDisplay();
            PlayingScript.instance.OnSetSquareBoard();
            AnimationScript.Inst.OnMoveCenterAnimation(PracticeQuestion.instance.PracticeQuestionPanel, HowToPlayPanel, HowToPlaySubPanel, false, 0.35f);
        }
        else
        {
            AnimationScript.Inst.OnMoveCenterAnimation(null, HowToPlayPanel, HowToPlaySubPanel, false, 0.35f);
        }
    }

    public void OnThanksButtonClick()
    {
        // Entry 0 means no age has been chosen, so the flow does not move on.
        if(txtAge.value > 0)
        {
            AnimationScript.Inst.OnScalByXYAnimation(null, AgeSelectionPanel, AgeSelectionSubPanel, false, 0.35f);
            AnimationScript.Inst.OnMoveCenterAnimation(AgeSelectionPanel, HowToPlayPanel, HowToPlaySubPanel, true, 0.35f);
            HowToPlayPanel.transform.SetAsLastSibling();
            SoundManager.Inst.OnPopupSound();
        }
    }

    public void OnAgeChange()
    {
        
        SoundManager.Inst.OnButtonClickSound();
        // Locking the dropdown blocks a second choice before the two-second delayed
        // OnThanksButtonClick runs.
        if (txtAge.value > 0)
        {
            txtAge.interactable = false;
            Invoke("OnThanksButtonClick", 2);
            txtThankYouMsg.text = "Thank You.";
            // Example: entry 2 sets SquareMatrix 7, 7 facts, 9 questions, GameLevel 1 and strLevel
            // "1"; any other entry leaves Constants unchanged.
            if(txtAge.value == 1)
            {
                Constants.SquareMatrix = 5;
                Constants.NoOfFacts = 3;
                Constants.NoOfQuestion = 7;
                Constants.GameLevel = 2;
                Constants.strLevel = "0";
            }else if (txtAge.value == 2)
            {
                Constants.SquareMatrix = 7;
                Constants.NoOfFacts = 7;
                Constants.NoOfQuestion = 9;
                Constants.GameLevel = 1;
                Constants.strLevel = "1";
            }
            else if (txtAge.value == 3)
            {
                Constants.SquareMatrix = 9;
                Constants.NoOfFacts = 8;
                Constants.NoOfQuestion = 11;
                Constants.GameLevel = 3;
                Constants.strLevel = "2";
            }
        }
    }

    public void OnSafeUnsafeButtonClick()
    {
        // Each topic button resets strLevel to "0" before opening its topic, replacing the level
        // set by the age choice.
        Constants.strLevel = "0";
        SafeUnsafeScript.instance.OnSafeUnsafeDisplay();
    }

    public void OnSignSymbolButtonClick()
    {
        Constants.strLevel = "0";
        SignAndSymbolScript.instance.OnSafeUnsafeDisplay();
    }

    public void OnRoadAndSaftyButtonClick()
    {
        Constants.strLevel = "0";
        RoadSafetyScript.instance.OnSafeUnsafeDisplay();
    }
    public void OnSaferButtonClick()
    {
        Constants.strLevel = "0";
        // Unlike the other topic buttons, this one animates its panel in here before filling it.
        AnimationScript.Inst.OnMoveCenterAnimation(null, SaferScript.instance.SaferPanel, SaferScript.instance.SaferSubPanel, true, 0.35f);
        SaferScript.instance.OnSafeUnsafeDisplay();
    }
}
