/*
 * File-system helpers for moving, copying, reading, writing and deleting files, BOM-aware UTF-8
 * decoding, and extracting zip archives with SharpZipLib. Error handling differs by method. Some
 * return false or log through Debuger, some wrap the exception in a plain Exception and rethrow,
 * and the delete helpers swallow everything through Common.SafeCall. Text is encoded and decoded
 * as UTF-8, with a leading UTF-8 byte-order mark stripped on read.
 */
using System.Text;
using System.IO;
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace SDK.Scripts.Utils
{
    public class FileUtil
    {
        /// <summary>
        /// 移动源文件到指定文件
        /// </summary>
        /// <param name="srcPath">源文件路径</param>
        /// <param name="desPath">目的文件路径</param>
        /// <returns></returns>
        public static bool MoveTo(string srcPath, string desPath)
        {
            // Returns false when the source is missing. Otherwise the destination folder is
            // created and any existing destination file is deleted first, because FileInfo.MoveTo
            // fails when the target exists.
            if (File.Exists(srcPath))
            {
                string desDir = Path.GetDirectoryName(desPath);
                if (!Directory.Exists(desDir))
                {
                    Directory.CreateDirectory(desDir);
                }

                if (File.Exists(desPath))
                {
                    File.Delete(desPath);
                }
                // Only the move itself is inside the try; exceptions from creating the folder or
                // deleting the old file reach the caller.
                try
                {
                    FileInfo fif = new FileInfo(srcPath);
                    fif.MoveTo(desPath);
                }
                catch (Exception e)
                {
                    Debuger.LogError("errpr "+e.Message);
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 拷贝源文件到指定文件
        /// </summary>
        /// <param name="srcPath">源文件路径</param>
        /// <param name="desPath">目的文件路径</param>
        /// <returns></returns>
        public static bool CopyTo(string srcPath, string desPath, bool overwrite = false)
        {
            // Returns false only when the source is missing. Without overwrite, an existing
            // destination is left as it is and true is still returned; with overwrite, it is
            // deleted and copied fresh.
            if (File.Exists(srcPath))
            {
                string desDir = Path.GetDirectoryName(desPath);
                if (!Directory.Exists(desDir))
                {
                    Directory.CreateDirectory(desDir);
                }

                if (overwrite && File.Exists(desPath))
                {
                    File.Delete(desPath);
                }
                if (!File.Exists(desPath))
                {
                    try
                    {
                        FileInfo fif = new FileInfo(srcPath);
                        fif.CopyTo(desPath, true);
                    }
                    catch (Exception e)
                    {
                        Debuger.LogError("errpr "+e.Message);
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 拷贝源文件中的文件到指定文件
        /// </summary>
        /// <param name="srcPath">源文件路径</param>
        /// <param name="desPath">目的文件路径</param>
        /// <returns></returns>
        public static bool CopyToByDirectory(string srcPath, string desPath, bool overwrite = false, string postfixs = "", 
            char split = '#')
        {
            // Copies only the top-level files of srcPath into desPath, optionally filtered by name
            // suffix; subfolders are not visited.
            if (!Directory.Exists(srcPath))
            {
                Debuger.LogError("源文件夹不存在");
                return false;
            }
            // postfixs is a suffix list separated by split: "png#jpg" copies only names ending in
            // png or jpg. The default empty string splits into one empty suffix, which every name
            // ends with, so all files are copied.
            string[] postfixes = postfixs.Split(split);
            string[] _files = Directory.GetFiles(srcPath);
            foreach (string path in _files)
            {
                if (postfixes.Length > 0)
                {
                    foreach (var item in postfixes)
                    {
                        if (path.EndsWith(item))
                        {
                            // desPath is joined by plain concatenation, so it needs a trailing
                            // separator: "out/" plus "a.png" gives "out/a.png". CopyTo's result is
                            // ignored, so true means only that srcPath existed.
                            string savePath = desPath + Path.GetFileName(path);
                            CopyTo(path, savePath, overwrite);
                            break;
                        }
                    }
                }
                else
                {
                    string savePath = desPath + Path.GetFileName(path);
                    CopyTo(path, savePath, overwrite);
                }
            }

            return true;
        }

        /// <summary>
        /// 读取文本文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="writeBom">是否跳过开头3字节的utf-8 bom标记 默认跳过</param>
        /// <returns></returns>
        public static string ReadFile(string path, bool writeBom = true)
        {
            // Reads the whole file in one call and decodes it as UTF-8, dropping the three-byte
            // BOM when writeBom is true and one is present. IOExceptions, a missing file included,
            // are rethrown wrapped in a plain Exception; other exceptions pass through unchanged.
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    byte[] data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);

                    string content = string.Empty;
                    if (writeBom && HasBom(data))
                    {
                        content = Encoding.UTF8.GetString(data, 3, data.Length - 3);
                    }
                    else
                    {
                        content = Encoding.UTF8.GetString(data, 0, data.Length);
                    }
                    stream.Dispose();
                    return content;
                }

            }
            catch (System.IO.IOException ex)
            {
                throw new Exception("ReadFile Exception : readfile faild :" + ex.Message);
            }
        }

        /// <summary>
        /// filestream 读取文本文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] FileStreamReadFile(string path)
        {
            // Returns the raw bytes with no BOM handling; any exception, such as a missing file,
            // propagates to the caller.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                //创建文件长度缓冲区
                byte[] bytes = new byte[fs.Length];
                //读取文件
                fs.Read(bytes, 0, bytes.Length);
                return bytes;
            }
        }

        /// <summary>
        /// 对以后的数据在写入到末尾
        /// </summary>
        /// <param name="path">读写路径</param>
        /// <param name="content">写入的内容</param>
        /// <returns></returns>
        public static bool WriteToFileAppend(string path, string content)
        {
            // Only appends to a file that already exists; a missing file returns false without
            // being created. Content is written as UTF-8 without a BOM, and only IOExceptions are
            // caught.
            if (File.Exists(path))
            {
                try
                {
                    Byte[] info = System.Text.Encoding.UTF8.GetBytes(content);
                    //获取文件的输出流(模式为往文件末尾写入)
                    using (FileStream stream = new FileStream(path, FileMode.Append, FileAccess.Write))
                    {
                        //以输入流(二进制)的形式写入文件
                        stream.Write(info, 0, info.Length);
                    }

                    return true;
                }
                catch (System.IO.IOException ex)
                {
                    Debuger.LogError("write file faild = " + ex.Message);
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// 写入文件,会覆盖之前的数据
        /// </summary>
        /// <param name="path"></param>
        /// <param name="content"></param>
        public static void WriteToFile(string path, string content)
        {
            try
            {
                // Encoding.UTF8.GetBytes emits no BOM. The byte overload rethrows create failures
                // as a plain Exception, which this IOException catch does not intercept.
                Byte[] info = Encoding.UTF8.GetBytes(content);
                WriteToFile(path, info);
            }
            catch (System.IO.IOException ex)
            {
                Debuger.LogError("write file faild = " + ex.Message);
            }
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="path">绝对路径</param>
        /// <param name="bytes">数据</param>
        public static void WriteToFile(string path, byte[] bytes)
        {
            // An existing file is truncated and rewritten, with IOExceptions only logged. A new
            // file is created, and an IOException there is rethrown wrapped in a plain Exception.
            if (File.Exists(path))
            {
                try
                {
                    using (FileStream fs = new FileStream(path, FileMode.Truncate, FileAccess.Write))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }
                catch (System.IO.IOException ex)
                {
                    Debuger.LogError("append file faild = " + ex.Message);
                }
            }
            else
            {
                try
                {
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }
                catch (System.IO.IOException ex)
                {
                    throw new Exception("writeToFile Exception " + ex.Message);
                }
            }
        }

        public static void DeleteFile(string fullLocalPath)
        {
            // Missing files are ignored, and any exception from the delete is swallowed by
            // SafeCall.
            Common.SafeCall(()=>{
                if(File.Exists(fullLocalPath)){
                    File.Delete(fullLocalPath);
                }
            });
        }

        public static void DeleteDire(string fullLocalPath, bool recursive = true)
        {
            // recursive true, the default, removes the folder with its contents. With false,
            // deleting a non-empty folder fails and the error is swallowed.
            Common.SafeCall(()=>{
                if(Directory.Exists(fullLocalPath)){
                    Directory.Delete(fullLocalPath, recursive);
                }
            });
        }

        /// <summary>
        /// 获取UTF8 String
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static string GetUTF8String(byte[] buffer)
        {
            if (HasBom(buffer))
            {
                return new UTF8Encoding(false).GetString(buffer, 3, buffer.Length - 3);
            }
            else
            {
                return Encoding.UTF8.GetString(buffer);
            }
        }

        /// <summary>
        /// 是否有Bom
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static bool HasBom(byte[] buffer)
        {
            if (buffer == null)
            {
                return false;
            }
            // Null, or three bytes or fewer, counts as no BOM, so a BOM is reported only when at
            // least one byte follows it.
            if (buffer.Length <= 3)
            {
                return false;
            }
            byte[] bomBytes = { 0xEF, 0xBB, 0xBF };
            if (buffer[0] == bomBytes[0] && buffer[1] == bomBytes[1] && buffer[2] == bomBytes[2])
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 解压zip
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="unZipDir"></param>
        /// <param name="dir"></param>
        public static void UnZipFile(string zipFilePath, string unZipDir, string dir = "")
        {
            // Streams each entry of the archive to unZipDir plus the entry name, so unZipDir needs
            // a trailing separator. When dir is non-empty, only entries whose folder path contains
            // dir are extracted, and they keep their full relative path.
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // Rooted names and names with a ".." segment, such as "a/../../b.txt", are
                    // logged and skipped. No entry is therefore written at a rooted path or above
                    // unZipDir.
                    if (!IsRelativeEntryName(theEntry.Name))
                    {
                        Debuger.LogError("skip zip entry " + theEntry.Name);
                        continue;
                    }

                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    // With a dir filter, entries at the archive root have an empty folder part and
                    // are skipped.
                    if (directoryName.Length <= 0 && !dir.Equals(string.Empty))
                    {
                        continue;
                    }

                    if (!dir.Equals(string.Empty))
                    {
                        // Contains is a substring test: dir "img" matches "img" and "res/img", and
                        // also "imgs".
                        if (!directoryName.Contains(dir))
                        {
                            continue;
                        }
                    }

                    if (!Directory.Exists(unZipDir + directoryName))
                    {
                        Directory.CreateDirectory(unZipDir + directoryName);
                    }
                    string fileName = Path.GetFileName(theEntry.Name);
                    // Directory entries have an empty file name and only get their folder created.
                    if (fileName != string.Empty)
                    {
                        using (FileStream streamWriter = File.Create(unZipDir + theEntry.Name))
                        {
                            // Copies 2048-byte chunks until Read returns 0, which marks the end of
                            // the current entry rather than the end of the archive.
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool IsRelativeEntryName(string entryName)
        {
            // Null or empty names are rejected. Both '/' and '\' are treated as separators, so
            // ".." is caught in either style.
            if (string.IsNullOrEmpty(entryName) || Path.IsPathRooted(entryName))
            {
                return false;
            }
            foreach (string part in entryName.Split('/', '\\'))
            {
                if (part == "..")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 通过文件绝对路径获取文件夹的名字
        /// </summary>
        /// <param name="path">绝对路径</param>
        /// <returns></returns>
        public static string GetLastDirectoryPath(string path)
        {
            int slashIndex1 = path.LastIndexOf(Path.AltDirectorySeparatorChar); //最后一个反斜杠位置
            int slashIndex2 = path.LastIndexOf(Path.DirectorySeparatorChar);
            // Uses whichever separator character occurs last. When neither occurs the index is -1,
            // and the whole string is returned.
            int slashIndex = (slashIndex1 < slashIndex2) ? slashIndex2 : slashIndex1;
           
            // Returns the text after the last separator: "/data/res/icon.png" gives "icon.png",
            // and a trailing separator gives an empty string.
            return path.Substring(slashIndex + 1); //截取最后文件夹的名字
        }

    }
}
