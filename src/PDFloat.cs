/*
 * Wraps one float value, starting at 0.0f, behind Get and Set, and tags it as EPDType.Float for
 * ParamData.
 */
namespace TorlaBex
{
    public class PDFloat : ParamData
    {
        private float mData;

        public PDFloat() : base()
        {
            mData = 0.0f;
        }

        public float Get() { return mData; }
        public void Set(float data) { mData = data; }
        
        protected override EPDType GetDataType() { return EPDType.Float; }
    }
}
