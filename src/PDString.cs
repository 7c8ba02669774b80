/*
 * Holds one string that starts empty rather than null and is tagged EPDType.String; Set accepts
 * null, so Get can return null.
 */
using System;

namespace TorlaBex
{

    public class PDString : ParamData
    {
        private string mData;

        public PDString() : base()
        {
            mData = string.Empty;
        }

        public string Get() { return mData; }
        public void Set(string data) { mData = data; }
        
        protected override EPDType GetDataType() { return EPDType.String; }
    }
}
