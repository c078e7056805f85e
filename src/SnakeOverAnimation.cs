/*
 * Plays the snake animation over the player. A copy of PlayingScript's player is parented under
 * the animator, and the real player and its shadow are hidden. After 0.2 s the real player and
 * shadow are shown again and the copy is destroyed. After 1.757 s the animator is disabled,
 * PlayingScript.PlayerSquare is set to PlayerSquare, and the player is tweened to PlayerPos in
 * world space.
 * AnimationName and SnakePoint must be set before OnAnimationPlay is called.
 */
using UnityEngine;

public class SnakeOverAnimation : MonoBehaviour
{
    public static SnakeOverAnimation instance;

    public Animator SnakeAnimator;
    internal string AnimationName = string.Empty;
    internal string SnakePoint;
    public Vector3 PlayerPos;
    public GameObject ObjPlayer;
    public GameObject ObjPlayerShadow;
    private GameObject obj;
    internal string PlayerSquare = "0";

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public void OnAnimationPlay()
    {
        // The trigger name is the two strings joined; for example, "Snake" and "3" fire trigger
        // "Snake3".
        string animationName = AnimationName + SnakePoint;
        print(animationName);
        SnakeAnimator.enabled = true;

        obj = Instantiate(PlayingScript.instance.Player);
        // Passing false keeps local values, so the copy takes the player's local position inside
        // the animator's space.
        obj.transform.SetParent(SnakeAnimator.gameObject.transform, false);
        obj.transform.localPosition = PlayingScript.instance.Player.transform.localPosition;
        ObjPlayer.SetActive(false);
        ObjPlayerShadow.SetActive(false);
        Invoke("OnAnimate", 0.2f);

        SnakeAnimator.SetTrigger(animationName);
        Invoke("OnSetPlayerSquare", 1.757f);
    }

    public void OnAnimate()
    {
        ObjPlayer.SetActive(true);
        ObjPlayerShadow.SetActive(true);
        Destroy(obj);
        obj = null;
    }

    public void OnSetPlayerSquare()
    {
        SnakeAnimator.enabled = false;
        PlayingScript.instance.PlayerSquare = PlayerSquare;
        iTween.MoveTo(PlayingScript.instance.Player, iTween.Hash("x", PlayerPos.x, "y", PlayerPos.y, "islocal", false, "time", 0.1f, "easetype", iTween.EaseType.easeOutQuart));
    }
}
