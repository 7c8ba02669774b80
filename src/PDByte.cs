/*
 * Wraps one byte value, starting at 0, behind Get and Set, and tags it as EPDType.Byte for
 * ParamData.
 */
using System;

namespace TorlaBex
{

    public class PDByte : ParamData
    {
        private byte mData;

        public PDByte() : base()
        {
            mData = 0;
        }

        public byte Get() { return mData; }
        public void Set(byte data) { mData = data; }
        
        protected override EPDType GetDataType() { return EPDType.Byte; }
    }
}
