/*
 * Plays the panel animations that every screen change goes through. Showing hides the other
 * object, shows the panel and brings its sub-panel in over the given time: scaled up from nothing,
 * moved down to the centre, or moved up into place. Hiding takes the sub-panel out the same way,
 * then hides the panel and its sub-panel and shows the other object again. The other object may
 * be null.
 */
using System.Collections;
using UnityEngine;

public class AnimationScript : MonoBehaviour
{
    public static AnimationScript Inst;

    void Awake()
    {
        Inst = this;
    }

    public void OnScalByXYAnimation(GameObject other, GameObject panel, GameObject subPanel, bool show, float time)
    {
        if (show)
        {
            OnShowPanel(other, panel, subPanel);
            subPanel.transform.localScale = Vector3.zero;
        }
        else
        {
            StartCoroutine(OnHidePanel(other, panel, subPanel, time));
        }
        float scale = show ? 1f : 0f;
        iTween.ScaleTo(subPanel, iTween.Hash("x", scale, "y", scale, "z", scale, "time", time, "easetype", iTween.EaseType.linear));
    }

    public void OnMoveCenterAnimation(GameObject other, GameObject panel, GameObject subPanel, bool show, float time)
    {
        // The sub-panel comes down from above the screen to the centre.
        OnMoveAnimation(other, panel, subPanel, show, time, Screen.height);
    }

    public void OnMoveUpAnimation(GameObject other, GameObject panel, GameObject subPanel, bool show, float time)
    {
        // The sub-panel comes up from below the screen into place.
        OnMoveAnimation(other, panel, subPanel, show, time, -Screen.height);
    }

    void OnMoveAnimation(GameObject other, GameObject panel, GameObject subPanel, bool show, float time, float offScreen)
    {
        if (show)
        {
            OnShowPanel(other, panel, subPanel);
            subPanel.transform.localPosition = new Vector3(0f, offScreen, 0f);
        }
        else
        {
            StartCoroutine(OnHidePanel(other, panel, subPanel, time));
        }
        iTween.MoveTo(subPanel, iTween.Hash("x", 0f, "y", show ? 0f : offScreen, "islocal", true, "time", time, "easetype", iTween.EaseType.linear));
    }

    void OnShowPanel(GameObject other, GameObject panel, GameObject subPanel)
    {
        if (other != null)
        {
            other.SetActive(false);
        }
        panel.SetActive(true);
        subPanel.SetActive(true);
    }

    IEnumerator OnHidePanel(GameObject other, GameObject panel, GameObject subPanel, float time)
    {
        yield return new WaitForSeconds(time);
        panel.SetActive(false);
        subPanel.SetActive(false);
        if (other != null)
        {
            other.SetActive(true);
        }
    }
}
