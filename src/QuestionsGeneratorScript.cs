/*
 * Shows a multiple-choice quiz popup, choosing a question that has not been shown yet in the
 * current cycle and creating one answer item under AnsPanel for each option. OnOpenQuizPanel hides
 * the close button, builds the question, then shows the panel. Clicking an answer locks every
 * answer toggle and reveals the close button. Closing re-enables the dice and, when
 * IsSnakeOrLadders is "true", schedules SnakesAndLadders.OnMoveToEndPoint. strTrueAnswer keeps the
 * correct option text for other scripts to compare with.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SgLib;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[Serializable]
public class QuestionCell
{
    public string Question;
    public string[] MultipleAnswer;
    public string TrueAnswer;
}

[Serializable]
public class QuestionsGeneratorScript : MonoBehaviour
{
    public static QuestionsGeneratorScript instance;
    public List<QuestionCell> Question = new List<QuestionCell>();
    public GameObject QuizPanel;
    public GameObject itemPrefeb;
    public GameObject AnsPanel;
    public Text txtQuestion;
    public Text txtAlert;
    private ArrayList AnswerItems;
    public Image imgQuestion;
    /// <summary>
    /// Holds the indices into Question already shown in this cycle; it is cleared once every
    /// question has been used.
    /// </summary>
    private ArrayList PastAnswersQuestions = new ArrayList();
    internal string strTrueAnswer;
    internal string IsSnakeOrLadders;
    public Button btnClose;

    // Use this for initialization
    private void Awake()
    {
        instance = this;
        QuizPanel.SetActive(false);
    }

    /// <summary>
    /// Picks indices at random and retries until it draws one not yet used; for example, with 5
    /// questions and 4 used, it loops until it draws the only free index.
    /// </summary>
    internal void OnCreteNewQuestion()
    {
        // Answer items from the previous question are destroyed before the list is replaced, so
        // old options never pile up in AnsPanel.
        if (AnswerItems != null)
        {
            foreach (GameObject obj in AnswerItems)
            {
                Destroy(obj);
            }
        }
        txtAlert.text = string.Empty;
        AnswerItems = new ArrayList();
        if (PastAnswersQuestions.Count < Question.Count)
        {
            var isNewQuestion = false;
            while (!isNewQuestion)
            {
                // The integer overload of Random.Range excludes its upper bound, so n runs from 0
                // to Question.Count - 1.
                var n = Random.Range(0, Question.Count);
                if (!PastAnswersQuestions.Contains(n))
                {
                    isNewQuestion = true;
                    PastAnswersQuestions.Add(n);
                    var questionCell = Question[n];
                    txtQuestion.text = questionCell.Question;
                    strTrueAnswer = questionCell.TrueAnswer;
                    txtQuestion.gameObject.SetActive(true);
                    for (var i = 0; i < questionCell.MultipleAnswer.Length; i++)
                    {
                        var item = Instantiate(itemPrefeb);
                        item.transform.SetParent(AnsPanel.transform);
                        item.GetComponent<AnsCell>().txtAns.text = questionCell.MultipleAnswer[i];
                        // SetParent keeps the world transform by default, which can change the
                        // local scale under a scaled UI parent, so the scale is reset to 1 here.
                        item.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                        AnswerItems.Add(item);
                    }
                }
            }
        }
        else
        {
            // Every question has been shown, so the history is cleared and the method calls itself
            // to start a new cycle.
            PastAnswersQuestions = new ArrayList();
            OnCreteNewQuestion();
        }
    }

    public void OnOpenQuizPanel()
    {
        btnClose.gameObject.SetActive(false);
        OnCreteNewQuestion();
        QuizPanel.SetActive(true);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnAnswerButtonClick()
    {
        // Locking the toggles lets only one choice count per question.
        DesableAnswer();
        SoundManager.Inst.OnButtonClickSound();
        btnClose.gameObject.SetActive(true);
        // Shows PlayingScript.TotalCount as it stands when this click is handled.
        PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString();
    }

    public void OnCloseButtonClick()
    {
        PlayingScript.instance.RollTheDiceButton.interactable = true;
        SoundManager.Inst.OnButtonClickSound();
        QuizPanel.SetActive(false);
        if (IsSnakeOrLadders == "true")
        {
            // Invoke looks the method up by its name string after one second, so renaming
            // OnMoveToEndPoint would silently break this call.
            SnakesAndLadders.instance.Invoke("OnMoveToEndPoint", 1.0f);
        }
    }

    internal void DesableAnswer()
    {
        for (var i = 0; i < AnswerItems.Count; i++)
        {
            var obj = AnswerItems[i] as GameObject;
            obj.GetComponent<Toggle>().interactable = false;
        }
    }
}
