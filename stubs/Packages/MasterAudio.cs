// Stand-in for Master Audio (sound is a device): it plays nothing and logs each request as
// "[MasterAudio] ..."; the volume settings are kept in PlayerPrefs.
using System.Globalization;
using UnityEngine;

public static class MasterAudio
{
    /// <summary>Logs "[MasterAudio] PlaySound name", with volume, pitch and delay when any is not the default.</summary>
    public static void PlaySound(string sType, float volumePercentage = 1f, float pitch = 1f, float delaySoundTime = 0f)
    {
        string line = "[MasterAudio] PlaySound " + sType;
        if (volumePercentage != 1f || pitch != 1f || delaySoundTime != 0f)
        {
            line += " volume " + Number(volumePercentage) + " pitch " + Number(pitch) + " delay " + Number(delaySoundTime);
        }
        Debug.Log(line);
    }

    public static void StopAllOfSound(string sType)
    {
        Debug.Log("[MasterAudio] StopAllOfSound " + sType);
    }

    public static void StopAllPlaylists()
    {
        Debug.Log("[MasterAudio] StopAllPlaylists");
    }

    private static string Number(float f)
    {
        return f.ToString(CultureInfo.InvariantCulture);
    }
}

/// <summary>The player's sound (mixer) and music volumes, 0 to 1, kept in PlayerPrefs; 1 until set.</summary>
public static class PersistentAudioSettings
{
    private const string MixerKey = "MasterAudio_MixerVolume";
    private const string MusicKey = "MasterAudio_MusicVolume";

    public static float MixerVolume
    {
        get { return PlayerPrefs.GetFloat(MixerKey, 1f); }
        set { PlayerPrefs.SetFloat(MixerKey, value); }
    }

    public static float MusicVolume
    {
        get { return PlayerPrefs.GetFloat(MusicKey, 1f); }
        set { PlayerPrefs.SetFloat(MusicKey, value); }
    }
}
