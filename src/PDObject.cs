/*
 * Holds one object reference that stays null until Set is called, and tags it as EPDType.Object
 * for ParamData.
 */
using System;

namespace TorlaBex
{

    public class PDObject : ParamData
    {
        private object mData;

        public PDObject() : base()
        {
            mData = null;
        }

        public object Get() { return mData; }
        public void Set(object data) { mData = data; }
        
        protected override EPDType GetDataType() { return EPDType.Object; }
    }
}
