/*
 * Serializable data record holding a safe-or-unsafe question with its two answers and two option
 * texts.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class SaferCellScript
{
    public string SafeUnsafeQuestion;
    public string SafeAnswer;
    public string UnSafeAnswer;
    public string SafeOption;
    public string UnSafeOption;
}
