/*
 * Serializable data for one sign-and-symbol question: sprite, text, two rationales and a flag.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
[Serializable]
public class SignAndSymbolCellScript
{
	public Sprite ImgView;
	public string SignAndSymbolQuestion;
	public string RationaleTrue;
	public string RationaleFalse;
	public bool IsSignAndSymbol;
}
