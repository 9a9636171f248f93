/*
 * Holds the player's saved data: LoadFromDict reads money, nowcar and nowlevel from the
 * dictionary, and LoadFromSavedData replaces each with its saved value where one exists. All three
 * setters write through to GDEDataManager, and only when the value changes.
 */
namespace GameDataEditor
{
    using System.Collections.Generic;

    /// <summary>The player: cash, the chosen car's key and the level being played, saved as "UserData_" plus the field key.</summary>
    public class GDEUserDataData : IGDEData
    {
        #region Keys

        private static string moneyKey = "money";
        private static string nowcarKey = "nowcar";
        private static string nowlevelKey = "nowlevel";

        #endregion

        #region Members
        private int _money;
        private string _nowcar;
        private int _nowlevel;
        #endregion

        #region Accessors

        public int money
        {
            get { return _money; }
            set
            {
                // money += 500 reads, say, 1200 through the getter and sets 1700, which is saved
                // at once.
                if(_money != value)
                {
                    _money = value;
                    GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
                }
            }
        }
        public string nowcar
        {
            get { return _nowcar; }
            set
            {
                // Strings compare by value, so setting the same car key again writes nothing.
                if(_nowcar != value)
                {
                    _nowcar = value;
                    GDEDataManager.SetString(_key + "_" + nowcarKey, _nowcar);
                }
            }
        }
        public int nowlevel
        {
            get { return _nowlevel; }
            set
            {
                if(_nowlevel != value)
                {
                    _nowlevel = value;
                    GDEDataManager.SetInt(_key + "_" + nowlevelKey, _nowlevel);
                }
            }
        }
        #endregion

        #region GDE Data Methods

        public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
        {
            // The _key set here becomes the save prefix for all three setters.
            _key = dataKey;
            dict.TryGetInt(moneyKey, out _money);
            dict.TryGetString(nowcarKey, out _nowcar);
            dict.TryGetInt(nowlevelKey, out _nowlevel);
            // The dictionary values, read first, are the fallbacks for the saved lookups that
            // follow.
            LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
            _nowcar = GDEDataManager.GetString( _key + "_" + nowcarKey, _nowcar );
            _nowlevel = GDEDataManager.GetInt( _key + "_" + nowlevelKey, _nowlevel );
        }

        #endregion
    }
}
