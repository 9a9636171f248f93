using UnityEngine;

namespace NorsanixGames
{
    /// <summary>The on-screen driving controls: one layout per control type that CtrlChoose offers.</summary>
    public class CarControlUI : MonoBehaviour
    {
        public GameObject[] layouts;

        /// <summary>Shows the layout of that type and hides the others.</summary>
        public void ChangeCtrl(int type)
        {
            for (int i = 0; i < layouts.Length; i++)
            {
                layouts[i].SetActive(i == type);
            }
        }
    }
}
