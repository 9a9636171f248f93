using UnityEngine;
using System;

namespace AudioManager
{
    /// <summary>
    /// Says whether the background music playing on from the menus stays in this scene: when
    /// condition is set and answers false, the playlists are stopped (once, until it answers true
    /// again). Without a condition the music stays.
    /// </summary>
    public class BGMStayCtrl : MonoBehaviour
    {
        public Func<bool> condition;

        bool stopped;

        void Update()
        {
            bool stay = condition == null || condition();
            if (!stay && !stopped)
            {
                MasterAudio.StopAllPlaylists();
            }
            stopped = !stay;
        }
    }
}
