namespace GameDataEditor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Holds one paint, tyre or side-rail item. Each value is cached in a field and saved under the
    /// item's key joined to the field key, e.g. "car1_paint2_isunlcok". Getters never touch
    /// storage; only setters and ResetAll write.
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
            set
            {
                if(_money != value)
                {
                    _money = value;
                                                                        GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
                }
            }
        }
        public Color paintcolor
        {
            get { return _paintcolor; }
            set
            {
                if(_paintcolor != value)
                {
                    _paintcolor = value;
                                                                        GDEDataManager.SetColor(_key + "_" + paintcolorKey, _paintcolor);
                }
            }
        }
        public string icon
        {
            get { return _icon; }
            set
            {
                if(_icon != value)
                {
                    _icon = value;
                                                                        GDEDataManager.SetString(_key + "_" + iconKey, _icon);
                }
            }
        }
        public string resouce
        {
            get { return _resouce; }
            set
            {
                if(_resouce != value)
                {
                    _resouce = value;
                                                                        GDEDataManager.SetString(_key + "_" + resouceKey, _resouce);
                }
            }
        }
        #endregion

        #region GDE Data Methods

        public GDEItemData()
        {
            _key = string.Empty;
        }

        public GDEItemData(string key)
        {
            _key = key;
        }

        /// <summary>
        /// Fills the fields from the default data in dict, then overlays any values saved for this
        /// key. With no dict, only saved values are read.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
        {
            _key = dataKey;
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetBool(isunlcokKey, out _isunlcok);
            dict.TryGetInt(moneyKey, out _money);
            dict.TryGetColor(paintcolorKey, out _paintcolor);
            dict.TryGetString(iconKey, out _icon);
            dict.TryGetString(resouceKey, out _resouce);
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Each getter gets the current field as its fallback, so a key with no saved value leaves
        /// that field unchanged.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
            _money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
            _paintcolor = GDEDataManager.GetColor( _key + "_" + paintcolorKey, _paintcolor );
            _icon = GDEDataManager.GetString( _key + "_" + iconKey, _icon );
            _resouce = GDEDataManager.GetString( _key + "_" + resouceKey, _resouce );
        }

        //region Resets
        /// <summary>
        /// Puts every value of this item back to its default and rereads the defaults into the
        /// cached fields.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, isunlcokKey);
            GDEDataManager.ResetToDefault( _key, moneyKey);
            GDEDataManager.ResetToDefault( _key, paintcolorKey);
            GDEDataManager.ResetToDefault( _key, iconKey);
            GDEDataManager.ResetToDefault( _key, resouceKey);

            Dictionary<string,object> dict;
            GDEDataManager.Get(_key,out dict);
            LoadFromDict(_key,dict);
        }
        //endregion

        #endregion
    }
}
