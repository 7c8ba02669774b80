/*
 * Stores an enum-kind parameter as a plain int that starts at 0 and is tagged EPDType.Enum; Set
 * accepts any int.
 */
using System;

namespace TorlaBex
{

    public class PDEnum : ParamData
    {
        private int mData;

        public PDEnum() : base()
        {
            mData = 0;
        }

        public int Get() { return mData; }
        public void Set(int data) { mData = data; }
        
        protected override EPDType GetDataType() { return EPDType.Enum; }
    }
}
