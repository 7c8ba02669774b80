/*
 * Wraps one bool value, starting as false, behind Get and Set, and tags it as EPDType.Bool for
 * ParamData.
 */
namespace TorlaBex
{
    public class PDBool : ParamData
    {
        private bool mData;

        public PDBool() : base()
        {
            mData = false;
        }

        public bool Get() { return mData; }
        public void Set(bool data) { mData = data; }
        
        protected override EPDType GetDataType() { return EPDType.Bool; }
    }
}
