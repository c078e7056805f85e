using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

[Serializable]
public class SignAndSymbolScript : MonoBehaviour
{

	/// <summary>
	/// Set in Awake; if several of these exist, the last one to wake is the one kept.
	/// </summary>
	public static SignAndSymbolScript instance;
	public GameObject SignAndSymbolPanel, SignAndSymbolSubPanel;
	public Text txtQuestion;
	public Text txtMessage;
	public Image ImgQuestion;
	string SafeOption, UnsafeOption;
	public GameObject BtnClose, BtnYes, BtnNo;
	
	bool IsSignAndSymbol;

	public List<SignAndSymbolCellScript> SignAndSymbolLevel1 = new List<SignAndSymbolCellScript>();
	public List<SignAndSymbolCellScript> SignAndSymbolLevel2 = new List<SignAndSymbolCellScript>();
	public List<SignAndSymbolCellScript> SignAndSymbolLevel3 = new List<SignAndSymbolCellScript>();//to store the questions in the list of questions

	/// <summary>
	/// This holds question indices, not cells, and is shared by all three level lists.
	/// </summary>
	ArrayList PastAnswersQuestions = new ArrayList();


	public Text txtYes, TxtNo;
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
		// The pop-up starts hidden and is shown only by the display methods.
		SignAndSymbolPanel.SetActive (false);

	}
	
	internal void OnCreteNewQuestion(List<SignAndSymbolCellScript> SafeUnsafe)
	{
		BtnYes.GetComponent<Image> ().sprite = Tex_Orange;
		BtnNo.GetComponent<Image> ().sprite = Tex_Orange;
		BtnYes.GetComponent<Button> ().interactable = true;
		BtnNo.GetComponent<Button> ().interactable = true;
		txtMessage.text = string.Empty;
		// Each level list must hold at least one question. The indices already asked are stored,
		// and once every index has been used the record is cleared and picking starts again, so no
		// question repeats until all have been asked.
		if (PastAnswersQuestions.Count < SafeUnsafe.Count) {
			bool IsAnsweredQuestion = false;
			while (!IsAnsweredQuestion) {
				// The upper bound is exclusive, so i runs from 0 to Count-1. With 10 questions and
				// 9 already asked, the loop keeps drawing until it hits the one index left.
				int i = UnityEngine.Random.Range (0, SafeUnsafe.Count);
				if (!PastAnswersQuestions.Contains (i)) {
					IsAnsweredQuestion = true;
					PastAnswersQuestions.Add (i);
					SignAndSymbolCellScript cell = SafeUnsafe [i];
					ImgQuestion.sprite = cell.ImgView;
					txtQuestion.text = cell.SignAndSymbolQuestion;
					SafeOption = cell.RationaleTrue;
					UnsafeOption = cell.RationaleFalse;
					IsSignAndSymbol = cell.IsSignAndSymbol;
				}
			}
		} else {
			// This starts a new round; the recursive call then finds Count below the list size and
			// picks normally.
			PastAnswersQuestions = new ArrayList ();
			OnCreteNewQuestion (SafeUnsafe);
		}
	}

	public void OnYesButtonClick()
	{
		Invoke ("OnShowCloseButton", 0.1f);
		SoundManager.Inst.OnButtonClickSound ();
		if (IsSignAndSymbol)
		{
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 3;
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = SafeOption;
			txtMessage.text = "Yes, you are right.";

			BtnYes.GetComponent<Image>().sprite = Tex_Green;
			BtnNo.GetComponent<Image>().sprite = Tex_Orange;

			SoundManager.Inst.OnRightAnswerSound();
			Constants.NoOfTrueAnswer++;
			IsAnswer = true;
			SoundManager.Inst.OnRightAnswerSound();
		}
		else
		{
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount-3;
			// The score never goes below zero; 2 points minus 3 gives 0, not -1.
			if(PlayingScript.instance.TotalCount<0)
			{
				PlayingScript.instance.TotalCount =0;
			}
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = UnsafeOption;
			SoundManager.Inst.OnWrongSound();

			txtMessage.text = "Ohh, you are wrong.";

			BtnYes.GetComponent<Image>().sprite = Tex_Red;
			BtnNo.GetComponent<Image>().sprite = Tex_Orange;

			IsAnswer =false;
			SoundManager.Inst.OnWrongSound();
		}
		BtnClose.SetActive (true);
		// This closes the pop-up automatically after 5 seconds unless the close button or the next
		// question cancels it first.
		Invoke ("OnClosePanel", 5f);
		// Both buttons are disabled so a question can be answered only once; the next question
		// enables them again.
		BtnYes.GetComponent<Button>().interactable = false;
		BtnNo.GetComponent<Button>().interactable = false;
	}

	public void OnShowCloseButton()
	{
		BtnClose.SetActive (true);
		// This moves the button to the end of its parent's children so it draws above the other UI
		// there.
		BtnClose.transform.SetAsLastSibling ();
	}
	//This method is called when the user clicks on the No button
	public void OnNoButtonClick()
	{
		SoundManager.Inst.OnButtonClickSound ();
		Invoke ("OnShowCloseButton", 0.1f);
		if (!IsSignAndSymbol)
		{
			txtMessage.text = SafeOption;

			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 3;
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = "Yes, you are right.";

			SoundManager.Inst.OnRightAnswerSound();

			BtnYes.GetComponent<Image>().sprite = Tex_Orange;
			BtnNo.GetComponent<Image>().sprite = Tex_Green;
			Constants.NoOfTrueAnswer++;
			IsAnswer = true;
			SoundManager.Inst.OnRightAnswerSound();
		}
		else
		{
			txtMessage.text = UnsafeOption;
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount -3;
			if(PlayingScript.instance.TotalCount<0)
			{
				PlayingScript.instance.TotalCount =0;
			}
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			SoundManager.Inst.OnWrongSound();

			txtMessage.text = "Ohh, you are wrong.";

			BtnYes.GetComponent<Image>().sprite = Tex_Orange;
			BtnNo.GetComponent<Image>().sprite = Tex_Red;
			IsAnswer = false;

			SoundManager.Inst.OnWrongSound();
		}
		BtnClose.SetActive (true);
		BtnYes.GetComponent<Button>().interactable = false;
		BtnNo.GetComponent<Button>().interactable = false;
		Invoke ("OnClosePanel", 5f);
	}

	void OnClosePanel()
	{
		// This only acts while the sub-panel is still shown, so a timed close that fires after the
		// panel is already hidden does nothing.
		if (SignAndSymbolSubPanel.activeSelf) {
			AnimationScript.Inst.OnMoveCenterAnimation (null, SignAndSymbolPanel, SignAndSymbolSubPanel, false, 0.35f);
			// PlayerSquare must parse as an integer, or int.Parse throws a FormatException.
			if (int.Parse (PlayingScript.instance.PlayerSquare) >= 1) {
				PlayingScript.instance.OnShowResultScreen ();
			}
			PlayingScript.instance.InvokeRepeating ("OnRollTheDiceAnimation", 5f, 5f);
			SoundManager.Inst.OnPopupSound ();
		}
	}

	public void OnSafeUnsafeButtonClick()
	{
		CancelInvoke ("OnClosePanel");
		PlayingScript.instance.NoOfQuestion++;
		SignAndSymbolPanel.SetActive (true);
		SoundManager.Inst.OnPopupSound();
		txtMessage.text =string.Empty;
		BtnClose.SetActive (true);
		// Level "0" and "1" pick the first two lists; any other value uses level 3.
		if (Constants.strLevel == "0") {
			OnCreteNewQuestion (SignAndSymbolLevel1);
		} else if (Constants.strLevel == "1") {
			OnCreteNewQuestion (SignAndSymbolLevel2);
		} else {
			OnCreteNewQuestion (SignAndSymbolLevel3);
		}
		BtnYes.GetComponent<Image>().sprite = Tex_Orange;
		BtnNo.GetComponent<Image>().sprite = Tex_Orange;
		BtnYes.GetComponent<Button> ().interactable = true;
		BtnNo.GetComponent<Button> ().interactable = true;
	}

	public void OnSafeUnsafeDisplay()
	{
		PlayingScript.instance.NoOfQuestion++;
		SignAndSymbolPanel.SetActive (true);
		SoundManager.Inst.OnPopupSound();
		// Dice rotation is stopped while the question is open; OnCloseButtonClick or the
		// auto-close restarts rolling.
		PlayingScript.instance.IsDiceRotation = false;
		AnimationScript.Inst.OnMoveCenterAnimation (null, SignAndSymbolPanel, SignAndSymbolSubPanel, true, 0.35f);
		txtMessage.text =string.Empty;
		print(Constants.strLevel);

		// This brings the panel in front of its sibling UI.
		SignAndSymbolPanel.transform.SetAsLastSibling ();
		// The close button stays hidden until an answer is given, which forces the player to
		// answer.
		BtnClose.SetActive (false);
		if (Constants.strLevel == "0") {
			OnCreteNewQuestion (SignAndSymbolLevel1);
		} else if (Constants.strLevel == "1") {
			OnCreteNewQuestion (SignAndSymbolLevel2);
		} else {
			OnCreteNewQuestion (SignAndSymbolLevel3);
		}
		BtnYes.GetComponent<Image>().sprite = Tex_Orange;
		BtnNo.GetComponent<Image>().sprite = Tex_Orange;
		BtnYes.GetComponent<Button> ().interactable = true;
		BtnNo.GetComponent<Button> ().interactable = true;
	}

	public void OnCloseButtonClick()
	{
		SoundManager.Inst.OnButtonClickSound ();
		AnimationScript.Inst.OnMoveCenterAnimation (null, SignAndSymbolPanel, SignAndSymbolSubPanel, false, 0.35f);
		if (int.Parse (PlayingScript.instance.PlayerSquare) >= 1) {
			PlayingScript.instance.OnShowResultScreen ();
		}
		// Dice rolling restarts on PlayingScript every 5 seconds after a 5 second delay.
		PlayingScript.instance.InvokeRepeating ("OnRollTheDiceAnimation", 5f, 5f);
		// This cancels the pending timed close so it does not run again after a manual close.
		CancelInvoke ("OnClosePanel");
		SoundManager.Inst.OnPopupSound();
		// The ladder sound plays only when the last answer was right.
		if (IsAnswer) {
			SoundManager.Inst.OnLadderSound ();
		}
	}
}
