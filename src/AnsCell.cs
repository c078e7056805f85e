/*
 * Checks a tapped answer against the current question's correct answer, then updates the shared
 * question and playing state.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnsCell : MonoBehaviour
{
    public Text txtAns;

    public void OnToogleSelection()
   {
        // Matching is exact string equality on the displayed label, so any difference in spacing
        // or case counts as wrong.
        if (txtAns.text == QuestionsGeneratorScript.instance.strTrueAnswer)
        {
            QuestionsGeneratorScript.instance.txtAlert.text = "You are right";
            PlayingScript.instance.TotalCount++;
            QuestionsGeneratorScript.instance.IsSnakeOrLadders = "false";
            QuestionsGeneratorScript.instance.OnAnswerButtonClick();
        }
        else
        {
            QuestionsGeneratorScript.instance.txtAlert.text ="You are wrong, True ans is " + QuestionsGeneratorScript.instance.strTrueAnswer;
            QuestionsGeneratorScript.instance.IsSnakeOrLadders = "false";
            // After a wrong answer with a positive end point, the flag goes true and the answer
            // flow continues; otherwise a new question loads two seconds later.
            if (SnakesAndLadders.instance.EndPoint > 0)
            {
                QuestionsGeneratorScript.instance.IsSnakeOrLadders = "true";
                QuestionsGeneratorScript.instance.OnAnswerButtonClick();
            }
            else
            { 
                  Invoke("OnSeconQuestionLoad", 2);
            }
        }
    }
    void OnSeconQuestionLoad()
    {
        QuestionsGeneratorScript.instance.OnCreteNewQuestion();
    }

}
