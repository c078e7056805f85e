/*
 * Stores itself as the static instance on Awake so other scripts can call it.
 */
using UnityEngine;

public class FAQScript : MonoBehaviour
{
    public static FAQScript instance;
    void Awake()
    {
        instance = this;   
    }

    internal void OnOpenQuizPanel()
    {
        
    }
}
