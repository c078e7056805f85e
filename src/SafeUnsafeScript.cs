using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Data for one yes/no question. IsSafe states whether "yes" is the correct answer.
/// </summary>
[Serializable]
public class SafeUnsafeCellScript
{
	public Sprite ImgView;
	public string SafeUnsafeQuestion;
	public string SafeRitionale;
	public string UnSafeRitionale;
	public bool IsSafe;
}
/// <summary>
/// Controls the yes/no safety question popup. A correct answer adds 3 points and a wrong one takes
/// away 3.
/// </summary>
[Serializable]
public class SafeUnsafeScript : MonoBehaviour {
	public static SafeUnsafeScript instance;
	public GameObject SafeUnsafePanel;
	public GameObject SafeUnsafeSubPanel;
	public Image ImgQuestion;
	public Text txtQuestion;
	public Text txtMessage;
	string SafeOption;
	string UnsafeOption;
	public GameObject BtnClose;
	public GameObject BtnYes;
	public GameObject BtnNo;

	public List<SafeUnsafeCellScript> SafeUnsafeLevel1 = new List<SafeUnsafeCellScript> ();
	public List<SafeUnsafeCellScript> SafeUnsafeLevel2 = new List<SafeUnsafeCellScript> ();
	public List<SafeUnsafeCellScript> SafeUnsafeLevel3 = new List<SafeUnsafeCellScript> ();
	/// <summary>
	/// Holds the indexes already asked in this cycle. It is shared by all three level lists.
	/// </summary>
	ArrayList PastAnswersQuestions = new ArrayList ();
	bool IsSafe;
	public Text  txtYes;
	public Text TxtNo;
	public Color BtnWrongColor;
	public Color BtnTrueColor;
	public Color RedTextColor;
	public Color BtnNoramalColor;
	public Sprite Tex_Red;
	public Sprite Tex_Green;
	public Sprite Tex_Orange;
	bool IsAnswer;
	void Awake()
	{
		instance = this;
		SafeUnsafePanel.SetActive (false);
	}
	/// <summary>
	/// Picks an unused random question from the list. The list must be non-empty, or the reset
	/// branch calls this method again.
	/// </summary>
	internal void OnCreteNewQuestion (List<SafeUnsafeCellScript> SafeUnsafe)
	{ 
		txtMessage.text = string.Empty;
		if (PastAnswersQuestions.Count < SafeUnsafe.Count) {
			bool IsSelected = false;
			while (!IsSelected) {
				int Rand = UnityEngine.Random.Range (0, SafeUnsafe.Count);
				if (!PastAnswersQuestions.Contains (Rand)) {
					IsSelected = true;
					PastAnswersQuestions.Add (Rand); 
					SafeUnsafeCellScript cell = SafeUnsafe [Rand];
					txtQuestion.text = cell.SafeUnsafeQuestion;
					// A cell with no image keeps the previous question's sprite.
					if (cell.ImgView != null) {
						ImgQuestion.sprite = cell.ImgView;
					}
					SafeOption = cell.SafeRitionale;
					UnsafeOption = cell.UnSafeRitionale;
					IsSafe = cell.IsSafe;
				}

			}
		} else {
			// After every question has been asked once, the history is cleared and the cycle
			// starts over.
			PastAnswersQuestions = new ArrayList();
			OnCreteNewQuestion (SafeUnsafe);
		}

		} 
	public void OnYesButtonClick ()
	{
		SoundManager.Inst.OnButtonClickSound ();
		// "Yes" is correct exactly when the cell is marked safe. Either way, the safe rationale is
		// shown as the explanation.
		if (IsSafe) {
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 3;
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = SafeOption; 
			SoundManager.Inst.OnRightAnswerSound ();
			BtnYes.GetComponent<Image> ().sprite = Tex_Green;
			BtnNo.GetComponent<Image> ().sprite = Tex_Orange;
			Constants.NoOfTrueAnswer++;
			IsAnswer = true;
			BtnYes.GetComponent<Button> ().interactable = false;
			BtnNo.GetComponent<Button> ().interactable = false;
			SoundManager.Inst.OnRightAnswerSound ();
		} else { 
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount - 3;
			// Clamps the score at zero. For example, a score of 2 becomes -1 and is clamped to 0.
			if (PlayingScript.instance.TotalCount < 0) {
				PlayingScript.instance.TotalCount = 0;
			}
			BtnYes.GetComponent<Image> ().sprite = Tex_Red;
			BtnNo.GetComponent<Image> ().sprite = Tex_Orange;
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = SafeOption; 
			SoundManager.Inst.OnWrongSound ();
			IsAnswer = false;
			BtnYes.GetComponent<Button> ().interactable = false;
			BtnNo.GetComponent<Button> ().interactable = false;
			SoundManager.Inst.OnWrongSound ();
		}
		BtnClose.SetActive (true);
		// The panel auto-closes after 5 seconds unless OnCloseButtonClick or the next question
		// cancels this timer first.
		Invoke ("OnClosePanel", 5);
	}
	public void OnNoButtonClick ()
	{
		SoundManager.Inst.OnButtonClickSound ();
		// "No" is correct exactly when the cell is not safe. Either way, the unsafe rationale is
		// shown as the explanation.
		if (!IsSafe) {
			
			txtMessage.text = UnsafeOption; 
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 3;
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			SoundManager.Inst.OnRightAnswerSound ();
			BtnYes.GetComponent<Image> ().sprite = Tex_Orange;
			BtnNo.GetComponent<Image> ().sprite = Tex_Green;
			BtnYes.GetComponent<Button> ().interactable = false;
			BtnNo.GetComponent<Button> ().interactable = false;
			Constants.NoOfTrueAnswer++;
			IsAnswer = true;
			SoundManager.Inst.OnRightAnswerSound ();
		} else { 
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount - 3;
			if (PlayingScript.instance.TotalCount < 0) {
				PlayingScript.instance.TotalCount = 0;
			}
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = UnsafeOption; 
			SoundManager.Inst.OnWrongSound ();
			BtnYes.GetComponent<Image> ().sprite = Tex_Orange;
			BtnNo.GetComponent<Image> ().sprite = Tex_Red;
			BtnYes.GetComponent<Button> ().interactable = false;
			BtnNo.GetComponent<Button> ().interactable = false;
			SoundManager.Inst.OnWrongSound ();
			IsAnswer = false;
		}
		BtnClose.SetActive (true);
		Invoke ("OnClosePanel", 5);
	}
	/// <summary>
	/// Runs after the 5-second auto-close timer. It only acts while the sub-panel is still showing.
	/// </summary>
	void OnClosePanel()
	{
		if (SafeUnsafeSubPanel.activeSelf) {
			SafeUnsafePanel.SetActive (false);
			SoundManager.Inst.OnButtonClickSound ();
			AnimationScript.Inst.OnMoveCenterAnimation (null, SafeUnsafePanel, SafeUnsafeSubPanel, false, .35f);
			SoundManager.Inst.OnPopupSound ();
			// int.Parse throws if PlayerSquare is not numeric text. A value of 1 or more opens the
			// result screen.
			if (int.Parse (PlayingScript.instance.PlayerSquare) >= 1) {
				PlayingScript.instance.OnShowResultScreen ();
			}
			PlayingScript.instance.InvokeRepeating ("OnRollTheDiceAnimation", 5, 5);
		}
	}
	/// <summary>
	/// Loads the next question in the already-open panel. Both buttons are reset to orange and made
	/// clickable.
	/// </summary>
	public void OnSafeUnsafeButtonClick ()
	{
		CancelInvoke ("OnClosePanel");
		txtMessage.text = string.Empty;
		PlayingScript.instance.NoOfQuestion++;
		SafeUnsafePanel.transform.SetAsLastSibling ();
		if (Constants.strLevel == "0") {
			OnCreteNewQuestion (SafeUnsafeLevel1);
		} else if (Constants.strLevel == "1") {
			OnCreteNewQuestion (SafeUnsafeLevel2);
		} else if (Constants.strLevel == "2") {
			OnCreteNewQuestion (SafeUnsafeLevel3);
		}
		BtnYes.GetComponent<Image> ().sprite = Tex_Orange;
		BtnNo.GetComponent<Image> ().sprite = Tex_Orange;
		BtnYes.GetComponent<Button> ().interactable = true;
		BtnNo.GetComponent<Button> ().interactable = true;
		SoundManager.Inst.OnPopupSound ();
	}
	/// <summary>
	/// Opens the panel with its animation and stops dice rotation while the question is showing.
	/// </summary>
	public void OnSafeUnsafeDisplay ()
	{
		txtMessage.text = string.Empty;
		PlayingScript.instance.NoOfQuestion++;
		PlayingScript.instance.IsDiceRotation = false;
		AnimationScript.Inst.OnMoveCenterAnimation (null, SafeUnsafePanel, SafeUnsafeSubPanel, true, .35f);
		SafeUnsafePanel.transform.SetAsLastSibling ();
		BtnClose.SetActive (false);
		if (Constants.strLevel == "0") {
			OnCreteNewQuestion (SafeUnsafeLevel1);
		} else if (Constants.strLevel == "1") {
			OnCreteNewQuestion (SafeUnsafeLevel2);
		} else if (Constants.strLevel == "2") {
			OnCreteNewQuestion (SafeUnsafeLevel3);
		}
		BtnYes.GetComponent<Image> ().sprite = Tex_Orange;
		BtnNo.GetComponent<Image> ().sprite = Tex_Orange;
		BtnYes.GetComponent<Button> ().interactable = true;
		BtnNo.GetComponent<Button> ().interactable = true;
		SoundManager.Inst.OnPopupSound ();
	}
	/// <summary>
	/// Closes the panel immediately and cancels the pending auto-close, then restarts the repeating
	/// dice animation every 5 seconds.
	/// </summary>
	public void OnCloseButtonClick ()
	{
		SoundManager.Inst.OnPopupSound ();
		SoundManager.Inst.OnButtonClickSound ();
		AnimationScript.Inst.OnMoveCenterAnimation (null, SafeUnsafePanel, SafeUnsafeSubPanel, false, .35f);
		PlayingScript.instance.InvokeRepeating ("OnRollTheDiceAnimation", 5, 5);
		if (int.Parse(PlayingScript.instance.PlayerSquare) >= 1) {
			PlayingScript.instance.OnShowResultScreen ();
		}
		CancelInvoke ("OnClosePanel");
		if (IsAnswer) {
			SoundManager.Inst.OnLadderSound ();
		}
	}
}
