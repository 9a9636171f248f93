/*
 * Holds one item read from the game data: LoadFromDict fills every field from the dictionary of
 * defaults, then LoadFromSavedData lays the saved unlock state over it. Only isunlcok has a
 * setter, which writes through to GDEDataManager; money, paintcolor, icon and resouce come from
 * the dictionary alone. ResetAll clears the saved value and runs the whole load again. _key must
 * already be set by a load before the setter or ResetAll is used, because both build their keys
 * from it.
 */
namespace GameDataEditor
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// One paint, tyre or side-rail item. Only isunlcok is ever written, saved under the item's key
    /// joined to the field key, e.g. "car1_paint2_isunlcok".
    /// </summary>
    public class GDEItemData : IGDEData
    {
        #region Keys

        private static string isunlcokKey = "isunlcok";
        private static string moneyKey = "money";
        private static string paintcolorKey = "paintcolor";
        private static string iconKey = "icon";
        private static string resouceKey = "resouce";

        #endregion

        #region Members
        private bool _isunlcok;
        private int _money;
        private Color _paintcolor;
        private string _icon;
        private string _resouce;
        #endregion

        #region Accessors

        public bool isunlcok
        {
            get { return _isunlcok; }
            set
            {
                // Only a change is saved; setting the value it already has writes nothing.
                if(_isunlcok != value)
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }
        public int money
        {
            get { return _money; }
        }
        public Color paintcolor
        {
            get { return _paintcolor; }
        }
        public string icon
        {
            get { return _icon; }
        }
        public string resouce
        {
            get { return _resouce; }
        }
        #endregion

        #region GDE Data Methods

        public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
        {
            _key = dataKey;
            dict.TryGetBool(isunlcokKey, out _isunlcok);
            dict.TryGetInt(moneyKey, out _money);
            dict.TryGetColor(paintcolorKey, out _paintcolor);
            dict.TryGetString(iconKey, out _icon);
            dict.TryGetString(resouceKey, out _resouce);
            // This runs last, so a saved value wins over the dictionary's, which serves as the
            // fallback.
            LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
        }

        /// <summary>Forgets the saved value and rereads the defaults.</summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, isunlcokKey);

            // The fresh defaults go through LoadFromDict, which in turn calls LoadFromSavedData
            // once more.
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key,out dict);
            LoadFromDict(_key,dict);
        }

        #endregion
    }
}
