/*
 * Creates a directory if it is missing, after normalizing separators; errors go to DebugLog.Error
 * instead of the caller.
 */
using System;
using System.IO;
 
namespace TorlaBex
{
    public static class IOHelper
    {
        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 保证文件夹存在
        public static void MakeSureDirExist(string dirPath)
        {
            // dirPath must not be null: this call runs before the try, so a null throws to the
            // caller.
            dirPath = dirPath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

            try
            {
                DirectoryInfo inDirInfo = new DirectoryInfo(dirPath);
                if (inDirInfo.Exists)
                {
                    return;
                }

                // DirectoryInfo.Create also creates any missing parent directories.
                inDirInfo.Create();
            }
            catch(Exception e)
            {
                DebugLog.Error(e);
            }
        }
    }
}
