/*
 * Keeps one car record's fields in memory and writes them through GDEDataManager under keys made
 * of the record key, an underscore and a per-field name. Property setters write only when the
 * value changes, while the three public lists are written only by their Set_ methods. LoadFromDict
 * fills the fields from a definition dictionary and then calls LoadFromSavedData, which replaces
 * each field with what GDEDataManager returns for its composite key. Reset_ methods restore one
 * field in storage and read it back, and ResetAll does this for every field before reloading the
 * whole record.
 */
namespace GameDataEditor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Overrides LoadFromDict and LoadFromSavedData, and all reads and writes depend on _key, which
    /// the constructors and both Load methods set.
    /// </summary>
    public class GDECarData : IGDEData
    {
        #region Keys

        /// <summary>
        /// Each name is used twice: as the entry name inside the definition dictionary and as the
        /// suffix of the storage key. Renaming one breaks both the dictionary lookup and access to
        /// values already saved under the old name.
        /// </summary>
        private static string isunlcokKey = "isunlcok";
        private static string IndexKey = "Index";
        private static string moneyKey = "money";
        private static string nowLanLevelKey = "nowLanLevel";
        private static string nowLevelKey = "nowLevel";
        private static string upDateMoneyKey = "upDateMoney";
        private static string rewardmultipleKey = "rewardmultiple";
        private static string speedKey = "speed";
        private static string handlKey = "handl";
        private static string oilKey = "oil";
        private static string speedAddKey = "speedAdd";
        private static string handlAddKey = "handlAdd";
        private static string toshowKey = "toshow";
        private static string fullUpdatekeyKey = "fullUpdatekey";
        private static string buycarneedrealmoneyKey = "buycarneedrealmoney";
        private static string buycarkeykeyKey = "buycarkeykey";
        private static string temppaintKey = "temppaint";
        private static string nowpaintKey = "nowpaint";
        private static string tempwheelKey = "tempwheel";
        private static string nowwheelKey = "nowwheel";
        private static string paint_listKey = "paint_list";
        private static string wheel_listKey = "wheel_list";
        private static string borad_listKey = "borad_list";

        #endregion

        #region Members
        /// <summary>
        /// Backing fields. The Load and Reset methods assign these directly, so those assignments
        /// never go through the setters and never write to storage.
        /// </summary>
        private bool _isunlcok;
        private int _Index;
        private int _money;
        private int _nowLanLevel;
        private int _nowLevel;
        private int _upDateMoney;
        private float _rewardmultiple;
        private float _speed;
        private float _handl;
        private float _oil;
        private float _speedAdd;
        private float _handlAdd;
        private string _toshow;
        private string _fullUpdatekey;
        private string _buycarneedrealmoney;
        private string _buycarkeykey;
        private GDEItemData _temppaint;
        private GDEItemData _nowpaint;
        private GDEItemData _tempwheel;
        private GDEItemData _nowwheel;
        /// <summary>
        /// Public fields with no setter logic. Adding, removing or replacing items stores nothing
        /// until the matching Set_ method is called.
        /// </summary>
        public List<GDEItemData> paint_list;
        public List<GDEItemData> wheel_list;
        public List<GDEItemData> borad_list;
        #endregion

        #region Accessors

        /// <summary>
        /// Every scalar property follows this pattern. The getter returns the cached field, and the
        /// setter stores and writes only when the new value differs from the cached one.
        /// </summary>
        public bool isunlcok
        {
            get { return _isunlcok; }
            set
            {
                if(_isunlcok != value)
                {
                    _isunlcok = value;
                                                                        // Storage key example: with _key "car1" this writes
                                                                        // under "car1_isunlcok". If the parameterless
                                                                        // constructor was used and no Load has run, _key is
                                                                        // empty and the key becomes "_isunlcok".
                                                                        GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }
        public int Index
        {
            get { return _Index; }
            set
            {
                if(_Index != value)
                {
                    _Index = value;
                                                                        GDEDataManager.SetInt(_key + "_" + IndexKey, _Index);
                }
            }
        }
        /// <summary>
        /// Setting money to the value it already holds makes no SetInt call, so the stored value is
        /// not rewritten.
        /// </summary>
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
        public int nowLanLevel
        {
            get { return _nowLanLevel; }
            set
            {
                if(_nowLanLevel != value)
                {
                    _nowLanLevel = value;
                                                                        GDEDataManager.SetInt(_key + "_" + nowLanLevelKey, _nowLanLevel);
                }
            }
        }
        public int nowLevel
        {
            get { return _nowLevel; }
            set
            {
                if(_nowLevel != value)
                {
                    _nowLevel = value;
                                                                        GDEDataManager.SetInt(_key + "_" + nowLevelKey, _nowLevel);
                }
            }
        }
        public int upDateMoney
        {
            get { return _upDateMoney; }
            set
            {
                if(_upDateMoney != value)
                {
                    _upDateMoney = value;
                                                                        GDEDataManager.SetInt(_key + "_" + upDateMoneyKey, _upDateMoney);
                }
            }
        }
        /// <summary>
        /// The float check uses exact equality. 1.5 replacing 1.5 writes nothing, while 1.5
        /// replacing 1.5000001 writes.
        /// </summary>
        public float rewardmultiple
        {
            get { return _rewardmultiple; }
            set
            {
                if(_rewardmultiple != value)
                {
                    _rewardmultiple = value;
                                                                        GDEDataManager.SetFloat(_key + "_" + rewardmultipleKey, _rewardmultiple);
                }
            }
        }
        public float speed
        {
            get { return _speed; }
            set
            {
                if(_speed != value)
                {
                    _speed = value;
                                                                        GDEDataManager.SetFloat(_key + "_" + speedKey, _speed);
                }
            }
        }
        public float handl
        {
            get { return _handl; }
            set
            {
                if(_handl != value)
                {
                    _handl = value;
                                                                        GDEDataManager.SetFloat(_key + "_" + handlKey, _handl);
                }
            }
        }
        public float oil
        {
            get { return _oil; }
            set
            {
                if(_oil != value)
                {
                    _oil = value;
                                                                        GDEDataManager.SetFloat(_key + "_" + oilKey, _oil);
                }
            }
        }
        public float speedAdd
        {
            get { return _speedAdd; }
            set
            {
                if(_speedAdd != value)
                {
                    _speedAdd = value;
                                                                        GDEDataManager.SetFloat(_key + "_" + speedAddKey, _speedAdd);
                }
            }
        }
        public float handlAdd
        {
            get { return _handlAdd; }
            set
            {
                if(_handlAdd != value)
                {
                    _handlAdd = value;
                                                                        GDEDataManager.SetFloat(_key + "_" + handlAddKey, _handlAdd);
                }
            }
        }
        /// <summary>
        /// Strings compare by content under C# !=, so assigning an equal but separate string causes
        /// no write. A change to or from null does write.
        /// </summary>
        public string toshow
        {
            get { return _toshow; }
            set
            {
                if(_toshow != value)
                {
                    _toshow = value;
                                                                        GDEDataManager.SetString(_key + "_" + toshowKey, _toshow);
                }
            }
        }
        public string fullUpdatekey
        {
            get { return _fullUpdatekey; }
            set
            {
                if(_fullUpdatekey != value)
                {
                    _fullUpdatekey = value;
                                                                        GDEDataManager.SetString(_key + "_" + fullUpdatekeyKey, _fullUpdatekey);
                }
            }
        }
        public string buycarneedrealmoney
        {
            get { return _buycarneedrealmoney; }
            set
            {
                if(_buycarneedrealmoney != value)
                {
                    _buycarneedrealmoney = value;
                                                                        GDEDataManager.SetString(_key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney);
                }
            }
        }
        public string buycarkeykey
        {
            get { return _buycarkeykey; }
            set
            {
                if(_buycarkeykey != value)
                {
                    _buycarkeykey = value;
                                                                        GDEDataManager.SetString(_key + "_" + buycarkeykeyKey, _buycarkeykey);
                }
            }
        }
        /// <summary>
        /// Whether SetCustom runs depends on GDEItemData's != result against the held object.
        /// Changes made inside the item itself never pass through this setter, so this record does
        /// not save them.
        /// </summary>
        public GDEItemData temppaint
        {
            get { return _temppaint; }
            set
            {
                if(_temppaint != value)
                {
                    _temppaint = value;
                                                                        GDEDataManager.SetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
                }
            }
        }
        public GDEItemData nowpaint
        {
            get { return _nowpaint; }
            set
            {
                if(_nowpaint != value)
                {
                    _nowpaint = value;
                                                                        GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
                }
            }
        }
        public GDEItemData tempwheel
        {
            get { return _tempwheel; }
            set
            {
                if(_tempwheel != value)
                {
                    _tempwheel = value;
                                                                        GDEDataManager.SetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
                }
            }
        }
        public GDEItemData nowwheel
        {
            get { return _nowwheel; }
            set
            {
                if(_nowwheel != value)
                {
                    _nowwheel = value;
                                                                        GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
                }
            }
        }
        #endregion

        #region GDE Data Methods

        //region Sets
        public void Set_paint_list()
        {
            // Writes the current paint_list, whatever it holds, under "<key>_paint_list". Call it
            // after changing the list or the change stays only in memory.
            GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
        }
        public void Set_wheel_list()
        {
            GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
        }
        public void Set_borad_list()
        {
            GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
        }
        //endregion

        public GDECarData()
        {
            // With an empty key, any setter used before a Load call writes under "_" plus the
            // field name.
            _key = string.Empty;
        }
        
        public GDECarData(string key)
        {
            // Only stores the key. No field is loaded here, so all fields keep their type defaults
            // until LoadFromDict or LoadFromSavedData runs.
            _key = key;
        }

        /// <summary>
        /// Two-layer load. The definition dictionary supplies the base values, and then the saved
        /// data is laid over them by the call at the end.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
        {   
            _key = dataKey;
            // Without a dictionary only the saved layer is read, so any field with nothing saved
            // keeps the value it already had in memory.
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            // The primitive fields are read straight from the dictionary entries named by the key
            // constants.
            dict.TryGetBool(isunlcokKey, out _isunlcok);
            dict.TryGetInt(IndexKey, out _Index);
            dict.TryGetInt(moneyKey, out _money);
            dict.TryGetInt(nowLanLevelKey, out _nowLanLevel);
            dict.TryGetInt(nowLevelKey, out _nowLevel);
            dict.TryGetInt(upDateMoneyKey, out _upDateMoney);
            dict.TryGetFloat(rewardmultipleKey, out _rewardmultiple);
            dict.TryGetFloat(speedKey, out _speed);
            dict.TryGetFloat(handlKey, out _handl);
            dict.TryGetFloat(oilKey, out _oil);
            dict.TryGetFloat(speedAddKey, out _speedAdd);
            dict.TryGetFloat(handlAddKey, out _handlAdd);
            dict.TryGetString(toshowKey, out _toshow);
            dict.TryGetString(fullUpdatekeyKey, out _fullUpdatekey);
            dict.TryGetString(buycarneedrealmoneyKey, out _buycarneedrealmoney);
            dict.TryGetString(buycarkeykeyKey, out _buycarkeykey);
            // For the four item fields the dictionary holds a string, not the item. That string is
            // then looked up in GDEDataManager.DataDictionary to get the GDEItemData object. temp
            // is reused for all four lookups.
            string temp;
            dict.TryGetString(temppaintKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _temppaint);
            dict.TryGetString(nowpaintKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _nowpaint);
            dict.TryGetString(tempwheelKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _tempwheel);
            dict.TryGetString(nowwheelKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _nowwheel);
            // The lists come directly from the dictionary as GDEItemData lists, with no lookup
            // through DataDictionary.
            dict.TryGetCustomList<GDEItemData>(paint_listKey, out paint_list);
            dict.TryGetCustomList<GDEItemData>(wheel_listKey, out wheel_list);
            dict.TryGetCustomList<GDEItemData>(borad_listKey, out borad_list);
            // Must run after the dictionary reads. Each saved-data call receives the just-read
            // field as its second argument, so this order decides what those calls are given.
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Besides being the last step of LoadFromDict, this also serves on its own when no
        /// definition dictionary is available.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // Each field is replaced by what GDEDataManager returns for "<key>_<field>", and the
            // field's current value is passed along with the key.
            _isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
            _Index = GDEDataManager.GetInt( _key + "_" + IndexKey, _Index );
            _money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
            _nowLanLevel = GDEDataManager.GetInt( _key + "_" + nowLanLevelKey, _nowLanLevel );
            _nowLevel = GDEDataManager.GetInt( _key + "_" + nowLevelKey, _nowLevel );
            _upDateMoney = GDEDataManager.GetInt( _key + "_" + upDateMoneyKey, _upDateMoney );
            _rewardmultiple = GDEDataManager.GetFloat( _key + "_" + rewardmultipleKey, _rewardmultiple );
            _speed = GDEDataManager.GetFloat( _key + "_" + speedKey, _speed );
            _handl = GDEDataManager.GetFloat( _key + "_" + handlKey, _handl );
            _oil = GDEDataManager.GetFloat( _key + "_" + oilKey, _oil );
            _speedAdd = GDEDataManager.GetFloat( _key + "_" + speedAddKey, _speedAdd );
            _handlAdd = GDEDataManager.GetFloat( _key + "_" + handlAddKey, _handlAdd );
            _toshow = GDEDataManager.GetString( _key + "_" + toshowKey, _toshow );
            _fullUpdatekey = GDEDataManager.GetString( _key + "_" + fullUpdatekeyKey, _fullUpdatekey );
            _buycarneedrealmoney = GDEDataManager.GetString( _key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney );
            _buycarkeykey = GDEDataManager.GetString( _key + "_" + buycarkeykeyKey, _buycarkeykey );
            // Item fields are fetched with GetCustom under the composite key, again passing the
            // current object.
            _temppaint = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + temppaintKey, _temppaint );
            _nowpaint = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + nowpaintKey, _nowpaint );
            _tempwheel = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + tempwheelKey, _tempwheel );
            _nowwheel = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + nowwheelKey, _nowwheel );
 
            // Replaces the list field with the returned list object, so references to the old list
            // held elsewhere no longer track this record.
            paint_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + paint_listKey, paint_list );
            wheel_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + wheel_listKey, wheel_list );
            borad_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + borad_listKey, borad_list );
        }

        //region Resets
        public void Reset_isunlcok()
        {
            // Every scalar reset has three steps: reset the stored field to its default, fetch the
            // record's dictionary for _key, then copy that entry into the backing field. Only the
            // backing field is set, so no setter write follows.
            GDEDataManager.ResetToDefault(_key, isunlcokKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            // Reading back right after ResetToDefault keeps the cached field equal to what was
            // just restored.
            temp.TryGetBool(isunlcokKey, out _isunlcok);
        }
        public void Reset_Index()
        {
            GDEDataManager.ResetToDefault(_key, IndexKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetInt(IndexKey, out _Index);
        }
        public void Reset_money()
        {
            GDEDataManager.ResetToDefault(_key, moneyKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetInt(moneyKey, out _money);
        }
        public void Reset_nowLanLevel()
        {
            GDEDataManager.ResetToDefault(_key, nowLanLevelKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetInt(nowLanLevelKey, out _nowLanLevel);
        }
        public void Reset_nowLevel()
        {
            GDEDataManager.ResetToDefault(_key, nowLevelKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetInt(nowLevelKey, out _nowLevel);
        }
        public void Reset_upDateMoney()
        {
            GDEDataManager.ResetToDefault(_key, upDateMoneyKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetInt(upDateMoneyKey, out _upDateMoney);
        }
        public void Reset_rewardmultiple()
        {
            GDEDataManager.ResetToDefault(_key, rewardmultipleKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetFloat(rewardmultipleKey, out _rewardmultiple);
        }
        public void Reset_speed()
        {
            GDEDataManager.ResetToDefault(_key, speedKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetFloat(speedKey, out _speed);
        }
        public void Reset_handl()
        {
            GDEDataManager.ResetToDefault(_key, handlKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetFloat(handlKey, out _handl);
        }
        public void Reset_oil()
        {
            GDEDataManager.ResetToDefault(_key, oilKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetFloat(oilKey, out _oil);
        }
        public void Reset_speedAdd()
        {
            GDEDataManager.ResetToDefault(_key, speedAddKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetFloat(speedAddKey, out _speedAdd);
        }
        public void Reset_handlAdd()
        {
            GDEDataManager.ResetToDefault(_key, handlAddKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetFloat(handlAddKey, out _handlAdd);
        }
        public void Reset_toshow()
        {
            GDEDataManager.ResetToDefault(_key, toshowKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetString(toshowKey, out _toshow);
        }
        public void Reset_fullUpdatekey()
        {
            GDEDataManager.ResetToDefault(_key, fullUpdatekeyKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetString(fullUpdatekeyKey, out _fullUpdatekey);
        }
        public void Reset_buycarneedrealmoney()
        {
            GDEDataManager.ResetToDefault(_key, buycarneedrealmoneyKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetString(buycarneedrealmoneyKey, out _buycarneedrealmoney);
        }
        public void Reset_buycarkeykey()
        {
            GDEDataManager.ResetToDefault(_key, buycarkeykeyKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetString(buycarkeykeyKey, out _buycarkeykey);
        }
        public void Reset_temppaint()
        {
            // Item resets add steps. After the default is restored, the dictionary's reference
            // string is resolved through DataDictionary, as LoadFromDict does.
            GDEDataManager.ResetToDefault(_key, temppaintKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key,out dict);
            string temp;
            dict.TryGetString(temppaintKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _temppaint);
            // The backing field is already set from DataDictionary before this line. The setter's
            // != check then compares GetCustom's result with that object, so SetCustom runs only
            // when they differ.
            temppaint = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + temppaintKey, _temppaint);
            // The reset then cascades into the item's own fields through its ResetAll.
            temppaint.ResetAll();
        }
        public void Reset_nowpaint()
        {
            GDEDataManager.ResetToDefault(_key, nowpaintKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key,out dict);
            string temp;
            dict.TryGetString(nowpaintKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _nowpaint);
            nowpaint = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + nowpaintKey, _nowpaint);
            // Same sequence as Reset_temppaint, applied to the nowpaint field and its key.
            nowpaint.ResetAll();
        }
        public void Reset_tempwheel()
        {
            GDEDataManager.ResetToDefault(_key, tempwheelKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key,out dict);
            string temp;
            dict.TryGetString(tempwheelKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _tempwheel);
            tempwheel = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + tempwheelKey, _tempwheel);
            tempwheel.ResetAll();
        }
        public void Reset_nowwheel()
        {
            GDEDataManager.ResetToDefault(_key, nowwheelKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key,out dict);
            string temp;
            dict.TryGetString(nowwheelKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _nowwheel);
            nowwheel = GDEDataManager.GetCustom<GDEItemData>( _key + "_" + nowwheelKey, _nowwheel);
            nowwheel.ResetAll();
        }
        public void Reset_paint_list()
        {
            // List resets restore the default, read the list from the record dictionary, then
            // replace it with GetCustomList's result under the composite key.
            GDEDataManager.ResetToDefault(_key, paint_listKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetCustomList(paint_listKey, out paint_list);
            paint_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + paint_listKey, paint_list);
            // Each item in the resulting list is reset in turn. An empty list resets nothing.
            paint_list.ForEach(x => x.ResetAll());
        }
        public void Reset_wheel_list()
        {
            GDEDataManager.ResetToDefault(_key, wheel_listKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetCustomList(wheel_listKey, out wheel_list);
            wheel_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + wheel_listKey, wheel_list);
            wheel_list.ForEach(x => x.ResetAll());
        }
        public void Reset_borad_list()
        {
            GDEDataManager.ResetToDefault(_key, borad_listKey);
            Dictionary<string,object> temp;
            GDEDataManager.Get(_key,out temp);
            temp.TryGetCustomList(borad_listKey, out borad_list);
            borad_list = GDEDataManager.GetCustomList<GDEItemData>( _key + "_" + borad_listKey, borad_list);
            borad_list.ForEach(x => x.ResetAll());
        }
        public void ResetAll()
        {
            // First restores every one of the 23 stored fields to its default, one ResetToDefault
            // call per key constant. The order of these calls has no effect on the others.
            GDEDataManager.ResetToDefault( _key, isunlcokKey);
            GDEDataManager.ResetToDefault( _key, IndexKey);
            GDEDataManager.ResetToDefault( _key, moneyKey);
            GDEDataManager.ResetToDefault( _key, rewardmultipleKey);
            GDEDataManager.ResetToDefault( _key, speedKey);
            GDEDataManager.ResetToDefault( _key, handlKey);
            GDEDataManager.ResetToDefault( _key, oilKey);
            GDEDataManager.ResetToDefault( _key, nowLanLevelKey);
            GDEDataManager.ResetToDefault( _key, nowLevelKey);
            GDEDataManager.ResetToDefault( _key, temppaintKey);
            GDEDataManager.ResetToDefault( _key, nowpaintKey);
            GDEDataManager.ResetToDefault( _key, tempwheelKey);
            GDEDataManager.ResetToDefault( _key, nowwheelKey);
            GDEDataManager.ResetToDefault( _key, toshowKey);
            GDEDataManager.ResetToDefault( _key, paint_listKey);
            GDEDataManager.ResetToDefault( _key, wheel_listKey);
            GDEDataManager.ResetToDefault( _key, borad_listKey);
            GDEDataManager.ResetToDefault( _key, speedAddKey);
            GDEDataManager.ResetToDefault( _key, handlAddKey);
            GDEDataManager.ResetToDefault( _key, upDateMoneyKey);
            GDEDataManager.ResetToDefault( _key, fullUpdatekeyKey);
            GDEDataManager.ResetToDefault( _key, buycarneedrealmoneyKey);
            GDEDataManager.ResetToDefault( _key, buycarkeykeyKey);
// Item and list fields are reset a second time by these calls, because only they resolve the
// objects and cascade ResetAll into each nested GDEItemData.
Reset_temppaint();
Reset_nowpaint();
Reset_tempwheel();
Reset_nowwheel();
Reset_paint_list();
Reset_wheel_list();
Reset_borad_list();
            // Last, the record dictionary is fetched again and passed to LoadFromDict, so every
            // cached field is rebuilt from the dictionary and then the saved layer. If Get yields
            // null, LoadFromDict falls back to saved data only.
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key,out dict);
            LoadFromDict(_key,dict);
        }
        //endregion
		
		#endregion
	}
}
