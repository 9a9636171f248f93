/*
 * Holds one level read from the game data: LoadFromDict takes all eight fields from the
 * dictionary, then LoadFromSavedData overlays the two saved ones, isunlcok and nowStars, using the
 * dictionary values as fallbacks. Those two have setters that write through to GDEDataManager on
 * change, each under the level key joined by an underscore to the field key; the time, star-time
 * and pay fields are read-only. A load must run before either setter is used, because the setter
 * builds its save key from _key.
 */
namespace GameDataEditor
{
    using System.Collections.Generic;

    /// <summary>
    /// One level: whether it is open, the best stars won (both saved under the level key, e.g.
    /// "level3_nowStars"), the time given, the seconds left for one, two and three stars, the pay per
    /// new star and the pay per second left.
    /// </summary>
    public class GDELevelDataData : IGDEData
    {
        #region Keys

        private static string isunlcokKey = "isunlcok";
        private static string nowStarsKey = "nowStars";
        private static string TimeKey = "Time";
        private static string g1stKey = "g1st";
        private static string g2stKey = "g2st";
        private static string g3stKey = "g3st";
        private static string moneyKey = "money";
        private static string exmoneyKey = "exmoney";

        #endregion

        #region Members
        private bool _isunlcok;
        private int _nowStars;
        private float _Time;
        private float _g1st;
        private float _g2st;
        private float _g3st;
        private int _money;
        private int _exmoney;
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
        public int nowStars
        {
            get { return _nowStars; }
            set
            {
                // The value is saved only when it differs: setting nowStars to 3 on a level
                // already at 3 writes nothing.
                if(_nowStars != value)
                {
                    _nowStars = value;
                    GDEDataManager.SetInt(_key + "_" + nowStarsKey, _nowStars);
                }
            }
        }
        public float Time
        {
            get { return _Time; }
        }
        public float g1st
        {
            get { return _g1st; }
        }
        public float g2st
        {
            get { return _g2st; }
        }
        public float g3st
        {
            get { return _g3st; }
        }
        public int money
        {
            get { return _money; }
        }
        public int exmoney
        {
            get { return _exmoney; }
        }
        #endregion

        #region GDE Data Methods

        public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
        {
            _key = dataKey;
            dict.TryGetBool(isunlcokKey, out _isunlcok);
            dict.TryGetInt(nowStarsKey, out _nowStars);
            // Time and the three star times are never saved, so they always follow the dictionary.
            dict.TryGetFloat(TimeKey, out _Time);
            dict.TryGetFloat(g1stKey, out _g1st);
            dict.TryGetFloat(g2stKey, out _g2st);
            dict.TryGetFloat(g3stKey, out _g3st);
            dict.TryGetInt(moneyKey, out _money);
            dict.TryGetInt(exmoneyKey, out _exmoney);
            LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
            // The fallback is the dictionary's value, so a level that was never saved keeps its
            // default star count.
            _nowStars = GDEDataManager.GetInt( _key + "_" + nowStarsKey, _nowStars );
        }

        #endregion
    }
}
