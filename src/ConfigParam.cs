/***********************************************************
 *
 *  独自形式のパラメータ指定情報を管理
 *
 * key:val
 * のペアを辞書形式で管理する.
 * 数値変換コードは ConvertHelperに依存
 * 
 ***********************************************************/

using System;
using System.Collections.Generic;

namespace TorlaBex
{
    /// <summary>
    /// 汎用に取得できるパラメータ
    /// </summary>
    public class ConfigParam
    {
        /// <summary>
        /// パラメータ辞書
        /// </summary>
        private Dictionary<string, string> mParamDict = null;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigParam()
        {
            // The dictionary uses the default ordinal string comparison, so 'Speed' and 'speed'
            // are stored as separate parameters.
            this.mParamDict = new Dictionary<string, string>();
        }


        /// <summary>
        /// パラメータの数
        /// </summary>
        public int Count
        {
            get { return this.mParamDict.Count; }
        }


        /// <summary>
        /// 辞書の取得
        /// </summary>
        public Dictionary<string, string>.Enumerator GetEnumerator()
        {
            // Returns the dictionary's struct enumerator, so a foreach over key/value pairs does
            // not allocate. Calling Add during that loop invalidates the enumerator.
            return this.mParamDict.GetEnumerator();
        }


        /// <summary>
        /// パラメータの追加
        /// </summary>
        public void Add(string key, string val)
        {
            try
            {
                // Dictionary.Add throws on a duplicate or null key. The catch logs the error with
                // this class's type and keeps the first value, so adding 'hp' twice leaves the
                // earlier value in place.
                this.mParamDict.Add(key, val);
            }
            catch (Exception e)
            {
                DebugLog.Error(this.GetType(), e);
            }
        }


        /// <summary>
        /// Keyに対応する値を持つか
        /// </summary>
        public bool HasValue(string key)
        {
            return this.mParamDict.ContainsKey(key);
        }


        /// <summary>
        /// 文字列がパラメータの値を取得する。
        /// パラメータが見つからなかったらdefaultVal
        /// </summary>
        public string GetString(string key, string defaultVal)
        {
            string val = string.Empty;

            // A present key returns its stored text even when that text is empty; only a missing
            // key yields defaultVal.
            if (this.mParamDict.TryGetValue(key, out val))
            {
                return val;
            }

            return defaultVal;
        }

        /// <summary>
        /// int値がパラメータの値を取得する。
        /// パラメータが見つからなかったらdefaultVal
        /// </summary>
        public int GetInt(string key, int defaultVal)
        {
            string val = string.Empty;

            if (this.mParamDict.TryGetValue(key, out val))
            {
                // Text that is not a number falls back to defaultVal inside ConvertHelper. A
                // lowercase '0x' prefix is read as hex, so '0x1F' gives 31.
                return ConvertHelper.StringToInt(val, defaultVal);
            }

            return defaultVal;
        }

        /// <summary>
        /// float値がパラメータの値を取得する。
        /// パラメータが見つからなかったらdefaultVal
        /// </summary>
        public float GetFloat(string key, float defaultVal)
        {
            string val = string.Empty;

            if (this.mParamDict.TryGetValue(key, out val))
            {
                // Parsing uses the invariant culture, so "1.5" reads as 1.5 on every device.
                return ConvertHelper.StringToFloat(val, defaultVal);
            }

            return defaultVal;
        }

        /// <summary>
        /// double値がパラメータの値を取得する。
        /// パラメータが見つからなかったらdefaultVal
        /// </summary>
        public double GetDouble(string key, double defaultVal)
        {
            string val = string.Empty;

            if (this.mParamDict.TryGetValue(key, out val))
            {
                // Unparsable text logs an error inside ConvertHelper and returns defaultVal, the
                // same result as a missing key, so callers cannot tell the two cases apart.
                return ConvertHelper.StringToDouble(val, defaultVal);
            }

            return defaultVal;
        }
    }
}
