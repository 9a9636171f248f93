// Stand-in for Master Audio (sound is a device): it plays nothing and logs each request as
// "[MasterAudio] ..."; the volume settings are kept in PlayerPrefs.
using UnityEngine;

public static class MasterAudio
{
    public static void PlaySound(string sType, float volumePercentage = 1f, float pitch = 1f, float delaySoundTime = 0f)
    {
        Debug.Log("[MasterAudio] PlaySound " + sType + (delaySoundTime > 0 ? " delay " + delaySoundTime : ""));
    }

    public static void StopAllOfSound(string sType)
    {
        Debug.Log("[MasterAudio] StopAllOfSound " + sType);
    }

    public static void StopAllPlaylists()
    {
        Debug.Log("[MasterAudio] StopAllPlaylists");
    }
}

/// <summary>The player's sound (mixer) and music volumes, 0 to 1, kept in PlayerPrefs; 1 until set.</summary>
public static class PersistentAudioSettings
{
    public static float MixerVolume
    {
        get { return PlayerPrefs.GetFloat("MixerVolume", 1f); }
        set { PlayerPrefs.SetFloat("MixerVolume", value); Debug.Log("[MasterAudio] MixerVolume " + value); }
    }

    public static float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1f); }
        set { PlayerPrefs.SetFloat("MusicVolume", value); Debug.Log("[MasterAudio] MusicVolume " + value); }
    }
}
