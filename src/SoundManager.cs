/*
 * Acts as the scene-wide audio hub: Awake stores the component in Inst, and other scripts call its
 * methods to play or stop one inspector-assigned AudioSource each. Menu and gameplay background
 * music use separate sources, each with its own play and stop method. Every method simply forwards
 * to its source, so the sounds only work after this component has awoken.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Inst;
    /// <summary>
    /// AudioSource.Play(ulong) reads this value as a delay in samples at 44100 Hz, so 4 is about
    /// 0.09 ms.
    /// </summary>
    private ulong delay = 4;
    public AudioSource ButtonClick;
    public AudioSource SnakeAttack, wrongsound, startgamesound, rightAnswer, laddersound, BackgroundSound;
    public AudioSource factsound, SnakeSlithiring;
    public AudioSource PopupSound, DiceSound, StarJump, BackgroundSoundForPlaying;

    // Use this for initialization
    void Awake()
    {
        Inst = this;
    }
    internal void OnPlayStarJumpSound()
    {
        StarJump.Play();
    }

    internal void OnButtonClickSound()
    {
        ButtonClick.Play();
    }

    internal void OnSnakeAtteckSound()
    {
        SnakeAttack.Play();
    }

    internal void OnSnakeSlithiringSound()
    {
        SnakeSlithiring.Play();
    }

    internal void OnLadderSound()
    {
        laddersound.Play();
    }

    internal void OnStartGameSound()
    {
        startgamesound.Play();
    }

    internal void OnRightAnswerSound()
    {
        rightAnswer.Play();
    }

    internal void OnWrongSound()
    {
        wrongsound.Play();
    }

    internal void OnFactSound()
    {
        factsound.Play();
    }

    internal void OnPopupSound()
    {
        PopupSound.Play();
    }

    internal void OnStopBackgroundSound()
    {
        BackgroundSound.Stop();
    }

    internal void OnBackgroundSound()
    {
        BackgroundSound.Play();
    }
    internal void OnStopPlayingBackgroundSound()
    {
        BackgroundSoundForPlaying.Stop();
    }

    internal void OnPlayingBackgroundSound()
    {
        BackgroundSoundForPlaying.Play();
    }

    public void OnStopLadderSound()
    {
        laddersound.Stop();
    }

    public void OnStopSnakeSound()
    {
        SnakeSlithiring.Stop();
    }

    public void OnPlayDiceSound()
    {
        DiceSound.Play(delay);
    }
}
