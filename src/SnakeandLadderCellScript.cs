/*
 * Defines serializable snake and ladder data as parallel arrays of start points, end points,
 * facts, incline texts and sprite numbers. It also defines a board-cell component that holds its
 * index label, its fact and road-sign images, and its four border lines.
 */
using System;
using SgLib;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SnakAndLadderCell
{
    public string[] SnakeStartPoint;
    public string[] LadderStartPoint;
    public string[] SnakeEndPoint;
    public string[] LadderEndPoint;
    public string[] Facts;
    public string[] SteepIncline;
    public string[] SteepMessage;
    public int[] SpriteNo;
}

public class SnakeandLadderCellScript : MonoBehaviour
{
    internal string strIndex;
    internal string strMessage;
    public Text txtIndex;
    public Image imgFactQ;
    public Image imgRoadSign;
    public GameObject TopLine, BottomLine, LeftLine, RightLine;
    public GameObject ObjRoadSign;
    internal Sprite RoadSignBigIcon;
    internal int RoadSign;
    private bool IsRoadSign;
}
