/*
 * Two counters hand out sequential IDs starting at 1, one as int and one as uint. Each instance
 * keeps its own counter, and Reset starts it over.
 */
namespace TorlaBex
{
    public class IntIDGenerator
    {
        private int mIDSuite;

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public IntIDGenerator()
        {
            mIDSuite = 0;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public int New()
        {
            // 0 is never returned: after int.MaxValue the counter resets, so the next ID is 1
            // again.
            if (mIDSuite == int.MaxValue)
            {
                mIDSuite = 0;
            }

            mIDSuite += 1;
            return mIDSuite;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void Reset()
        {
            // After this, New returns 1.
            mIDSuite = 0;
        }
    }


    public class UIntIDGenerator
    {
        private uint mIDSuite;


        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public UIntIDGenerator()
        {
            mIDSuite = 0;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public uint New()
        {
            // Same wrap as the int version: the ID after uint.MaxValue is 1.
            if (mIDSuite == uint.MaxValue)
            {
                mIDSuite = 0;
            }

            mIDSuite += 1;
            return mIDSuite;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void Reset()
        {
            mIDSuite = 0;
        }
    }
}
