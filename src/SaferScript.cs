using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Controls the popup for a safe-or-unsafe choice question. A correct answer adds 2 points and a
/// wrong one takes away 2. The result decides whether the pending snake or ladder move happens.
/// </summary>
[Serializable]
public class SaferScript : MonoBehaviour {
	/// <summary>
	/// Set in Awake. Other scripts reach the single active popup through this field.
	/// </summary>
	public static SaferScript instance;
	public GameObject SaferPanel;
	public GameObject SaferSubPanel;
	/// <summary>
	/// Always holds the SafeAnswer text of the current cell. A click is scored by comparing the
	/// clicked label's text against it.
	/// </summary>
	string TrueAnswer;
	public Text txtSafe;
	public Text txtUnsafe;
	public Text txtQuestion;
	public Text txtMessage;
	string safeAns;
	string UnsafeAns;
	public GameObject BtnClose;
	public GameObject BtnYes;
	public GameObject BtnNo;
	public List<SaferCellScript> SafeUnsafeLevel1 = new List<SaferCellScript> ();
	public List<SaferCellScript> SafeUnsafeLevel2 = new List<SaferCellScript> ();
	public List<SaferCellScript> SafeUnsafeLevel3 = new List<SaferCellScript> ();
	/// <summary>
	/// Holds the list indexes already asked in this cycle. It is shared by all three level lists,
	/// so the indexes are not tied to one level.
	/// </summary>
	ArrayList PastAnswersQuestions = new ArrayList ();
	bool IsAnswer;
	public Image ImgYes;
	public Image ImgNo;
	public Text txtYes;
	public Text TxtNo;
	public Color BtnWrongColor;
	public Color BtnTrueColor;
	public Color RedTextColor;
	 public Color BtnNoramalColor;
	void Awake()
	{
		instance = this;
		// The panel starts hidden and is shown only by OnSafeUnsafeDisplay.
		SaferPanel.SetActive (false);
	}
	/// <summary>
	/// Picks an unused random question from the list and resets the buttons for a fresh answer. The
	/// list must be non-empty: with zero items the count check fails and the reset branch calls
	/// this method again.
	/// </summary>
	internal void OnCreteNewQuestion (List<SaferCellScript> SafeUnsafe)
	{
		// The Button components were disabled after the previous answer, so they are turned back
		// on here. The Image highlights stay off until hover or answer.
		BtnYes.GetComponent<Button> ().enabled = true;
		BtnNo.GetComponent<Button> ().enabled = true;
		BtnYes.GetComponent<Image> ().enabled = false;
		BtnNo.GetComponent<Image> ().enabled = false;
		txtMessage.text = string.Empty; 
		BtnClose.SetActive (false);

		// Once every index has been asked, the history is cleared and a new cycle begins. For
		// example, with 5 questions the sixth call resets the history and then picks again.
		if (PastAnswersQuestions.Count < SafeUnsafe.Count) {
			bool IsSelected = false;
			// Keeps drawing until it finds an unused index. Because of the count check above, at
			// least one unused index exists, so the loop ends.
			while (!IsSelected) {
				int Rand = UnityEngine.Random.Range (0, SafeUnsafe.Count);
				if (!PastAnswersQuestions.Contains (Rand)) {
					IsSelected = true;
					PastAnswersQuestions.Add (Rand); 
					SaferCellScript cell = SafeUnsafe [Rand];

					// This is a coin flip for which side shows the safe answer. With 0, the
					// correct text goes under the Unsafe label. With 1, it stays under the Safe
					// label.
					Rand = UnityEngine.Random.Range (0, 2);
					TrueAnswer = cell.SafeAnswer;
					txtQuestion.text = cell.SafeUnsafeQuestion;
					if (Rand == 0) {
						TrueAnswer = cell.SafeAnswer;
						txtSafe.text = cell.UnSafeAnswer;
						txtUnsafe.text = TrueAnswer;
					} else {
						txtSafe.text = cell.SafeAnswer;
						txtUnsafe.text = cell.UnSafeAnswer;
					}
					// These texts are shown as the explanation after a right or a wrong click.
					safeAns = cell.SafeOption;
					UnsafeAns = cell.UnSafeOption;
				}

			}
		} else { 
			PastAnswersQuestions = new ArrayList ();
			OnCreteNewQuestion (SafeUnsafe);
		}

	}
	/// <summary>
	/// Runs through Invoke by name, so renaming this method breaks the call silently.
	/// </summary>
	public void OnShowCloseButton()
	{
		BtnClose.SetActive (true);
		// Moves the close button to the end of its parent's children, so it draws on top of the
		// answer buttons.
		BtnClose.transform.SetAsLastSibling ();
	}
	public void OnSafeButtonClick ()
	{
		SoundManager.Inst.OnButtonClickSound ();
		Invoke ("OnShowCloseButton", .1f);
		// Scoring compares the displayed label text, not the position. Two cells with the same
		// safe and unsafe text would therefore always score as correct.
		if (txtSafe.text == TrueAnswer) {
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 2;
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = safeAns; 
			IsAnswer = true;
			print ("True Ans");
			SoundManager.Inst.OnRightAnswerSound ();
			ImgYes.color = Color.white;
			txtYes.color = Color.white;
			BtnYes.GetComponent<Image> ().color = BtnTrueColor;
			Constants.NoOfTrueAnswer++;
		} else { 
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount - 2;
			// Keeps the score from going below zero. For example, a score of 1 becomes -1 and is
			// clamped to 0.
			if (PlayingScript.instance.TotalCount < 0) {
				PlayingScript.instance.TotalCount = 0;
			}
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = UnsafeAns; 
			IsAnswer = false;
			print ("false Ans");
			SoundManager.Inst.OnWrongSound ();
			ImgYes.color = Color.white;
			txtYes.color = Color.white;
			BtnYes.GetComponent<Image> ().color = BtnWrongColor;
		}
		// Disables both buttons so the answer cannot be given twice. Only the clicked button's
		// image stays visible as the result.
		BtnYes.GetComponent<Button> ().enabled = false;
		BtnNo.GetComponent<Button> ().enabled = false;
		BtnClose.SetActive (false);
		BtnYes.GetComponent<Image> ().enabled = true;
		BtnNo.GetComponent<Image> ().enabled = false;
		// Without a click on close, the panel closes itself 5 seconds later. OnCloseButtonClick
		// or the next question cancels this timer.
		BtnClose.SetActive (true);
		Invoke ("OnClosePanel", 5);
	}
	/// <summary>
	/// Runs after the 5-second auto-close timer. The active check means nothing happens if the
	/// panel has already closed.
	/// </summary>
	void OnClosePanel()
	{
		if (SaferPanel.activeSelf) {
			AnimationScript.Inst.OnMoveCenterAnimation (null, SaferPanel, SaferSubPanel, false, .35f);
			// The board move runs in two cases: a wrong answer on a snake, or a right answer on a
			// ladder. In every other case the player stays put.
			if ((!IsAnswer && PlayingScript.instance.IsSnakePoint) || (IsAnswer && !PlayingScript.instance.IsSnakePoint)) {
				PlayingScript.instance.Invoke ("OnMoveToEndPoint", .5f);
				if (PlayingScript.instance.IsSnakePoint && !IsAnswer) {
					SoundManager.Inst.OnSnakeAtteckSound ();
				} else if (!PlayingScript.instance.IsSnakePoint && IsAnswer) {
					SoundManager.Inst.OnLadderSound ();
				}
			}
			if (IsAnswer) {
				PlayingScript.instance.Invoke ("ShowThumsUpAnimation", .5f);
			}
			SoundManager.Inst.OnPopupSound ();
			PlayingScript.instance.Invoke ("OnRollTheDiceAnimation", 1);
			PlayingScript.instance.Invoke ("OnDiceShow", .25f);
		}
	}
	/// <summary>
	/// Mirror of OnSafeButtonClick for the Unsafe-side button. It follows the same scoring and uses
	/// the same explanation texts.
	/// </summary>
	public void OnUnsafeButtonClick ()
	{
		SoundManager.Inst.OnButtonClickSound ();
		Invoke ("OnShowCloseButton", .1f);
		if (txtUnsafe.text == TrueAnswer) {
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount + 2;
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = safeAns; 
			IsAnswer = true;
			ImgNo.color = Color.white;
			TxtNo.color = Color.white;
			BtnNo.GetComponent<Image> ().color = BtnTrueColor;
			Constants.NoOfTrueAnswer++;
			SoundManager.Inst.OnRightAnswerSound ();
		} else { 
			PlayingScript.instance.TotalCount = PlayingScript.instance.TotalCount - 2;
			if (PlayingScript.instance.TotalCount < 0) {
				PlayingScript.instance.TotalCount = 0;
			}
			PlayingScript.instance.txtPoint.text = PlayingScript.instance.TotalCount.ToString ();
			txtMessage.text = UnsafeAns; 
			IsAnswer = false;
			SoundManager.Inst.OnWrongSound ();
			ImgNo.color = Color.white;
			TxtNo.color = Color.white;
			BtnNo.GetComponent<Image> ().color = BtnWrongColor;
		}
		BtnYes.GetComponent<Button> ().enabled = false;
		BtnNo.GetComponent<Button> ().enabled = false;
		BtnClose.SetActive (false);
		BtnYes.GetComponent<Image> ().enabled = false;
		BtnNo.GetComponent<Image> ().enabled = true;
		BtnClose.SetActive (true);
		Invoke ("OnClosePanel", 5);
	}
	/// <summary>
	/// Loads a question for the current level and resets the colours. It does not open the panel. A
	/// strLevel outside "0" to "2" loads no question, but the colours are still reset.
	/// </summary>
	public void OnSafeUnsafeButtonClick ()
	{
		CancelInvoke ("OnClosePanel");
		PlayingScript.instance.NoOfQuestion++;
		if (Constants.strLevel == "0") {
			OnCreteNewQuestion (SafeUnsafeLevel1);
		} else if (Constants.strLevel == "1") {
			OnCreteNewQuestion (SafeUnsafeLevel2);
		} else if (Constants.strLevel == "2") {
			OnCreteNewQuestion (SafeUnsafeLevel3);
		}
		ImgNo.color = RedTextColor;
		ImgYes.color = RedTextColor;
		txtYes.color = RedTextColor;
		TxtNo.color = RedTextColor;
		BtnYes.GetComponent<Image> ().color = BtnNoramalColor;
		BtnNo.GetComponent<Image> ().color = BtnNoramalColor;
	}
	public void OnSafeUnsafeButtonClick1 ()
	{
		CancelInvoke ("OnClosePanel");
		PlayingScript.instance.NoOfQuestion++;

		if (Constants.strLevel == "0") {
			OnCreteNewQuestion (SafeUnsafeLevel1);
		} else if (Constants.strLevel == "1") {
			OnCreteNewQuestion (SafeUnsafeLevel2);
		} else if (Constants.strLevel == "2") {
			OnCreteNewQuestion (SafeUnsafeLevel3);
		}
		ImgNo.color = RedTextColor;
		ImgYes.color = RedTextColor;
		txtYes.color = RedTextColor;
		TxtNo.color = RedTextColor;
		BtnYes.GetComponent<Image> ().color = BtnNoramalColor;
		BtnNo.GetComponent<Image> ().color = BtnNoramalColor; 
	}
	/// <summary>
	/// Opens the panel on top of the other UI, then loads a question for the current level.
	/// </summary>
	public void OnSafeUnsafeDisplay ()
	{
		PlayingScript.instance.NoOfQuestion++;
		SaferPanel.SetActive (true);
		SaferPanel.transform.SetAsLastSibling ();
		if (Constants.strLevel == "0") {
			OnCreteNewQuestion (SafeUnsafeLevel1);
		} else if (Constants.strLevel == "1") {
			OnCreteNewQuestion (SafeUnsafeLevel2);
		} else if (Constants.strLevel == "2") {
			OnCreteNewQuestion (SafeUnsafeLevel3);
		}
		ImgNo.color = RedTextColor;
		ImgYes.color = RedTextColor;
		txtYes.color = RedTextColor;
		TxtNo.color = RedTextColor;
		BtnYes.GetComponent<Image> ().color = BtnNoramalColor;
		BtnNo.GetComponent<Image> ().color = BtnNoramalColor;
	}
	/// <summary>
	/// Applies the same move rule as OnClosePanel immediately and cancels the pending auto-close.
	/// </summary>
	public void OnCloseButtonClick ()
	{
		SoundManager.Inst.OnButtonClickSound ();
		AnimationScript.Inst.OnMoveCenterAnimation (null, SaferPanel, SaferSubPanel, false, .35f);
		if ((!IsAnswer && PlayingScript.instance.IsSnakePoint) || (IsAnswer && !PlayingScript.instance.IsSnakePoint)) {
			PlayingScript.instance.Invoke ("OnMoveToEndPoint", .5f);
			if (PlayingScript.instance.IsSnakePoint && !IsAnswer) {
				SoundManager.Inst.OnSnakeAtteckSound ();
			} else if (!PlayingScript.instance.IsSnakePoint && IsAnswer) {
				SoundManager.Inst.OnLadderSound ();
			}
		}
		if (IsAnswer) {
			PlayingScript.instance.Invoke ("ShowThumsUpAnimation", .5f);
		}
		// This starts a repeating dice animation every 5 seconds on PlayingScript. It keeps
		// running until PlayingScript cancels it.
		PlayingScript.instance.InvokeRepeating ("OnRollTheDiceAnimation", 5, 5);
		CancelInvoke ("OnClosePanel");
		PlayingScript.instance.Invoke ("OnDiceShow", .25f);
		PlayingScript.instance.Invoke ("OnRollTheDiceAnimation", 1);
		SoundManager.Inst.OnPopupSound ();
	}
	/// <summary>
	/// This is the hover highlight. It is ignored once an answer is given, because the close button
	/// is active then and the result image must stay.
	/// </summary>
	public void OnEventTriggerEnter (string name)
	{
		if(!BtnClose.activeSelf)
		{
			if (name == "true") {
				BtnYes.GetComponent<Image> ().enabled = true;
				BtnNo.GetComponent<Image> ().enabled = false;
			} else {
				BtnYes.GetComponent<Image> ().enabled = false;
				BtnNo.GetComponent<Image> ().enabled = true;
			}
		}
	}
	public void OnEventTriggerExit ()
	{
		if (!BtnClose.activeSelf) {
			BtnYes.GetComponent<Image> ().enabled = false;
			BtnNo.GetComponent<Image> ().enabled = false;
		}
	}
}
