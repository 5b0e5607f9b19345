/*
 * Plays fixed clips by array position through two sources: dice throws and steps go through the
 * gameplay source, and every other effect goes through the UI source. Sound toggles mute or unmute
 * both sources, while music toggles act on a third source found by tag.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public static SoundsManager instance;

	public AudioSource uiAudioSrc = null;
    public AudioSource gamePlayAudioSrc = null;
    private AudioSource gameBK;

    /// <summary>
    /// Indexes 0 through 8 are hard-coded in the Play methods, so this array needs at least nine
    /// clips in that order.
    /// </summary>
    public AudioClip[] audioClips;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayDiceThrowSounds()
    {
        gamePlayAudioSrc.PlayOneShot(audioClips[0]);
    }

    public void PlayPlayerStepSound()
    {
        gamePlayAudioSrc.PlayOneShot(audioClips[1]);
    }

    public void PlayToggleClickSound()
    {
        uiAudioSrc.PlayOneShot(audioClips[2]);
    }

    public void PlayUIButtonClickSound()
    {
        uiAudioSrc.PlayOneShot(audioClips[3]);
    }

    public void PlayCoinSound()
    {
        uiAudioSrc.PlayOneShot(audioClips[4]);
    }

    public void PlayCheerSound()
    {
        uiAudioSrc.PlayOneShot(audioClips[5]);
    }

    public void PlayKillSound()
    {
        uiAudioSrc.PlayOneShot(audioClips[6]);
    }

    public void PlayTokenEnterSound()
    {
        uiAudioSrc.PlayOneShot(audioClips[7]);
    }

    public void PlayCoinCollectionSound()
    {
        uiAudioSrc.PlayOneShot(audioClips[8]);
    }

    public void MusicOn()
    {
        // The tagged object is looked up again on each call, so the call fails if no active object
        // carries the "bk" tag.
        gameBK = GameObject.FindGameObjectWithTag("bk").GetComponent<AudioSource>();
        gameBK.mute = false;
    }

    public void MusicOff()
    {
        gameBK = GameObject.FindGameObjectWithTag("bk").GetComponent<AudioSource>();
        gameBK.mute = true;
    }

    public void SoundOn()
    {
        gamePlayAudioSrc.mute = false;
        uiAudioSrc.mute = false;
    }

    public void SoundOff()
    {
        gamePlayAudioSrc.mute = true;
        uiAudioSrc.mute = true;
    }
}
