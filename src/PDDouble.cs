/*
 * Wraps one double value, starting at 0.0, behind Get and Set, and tags it as EPDType.Double for
 * ParamData.
 */
using System;

namespace TorlaBex
{

    public class PDDouble : ParamData
    {
        private double mData;

        public PDDouble() : base()
        {
            mData = 0.0;
        }

        public double Get() { return mData; }
        public void Set(double data) { mData = data; }
        
        protected override EPDType GetDataType() { return EPDType.Double; }
    }
}
