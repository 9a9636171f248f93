using UnityEngine;

namespace NorsanixGames
{
    /// <summary>
    /// The driving controls on screen: one layout per control type that CtrlChoose offers
    /// (saved as "CtrlType").
    /// </summary>
    public class CarControlUI : MonoBehaviour
    {
        public GameObject[] layouts;

        /// <summary>
        /// Shows the layout at index type and hides the others; a type out of range shows the
        /// first.
        /// </summary>
        public void ChangeCtrl(int type)
        {
            if (layouts == null || layouts.Length == 0)
            {
                return;
            }
            if (type < 0 || type >= layouts.Length)
            {
                type = 0;
            }
            for (int i = 0; i < layouts.Length; i++)
            {
                if (layouts[i] != null)
                {
                    layouts[i].SetActive(i == type);
                }
            }
        }
    }
}
