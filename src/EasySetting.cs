/*
 * Shows and toggles two global audio switches: sound effects through
 * PersistentAudioSettings.MixerVolume and music through MusicVolume. Start turns a stored volume
 * of 0 into an off flag. OnSound and OnMusic flip a flag, write 1 or 0 back, and refresh the
 * matching icon.
 */
using UnityEngine;

public class EasySetting : MonoBehaviour
{
    public bool isHide = false;
    public UnityEngine.UI.Image musicOff;
    public GameObject musicOn;
    public UnityEngine.UI.Image soundOff;
    public GameObject soundOn;
    public bool music = true;
    public bool sound = true;


    // Use this for initialization
    void Start()
    {
        // Only an exact 0 counts as off, so a stored volume of 0.3 leaves the flag on.
        if(PersistentAudioSettings.MixerVolume==0)
        {
            sound = false;
        }
        if (PersistentAudioSettings.MusicVolume == 0)
        {
            music = false;
        }
        FreashMusicImage();
        FreashSoundImage();

    }
    void FreashMusicImage()
    {
        // With isHide, separate on and off objects swap active state, and either one may be left
        // unassigned.
        if (isHide)
        {
            if (musicOff)
            {
                musicOff.gameObject.SetActive(!music);
            }
            if (musicOn)
            {
                musicOn.SetActive(music);
            }
        }
        else
        {
            // Without isHide, only the Image component of the off icon is toggled, so musicOff
            // must be assigned.
            musicOff.enabled = !music;
        }
    }
    void FreashSoundImage()
    {
        if (isHide)
        {
            if (soundOff)
            {
                soundOff.gameObject.SetActive(!sound);
            }
            if (soundOn)
            {
                soundOn.SetActive(sound);
            }
        }
        else
        {
            soundOff.enabled = !sound;
        }

    }

    public void OnSound()
    {
        sound = !sound;
        // The volume is only ever written as 1 or 0, so any volume between those is lost on the
        // first toggle.
        if (sound)
        {
            PersistentAudioSettings.MixerVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0;
        }
        FreashSoundImage();
    }
    public void OnMusic()
    {
        music = !music;
        if (music)
        {
            PersistentAudioSettings.MusicVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0;
        }
        FreashMusicImage();
    }



}
