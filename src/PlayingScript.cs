using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlayingScript : MonoBehaviour {
    private float SpaceSize = 5f;
    public static PlayingScript instance;
    public GameObject SquareBoardPrefeb;
    public GameObject Player;
    public GameObject SnaknLadderPanel;
    public GameObject Dice;
    public GameObject SteepInclinePanel;
    public GameObject SteepInclineSubPanel;

    public Animator PlayingAnimator;

    public RectTransform PlayingSquareBox;
    public RectTransform MainPanel;
    internal float SquareWidth;
    public Image ImgSource;
    public Image ImgDestination;
    internal ArrayList SquareBoardMainArray;
    public Color[] boxColor;
    public Text txtDice;
    public Text txtPoint;
    public Text txtSteepmsg;
    public Image ImgSteep;
    internal int TotalCount = 0;
    internal int NoOfQuestion = 0;
    public Button RollTheDiceButton;
    public Sprite[] texDice;
    public Image imgDice;
    public Animator SherifAnimator;
    public GameObject[] SnakeAndLadderPanel;
    public List<SnakAndLadderCell> List = new List<SnakAndLadderCell>();
    internal string PlayingAnimationName = string.Empty;
    int ind = 0;
    int CurrentScreenIndex = 0;
    internal string PlayerSquare = "0";
    int MoveEndIndex = 0;
    string[] strSnakesStart;
    string[] strSnakesEnd;
    string[] strLaddersStart;
    string[] strLaddersEnd;
    string[] strFacts;
    string[] SnakLadderPoint;
    string[] txtPercentage;
    string[] strSteepIncline;
    string[] strSteepMessage;
    public Sprite[] SteepSprites;
    public Sprite[] MainSprites;
    int spriteid;
    int[] SpriteNo;
    List<Sprite> diceseq = new List<Sprite>();
    public List<Sprite> diceseq0 = new List<Sprite>();
    public List<Sprite> diceseq1 = new List<Sprite>();
    public List<Sprite> diceseq2 = new List<Sprite>();
    public List<Sprite> diceseq3 = new List<Sprite>();
    public List<Sprite> diceseq4 = new List<Sprite>();
    public List<Sprite> diceseq5 = new List<Sprite>();
    /// <summary>
    /// Starts past the end of any dice sequence so FixedUpdate plays no animation until a roll sets
    /// this back to 0.
    /// </summary>
    int diceindex = 378;
    internal int PlayingTimerCount = 1;
    public GameObject diceObject;
    public GameObject ObjectDiceposition;
    public GameObject PlayingBackButton;
    internal bool IsSnakePoint = false;
    internal bool IsPlaying = false;
    internal bool IsDiceRotation = false;
    internal bool IsRollAgainAnimation = false;
    Vector3 diceposition;
    public Image ImgRollTheDice;
    public Sprite Tex_RollTheDice;
    public Sprite Tex_RollAgain;
    /// <summary>
    /// Starts above dicetimeLimit so the roll timer reads as idle until a roll resets it to zero.
    /// </summary>
    private float dicetime = 10f;
    private float dicetimeLimit = 1.3f;
    float SquareHeight;
    public int Row;
    public int Column;
    public GameObject Dice3D;
    public Vector3[] DiceRotation;

    void Awake() {
        instance = this;
        SnaknLadderPanel.SetActive(false);
        ImgSource.gameObject.SetActive(false);
        ImgDestination.gameObject.SetActive(false);
        diceObject.SetActive(false);
        Player.SetActive(false);
        PlayingBackButton.SetActive(false);
        diceposition = imgDice.gameObject.transform.localPosition;
        SteepInclinePanel.SetActive(false);
    }

    /// <summary>
    /// Empty; the dice result reaches the board through OnDiceResult or the sprite sequence in
    /// FixedUpdate.
    /// </summary>
    void RollTheDice(Vector3 lastPos) {
    }

    public void OnDiceShow() {
        IsDiceRotation = false;
        RollTheDiceButton.interactable = true;
    }

    void OnDiceHide() {
        Dice3D.SetActive(false);
    }

    /// <summary>
    /// Reads the roll back from txtDice, so txtDice must hold a plain integer when this runs or
    /// int.Parse throws.
    /// </summary>
    void ShowDiceRotation() {
        print(txtDice.text);
        print(SquareBoardMainArray.Count);
        StartCoroutine(OnMoveDice(int.Parse(txtDice.text)));
    }

    internal void OnDiceResult(int Index) {
        StartCoroutine(OnMoveDice(Index));
    }

    public void PlayingTimer() {
        PlayingTimerCount++;
    }

    /// <summary>
    /// Each pair starts one tween at once and one with a delay, so the button grows to 1.5 then
    /// settles back to 1, and tilts 20 one way, then -20, then back to 0.
    /// </summary>
    internal void OnRollTheDiceAnimation() {
        IsRollAgainAnimation = true;
        iTween.ScaleTo(ImgRollTheDice.gameObject, iTween.Hash("x", 1f, "y", 1f, "islocal", false, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(ImgRollTheDice.gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", false, "time", 0.5f, "easetype", iTween.EaseType.linear));

        iTween.RotateTo(ImgRollTheDice.gameObject, iTween.Hash("z", 0f, "islocal", false, "time", 0.25f, "delay", 0.25f, "easetype", iTween.EaseType.spring));
        iTween.RotateTo(ImgRollTheDice.gameObject, iTween.Hash("z", 20f, "islocal", false, "time", 0.25f, "easetype", iTween.EaseType.spring));

        iTween.RotateTo(ImgRollTheDice.gameObject, iTween.Hash("z", 0f, "islocal", false, "time", 0.25f, "delay", 0.75f, "easetype", iTween.EaseType.spring));
        iTween.RotateTo(ImgRollTheDice.gameObject, iTween.Hash("z", -20f, "islocal", false, "time", 0.25f, "delay", 0.5f, "easetype", iTween.EaseType.spring));
    }

    /// <summary>
    /// Maps a die face 1..6 to its sprite sequence; any other value falls through to the sequence
    /// for 6.
    /// </summary>
    List<Sprite> FindDiceArray(int index) {
        if (index == 1) {
            return diceseq0;
        } else if (index == 2) {
            return diceseq1;
        } else if (index == 3) {
            return diceseq2;
        } else if (index == 4) {
            return diceseq3;
        } else if (index == 5) {
            return diceseq4;
        } else {
            return diceseq5;
        }
    }

    /// <summary>
    /// Stops the idle "roll again" wobble first so it cannot play during the roll; IsDiceRotation
    /// blocks a second roll until OnEnableDice or OnDiceShow clears it.
    /// </summary>
    public void OnRollTheDiceButtonClick() {
        CancelInvoke("OnRollTheDiceAnimation");
        if (!IsDiceRotation) {
            SoundManager.Inst.OnPlayDiceSound();
            IsDiceRotation = true;
            dicetime = 0;
            // Random.Range with ints excludes the upper bound, so this gives 1..6 and the next
            // line gives 0..4.
            int randDice = UnityEngine.Random.Range(1, 7);
            int MoveRandom = UnityEngine.Random.Range(0, 5);
            txtDice.text = "0";
            int nearbyMove = OnCheckNearBySnakeAndLadder(int.Parse(PlayerSquare));
            // MoveRandom cannot be 0 and 2 at once, so this branch never runs and every roll is
            // random.
            if (nearbyMove > 0 && MoveRandom == 0 && MoveRandom == 2) {
                txtDice.text = nearbyMove.ToString();
                print(diceseq.Count);
                diceindex = 0;
            }
            // Still "0" here means no forced value was chosen, so the random face and its sprite
            // sequence are used.
            if (txtDice.text=="0")
            {
                diceseq = FindDiceArray(randDice);
                txtDice.text = randDice.ToString();
                // Resetting the frame counter to 0 is what starts the sprite playback in
                // FixedUpdate.
                diceindex = 0;
            }

            ImgRollTheDice.sprite = Tex_RollAgain;
        }
    }

    private void FixedUpdate() {
        if (Input.inputString != "") {
        }
        if (dicetime <= dicetimeLimit) {
        }
        // Plays one dice sprite per fixed step while the counter is inside the sequence;
        // diceseq0's length is used as the length of every sequence, so all six lists must be the
        // same size.
        if (diceindex < diceseq0.Count) {
            ind++;
            dicetime = dicetime + Time.deltaTime;
            if (ind == 1) {
                imgDice.sprite = diceseq[diceindex];
                diceindex++;
                ind = 0;
                // On the last frame the shown face is turned into a move of that many squares.
                if (diceindex == diceseq0.Count) {
                    StartCoroutine(OnMoveDice(int.Parse(txtDice.text)));
                }
            }
        }
    }

    /// <summary>
    /// Hides the board pieces and destroys every square from the last game; safe to call before the
    /// first board exists because of the null check.
    /// </summary>
    public void OnRemoveSquareBoard() {
        ImgSource.gameObject.SetActive(false);
        ImgDestination.gameObject.SetActive(false);
        diceObject.SetActive(false);
        PlayingBackButton.SetActive(false);
        Player.SetActive(false);
        for (int g = 0; g < SnakeAndLadderPanel.Length; g++) {
            SnakeAndLadderPanel[g].SetActive(false);
        }
        if (SquareBoardMainArray != null && SquareBoardMainArray.Count > 0) {
            foreach (GameObject Square in SquareBoardMainArray) {
                Destroy(Square);
            }
        }
    }

    /// <summary>
    /// Starts the snake and ladder animation.
    /// </summary>
    void StartSnakeNLadderAnimation() {
        print(PlayingAnimationName);
        PlayingAnimator.SetTrigger(PlayingAnimationName);
    }

    /// <summary>
    /// Called when [set lavel].
    /// </summary>
    internal void OnSetLavel() {
        IsDiceRotation = false;
        if (Constants.GameLevel == 1) {
            CurrentScreenIndex = (UnityEngine.Random.Range(0, 3));
            // Level 1 maps screens 0-2 to animation names numbered 4-6.
            SnakeOverAnimation.instance.AnimationName = "Anim7X7_" + (CurrentScreenIndex + 4) + "_";
            Row = Constants.SquareMatrix;
            Column = Constants.SquareMatrix;
        } else if (Constants.GameLevel == 2) {
            CurrentScreenIndex = (UnityEngine.Random.Range(3, 6));
            // Level 2 maps screens 3-5 to animation names numbered 1-3.
            SnakeOverAnimation.instance.AnimationName = "Anim5X5_" + ((CurrentScreenIndex - 2)) + "_";
            Row = Constants.SquareMatrix;
            Column = Constants.SquareMatrix;
        } else if (Constants.GameLevel == 3) {
            CurrentScreenIndex = (UnityEngine.Random.Range(6, 9));
            // Level 3 maps screens 6-8 to animation names numbered 7-9, with two fewer rows than
            // columns.
            SnakeOverAnimation.instance.AnimationName = "Anim9X7_" + ((CurrentScreenIndex + 1)) + "_";
            Row = Constants.SquareMatrix - 2;
            Column = Constants.SquareMatrix;
        }
        for (int g = 0; g < SnakeAndLadderPanel.Length; g++) {
            SnakeAndLadderPanel[g].SetActive(false);
        }
        SnakeAndLadderPanel[CurrentScreenIndex].SetActive(true);
        strFacts = List[CurrentScreenIndex].Facts;
        strSteepIncline = List[CurrentScreenIndex].SteepIncline;
        strSteepMessage = List[CurrentScreenIndex].SteepMessage;
        SpriteNo = List[CurrentScreenIndex].SpriteNo;

        strSnakesStart = List[CurrentScreenIndex].SnakeStartPoint;
        strSnakesEnd = List[CurrentScreenIndex].SnakeEndPoint;
        strLaddersStart = List[CurrentScreenIndex].LadderStartPoint;
        strLaddersEnd = List[CurrentScreenIndex].LadderEndPoint;
        PlayingAnimationName = "Animation" + CurrentScreenIndex;
        // Delayed by a second so the newly activated panel is showing before its animator is
        // triggered.
        Invoke("StartSnakeNLadderAnimation", 1f);

        TotalCount = 0;
        NoOfQuestion = 0;
        dicetime = 10;
        txtDice.text = "0";
        txtPoint.text = "0";
        ImgRollTheDice.sprite = Tex_RollTheDice;
        Constants.NoOfAttendQuestions = 0;
        Constants.NoOfTrueAnswer = 0;
        Constants.NoOfAttendFacts = 0;
    }

    /// <summary>
    /// Called when [set square board].
    /// </summary>
    public void OnSetSquareBoard() {
        IsRollAgainAnimation = false;
        IsPlaying = true;
        OnRemoveSquareBoard();
        OnSetLavel();
        IsDiceRotation = false;
        RollTheDiceButton.interactable = true;
        Player.SetActive(true);
        SnaknLadderPanel.SetActive(false);
        PlayingBackButton.SetActive(true);
        diceObject.SetActive(true);
        CancelInvoke("PlayingTimer");
        // CancelInvoke first keeps one timer running when a game is restarted; the count then
        // starts at 1 second.
        InvokeRepeating("PlayingTimer", 1f, 1f);
        PlayingTimerCount = 1;
        txtPoint.text = "0";
        // Cell width comes from the shorter side of the box divided by SquareMatrix, while cell
        // height always divides the box height by Row. For example, a 500-high box with 5 rows and
        // SpaceSize 5 gives cells 95 high.
        if (PlayingSquareBox.rect.height < PlayingSquareBox.rect.width) {
            SquareWidth = PlayingSquareBox.rect.size.y / Constants.SquareMatrix;
            SquareHeight = PlayingSquareBox.rect.size.y / Row;
        } else {
            SquareWidth = PlayingSquareBox.rect.size.x / Constants.SquareMatrix;
            SquareHeight = PlayingSquareBox.rect.size.y / Row;
        }
        SquareWidth = SquareWidth - SpaceSize;
        SquareHeight = SquareHeight - SpaceSize;
        ImgSource.GetComponent<RectTransform>().sizeDelta = new Vector2(SquareHeight * 2, SquareHeight + 2);
        ImgDestination.GetComponent<RectTransform>().sizeDelta = new Vector2(SquareHeight * 2, SquareHeight);
        Player.GetComponent<RectTransform>().sizeDelta = new Vector2(SquareWidth / 1.5f, SquareWidth / 1.5f);
        PlayingSquareBox.gameObject.GetComponent<GridLayoutGroup>().constraintCount = Constants.SquareMatrix;
        PlayingSquareBox.gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(SquareWidth, SquareHeight);
        // Squares are stored in play order, a zigzag: even rows go left to right and odd rows are
        // collected and added in reverse. With 5 columns, row 1's cells go in as indices 9, 8, 7,
        // 6, 5. This is why a square's board index is its step count from the start.
        SquareBoardMainArray = new ArrayList();
        ArrayList Array;
        int count = 1;
        for (int i = 0; i < Row; i++) {
            Array = new ArrayList();
            for (int j = 0; j < Column; j++) {
                GameObject T = Instantiate(SquareBoardPrefeb);
                T.transform.SetParent(PlayingSquareBox.gameObject.transform, false);
                // Border lines are switched on and off so the drawn path links each row to the
                // next at alternating ends.
                if (j == 0) {
                    T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().TopLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().BottomLine.SetActive(true);
                } else if (j == Constants.SquareMatrix - 1) {
                    T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().TopLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().BottomLine.SetActive(false);
                } else {
                    T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().TopLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().BottomLine.SetActive(false);
                }
                if (i == 0 && j == 0) {
                    T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().TopLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().BottomLine.SetActive(false);
                }
                // When Row=0 & Column=1 || Row= RowCount & Column=ColumnCount
                if ((i == 0 && j == 1) || (i == Row - 1 && j == Column - 1)) {
                    T.GetComponent<SnakeandLadderCellScript>().TopLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().BottomLine.SetActive(false);
                    if (i == 0 && j == 1) {
                        T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(false);
                        T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(true);

                    } else {
                        T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(true);
                        T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(false);
                    }
                }
                if (i % 2 == 0) {
                    SquareBoardMainArray.Add(T);
                    count++;
                } else {
                    Array.Add(T);
                }
            }
            for (int k = Array.Count - 1; k >= 0; k--) {
                GameObject T = Array[k] as GameObject;
                if (k == 0) {
                    T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().TopLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().BottomLine.SetActive(false);
                } else if (k == Array.Count - 1) {
                    T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().TopLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().BottomLine.SetActive(true);
                } else {
                    T.GetComponent<SnakeandLadderCellScript>().LeftLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().RightLine.SetActive(true);
                    T.GetComponent<SnakeandLadderCellScript>().TopLine.SetActive(false);
                    T.GetComponent<SnakeandLadderCellScript>().BottomLine.SetActive(false);
                }
                count++;
                SquareBoardMainArray.Add(T);
            }
        }
        // Each fact marker goes on a random entry of strFacts that is inside the board. The loop
        // keeps trying until one fits, so if no entry of strFacts is below the square count this
        // never ends. Picking the same square twice gives fewer distinct markers.
        for (int j = 0; j < Constants.NoOfFacts; j++) {
            bool IsFound = false;
            while (!IsFound) {
                int FactRand = UnityEngine.Random.Range(0, strFacts.Length);
                int index = int.Parse(strFacts[FactRand]);
                print(index);
                if (SquareBoardMainArray.Count > index) {
                    GameObject obj = SquareBoardMainArray[index] as GameObject;
                    obj.GetComponent<SnakeandLadderCellScript>().imgFactQ.gameObject.SetActive(true);
                    obj.GetComponent<SnakeandLadderCellScript>().ObjRoadSign.gameObject.SetActive(false);
                    IsFound = true;
                }
            }
        }
        RoadSignScript.instance.OnGenerateRoadSign();
        // Places road signs 0..4 from RoadSignArray on fact squares that show neither a fact
        // marker nor a road sign. RoadSignArray needs at least five entries, and strFacts needs at
        // least five free squares, or this loop never ends.
        for (int j = 0; j < 5; j++) {
            bool IsFound = false;
            while (!IsFound) {
                int FactRand = UnityEngine.Random.Range(0, strFacts.Length);
                int index = int.Parse(strFacts[FactRand]);
                if (SquareBoardMainArray.Count > index) {
                    GameObject obj = SquareBoardMainArray[index] as GameObject;
                    if (!obj.GetComponent<SnakeandLadderCellScript>().imgFactQ.isActiveAndEnabled && !obj.GetComponent<SnakeandLadderCellScript>().ObjRoadSign.activeSelf) {
                        obj.GetComponent<SnakeandLadderCellScript>().imgFactQ.gameObject.SetActive(false);
                        obj.GetComponent<SnakeandLadderCellScript>().ObjRoadSign.SetActive(true);
                        RoadSignCellScript RoadCell = RoadSignScript.instance.RoadSignArray[j] as RoadSignCellScript;
                        obj.GetComponent<SnakeandLadderCellScript>().imgRoadSign.sprite = RoadCell.RoadSignSmallIcon;
                        obj.GetComponent<SnakeandLadderCellScript>().RoadSignBigIcon = RoadCell.ImgRoadSign;
                        obj.GetComponent<SnakeandLadderCellScript>().strMessage = RoadCell.RoadSignMessage;
                        IsFound = true;
                    }
                }
            }
        }
        PlayerSquare = "0";
        SnaknLadderPanel.SetActive(true);
        // Delayed by half a second so the GridLayoutGroup has placed the new squares before their
        // positions are read.
        Invoke("PositionSet", 0.5f);
    }
    /// <summary>
    /// Prints the player position.
    /// </summary>
    void PositionSet() {

        Vector3 temp = ImgSource.transform.localPosition;
        GameObject g = SquareBoardMainArray[0] as GameObject;
        Player.transform.position = g.transform.position;
        print("SquareWidth   " + SquareWidth);
        Vector3 p = ImgSource.transform.position;
        p.x = (SquareBoardMainArray[0] as GameObject).transform.position.x;
        ImgSource.transform.position = p;
        temp.x = ImgSource.transform.localPosition.x + SquareWidth / 2;
        ImgSource.transform.localPosition = temp;
        ImgSource.gameObject.SetActive(true);
        ImgDestination.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the smallest step from 1 to 5 that lands on a snake start, a ladder start or a fact
    /// square, or 0 if none is within reach; a 6 is never looked at.
    /// </summary>
    internal int OnCheckNearBySnakeAndLadder(int playerIndex) {
        for (int j = 1; j < 6; j++) {
            for (int i = 0; i < strSnakesStart.Length; i++) {
                if (j + playerIndex == int.Parse(strSnakesStart[i])) {
                    return j;
                }
            }
            for (int i = 0; i < strLaddersStart.Length; i++) {
                if (j + playerIndex == int.Parse(strLaddersStart[i])) {
                    return j;
                }
            }

            if (SquareBoardMainArray.Count > j + playerIndex) {
                GameObject obj = SquareBoardMainArray[j + playerIndex] as GameObject;
                if (obj.GetComponent<SnakeandLadderCellScript>().imgFactQ.gameObject.activeSelf) {
                    return j;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Moves one square per call and restarts itself with one step fewer, so a roll of 3 makes
    /// three hops about half a second apart. The landing checks run only on the final hop. A step
    /// past the last square goes to the goal instead.
    /// </summary>
    public IEnumerator OnMoveDice(int dicemove) {
        yield return new WaitForSeconds(0.5f);
        if (dicemove > 0) {
            PlayerSquare = (int.Parse(PlayerSquare) + 1).ToString();
            if (int.Parse(PlayerSquare) < SquareBoardMainArray.Count) {
                GameObject g = SquareBoardMainArray[int.Parse(PlayerSquare)] as GameObject;
                Vector3 t = g.transform.position;
                iTween.MoveTo(Player, iTween.Hash("x", t.x, "y", t.y, "islocal", false, "time", 1f, "easetype", iTween.EaseType.easeOutQuart));
                iTween.ScaleTo(Player, iTween.Hash("x", 1f, "y", 1f, "islocal", false, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutQuart));
                iTween.ScaleTo(Player, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", false, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuart));
                dicemove--;
                StartCoroutine(OnMoveDice(dicemove));
                // Landing events are each delayed 0.59 s so the last hop ends before a popup
                // appears. More than one event can fire on the same square.
                if (dicemove == 0) {
                    Invoke("OnEnableDice", 1f);
                    bool IsStop = true;
                    if (OnCheckSnakeOrLadder(int.Parse(PlayerSquare)) == true) {
                        Invoke("OnShowQuestionPanel", 0.59f);
                        IsStop = false;
                    }
                    if (OnSteepIncline(int.Parse(PlayerSquare)) == true) {
                        Invoke("OnShowSteepIncline", 0.59f);
                        IsStop = false;
                    }
                    if (g.GetComponent<SnakeandLadderCellScript>().imgFactQ.isActiveAndEnabled) {
                        Invoke("OnShowFactQuestions", 0.59f);
                        SoundManager.Inst.OnFactSound();
                        IsStop = false;
                    }
                    if (g.GetComponent<SnakeandLadderCellScript>().ObjRoadSign.activeSelf) {
                        // On a road-sign square the idle roll prompt waits 10 s instead of 5 s,
                        // leaving time to read the sign.
                        InvokeRepeating("OnRollTheDiceAnimation", 10, 5);
                        StartCoroutine(OnShowRoadSign(g.GetComponent<SnakeandLadderCellScript>()));
                        SoundManager.Inst.OnFactSound();
                        IsStop = false;
                    }
                    if (IsStop) {
                        InvokeRepeating("OnRollTheDiceAnimation", 5, 5);
                    }
                    SoundManager.Inst.OnPlayStarJumpSound();
                } else {
                    SoundManager.Inst.OnPlayStarJumpSound();
                }
            } else {
                // Past the last square: the player moves to the destination image, offset by half
                // a cell, and one final question is shown after the move.
                SoundManager.Inst.OnPlayStarJumpSound();
                Vector3 goal = ImgDestination.transform.localPosition;
                goal.y = goal.y - SquareWidth / 2;
                goal.x = goal.x + SquareWidth / 2;
                iTween.MoveTo(Player, iTween.Hash("x", goal.x, "y", goal.y, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuart));

                iTween.ScaleTo(Player, iTween.Hash("x", 1f, "y", 1f, "islocal", false, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutQuart));
                iTween.ScaleTo(Player, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", false, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuart));
                int index = UnityEngine.Random.Range(0, 2);
                instance.SherifAnimator.SetTrigger("jump");
                Constants.NoOfAttendQuestions++;
                if (index == 0) {
                    SignAndSymbolScript.instance.Invoke("OnSafeUnsafeDisplay", 2.59f);
                } else {

                    SafeUnsafeScript.instance.Invoke("OnSafeUnsafeDisplay", 2.59f);
                }
            }
        }
        // Only lowers the local copy; the recursive call above already carries the remaining
        // count.
        dicemove--;
    }

    /// <summary>
    /// Called when [enable dice].
    /// </summary>
    void OnEnableDice() {
        IsDiceRotation = false;
    }

    /// <summary>
    /// Called when [steep incline].
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns></returns>
    public bool OnSteepIncline(int index) {
        bool IsFound = false;
        for (int i = 0; i < strSteepIncline.Length; i++) {
            if (index == int.Parse(strSteepIncline[i])) {
                IsFound = true;
                spriteid = SpriteNo[i];
                txtSteepmsg.text = strSteepMessage[i];
                ImgSteep.sprite = SteepSprites[spriteid - 1];
            }
        }
        return IsFound;
    }

    /// <summary>
    /// called when [check snake or ladder].
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns></returns>
    public bool OnCheckSnakeOrLadder(int index) {
        bool IsFound = false;
        for (int i = 0; i < strSnakesStart.Length; i++) {
            if (index == int.Parse(strSnakesStart[i])) {
                // The snake number sent to the animation is 1-based.
                SnakeOverAnimation.instance.SnakePoint = (i + 1).ToString();
                IsFound = true;
                IsSnakePoint = true;
                MoveEndIndex = int.Parse(strSnakesEnd[i]);
            }
        }
        for (int i = 0; i < strLaddersStart.Length; i++) {
            if (index == int.Parse(strLaddersStart[i])) {
                IsFound = true;
                IsSnakePoint = false;
                MoveEndIndex = int.Parse(strLaddersEnd[i]);
            }
        }
        return IsFound;
    }

    /// <summary>
    /// Called when [show result panel].
    /// </summary>
    void OnShowResultPanel() {
        CancelInvoke("PlayingTimer");

        WinnerScreenScript.instance.OnShowResultScreen(TotalCount, NoOfQuestion);
        SoundManager.Inst.OnBackgroundSound();
        SoundManager.Inst.OnStopSnakeSound();
        SoundManager.Inst.OnStopPlayingBackgroundSound();
    }

    /// <summary>
    /// Called when [show steep incline].
    /// </summary>
    void OnShowSteepIncline() {
        SoundManager.Inst.OnPopupSound();
        AnimationScript.Inst.OnMoveUpAnimation(null, SteepInclinePanel, SteepInclineSubPanel, true, 0.35f);
        Invoke("OnCloseShowSteepIncline", 3f);
    }

    /// <summary>
    /// Called when [close show steep incline].
    /// </summary>
    void OnCloseShowSteepIncline() {
        SoundManager.Inst.OnPopupSound();
        AnimationScript.Inst.OnMoveUpAnimation(null, SteepInclinePanel, SteepInclineSubPanel, false, 0.35f);
    }

    /// <summary>
    /// Called when [show question panel].
    /// </summary>
    void OnShowQuestionPanel() {
        int index = UnityEngine.Random.Range(0, 2);
        Constants.NoOfAttendQuestions++;
        if (index == 0) {
            RoadSafetyScript.instance.OnSafeUnsafeDisplay();
            SoundManager.Inst.OnPopupSound();
        } else {
            SaferScript.instance.OnSafeUnsafeDisplay();
            AnimationScript.Inst.OnMoveCenterAnimation(null, SaferScript.instance.SaferPanel, SaferScript.instance.SaferSubPanel, true, 0.35f);
            SoundManager.Inst.OnPopupSound();
        }
    }

    /// <summary>
    /// Called when [Showing Fact Questions].
    /// </summary>
    void OnShowFactQuestions() {
        FactGenerator.instance.OnShowFactDialog();
        SoundManager.Inst.OnPopupSound();
    }

    /// <summary>
    /// Called when [show road sign].
    /// </summary>
    /// <param name="SnaknLadderCell">The snakn ladder cell.</param>
    /// <returns></returns>
    IEnumerator OnShowRoadSign(SnakeandLadderCellScript SnaknLadderCell) {
        yield return new WaitForSeconds(0.59f);
        RoadSignScript.instance.OnShowRoadSign(SnaknLadderCell);
        SoundManager.Inst.OnPopupSound();
    }

    /// <summary>
    /// Does nothing unless a snake or ladder was found. A snake sends the player back to square 0
    /// and lets SnakeOverAnimation move the piece; a ladder moves the piece to the ladder's top
    /// square. MoveEndIndex is cleared so the jump cannot repeat.
    /// </summary>
    internal void OnMoveToEndPoint() {
        if (MoveEndIndex > 0) {
            GameObject g = SquareBoardMainArray[MoveEndIndex] as GameObject;
            Vector3 t = g.transform.position;
            if (IsSnakePoint) {
                PlayerSquare = "0";
                SnakeOverAnimation.instance.PlayerPos = t;
                print("SnakePoint Is Found");
                SnakeOverAnimation.instance.OnAnimationPlay();
            } else {
                iTween.MoveTo(Player, iTween.Hash("x", t.x, "y", t.y, "islocal", false, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuart));
                iTween.ScaleTo(Player, iTween.Hash("x", 1f, "y", 1f, "islocal", false, "time", 0.25f, "delay", 0.25f, "easetype", iTween.EaseType.easeOutQuart));
                iTween.ScaleTo(Player, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", false, "time", 0.25f, "easetype", iTween.EaseType.easeOutQuart));
                PlayerSquare = MoveEndIndex.ToString();
            }
            SnakeOverAnimation.instance.PlayerSquare = MoveEndIndex.ToString();
            MoveEndIndex = 0;
        }
    }

    internal void OnShowResultScreen() {
        Dashboard.instance.txtAge.value = 0;
        CancelInvoke("PlayingTimer");
        // Stops the play timer first so the time shown matches when the goal was reached, then
        // delays the results to let the last move finish.
        Invoke("OnShowResultPanel", 0.95f);
    }

    internal void ShowThumsUpAnimation() {
        instance.SherifAnimator.SetTrigger("thumbsup");
    }
}
