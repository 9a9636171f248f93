using UnityEngine;
using System;

namespace AudioManager
{
    /// <summary>Stops the background music that plays on from the menus once condition (when set) says it does not stay.</summary>
    public class BGMStayCtrl : MonoBehaviour
    {
        public Func<bool> condition;

        void Update()
        {
            if (condition != null && !condition())
            {
                MasterAudio.StopAllPlaylists();
                enabled = false;
            }
        }
    }
}
