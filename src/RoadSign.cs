/*
 * Holds the road sign entries and shows a sign popup for a board cell. OnGenerateRoadSign fills
 * RoadSignArray with every entry of RoadSignMessage in a random order, using each index once.
 * OnShowRoadSign takes the big icon and message from the board cell it is given, animates the
 * panel in and schedules OnCloseRoadSign three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class RoadSignCellScript
{
    public string RoadSignMessage;
    public Sprite ImgRoadSign, RoadSignSmallIcon;
    public string strIndex;
}
[System.Serializable]
public class RoadSignScript : MonoBehaviour
{
    public static RoadSignScript instance;
    #region Varibles

    public GameObject RoadSignPanel;
    public GameObject RoadSignSubPanel;
    public Image RoadSignImage;
    public Text txtMessage;
    public List<RoadSignCellScript> RoadSignMessage = new List<RoadSignCellScript>();
    ArrayList PastAnswersQuestions = new ArrayList();
    internal ArrayList RoadSignArray = new ArrayList();

    #endregion
    void Awake()
    {
        instance = this;
        RoadSignPanel.SetActive(false);
    }
    /// <summary>
    /// Example: with three entries the loop runs three times, and the last pass repeats
    /// Random.Range(0, 3) until the one unused index appears, so the result is a shuffle of the
    /// whole list.
    /// </summary>
    public void OnGenerateRoadSign()
    {
        RoadSignArray = new ArrayList();
        PastAnswersQuestions = new ArrayList();
        for (int i =0; i<RoadSignMessage.Count;i++)
        {
            bool IsSelected = false;
            while (!IsSelected)
            {
                int Rand = Random.Range(0, RoadSignMessage.Count);
                if (!PastAnswersQuestions.Contains(Rand))
                {
                    IsSelected = true;
                    PastAnswersQuestions.Add(Rand);
                    RoadSignCellScript cell = RoadSignMessage[Rand];
                    RoadSignArray.Add(cell);
                }
            }
        }
    }
    public void OnShowRoadSign(SnakeandLadderCellScript SnaknLadderCell)
    {
        AnimationScript.Inst.OnScalByXYAnimation(null,RoadSignPanel, RoadSignSubPanel, true,  0.35f);
        RoadSignImage.sprite = SnaknLadderCell.RoadSignBigIcon;
        txtMessage.text = SnaknLadderCell.strMessage;
        Invoke("OnCloseRoadSign", 3f);
    }
    /// <summary>
    /// Called by the timer set in OnShowRoadSign; it only runs the closing animation.
    /// </summary>
    public void OnCloseRoadSign()
    {
        AnimationScript.Inst.OnScalByXYAnimation(null, RoadSignPanel, RoadSignSubPanel, false,  0.35f);
    }
}
