/*
 * Computes MD5 digests of byte arrays or streams through one shared MD5CryptoServiceProvider,
 * created on first use. Each public method calls MakeSureMD5 before hashing so that instance
 * exists.
 */
using System.IO;


namespace TorlaBex.Hash
{
    public static class MD5
    {
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private static System.Security.Cryptography.MD5CryptoServiceProvider mMD5Hasher = null;


        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 运行给定缓冲区的哈希
        public static byte[] ComputeHash(byte[] buffer)
        {
            MakeSureMD5();

            // Returns the 16-byte digest; the same provider instance is reused across calls.
            return mMD5Hasher.ComputeHash(buffer);
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 运行给定流的哈希
        public static byte[] ComputeHash(System.IO.Stream inputStream)
        {
            MakeSureMD5();

            // Hashes the stream from its current position to its end.
            return mMD5Hasher.ComputeHash(inputStream);
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 确保存在 MD5 生成器
        private static void MakeSureMD5()
        {
            if (mMD5Hasher == null)
            {
                mMD5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();
            }
        }
    }
}
