/*
 * Static helpers for a WinForms program that check, create and delete files and folders on disk.
 * Each check, create and delete method first tests the path's shape: file paths must contain a dot
 * and folder paths must end with a backslash, otherwise it returns false or null without touching
 * the disk. Exceptions are caught, shown to the user in a message box and turned into false or
 * null, so callers see failure only through the return value. The file_creat overloads return an
 * open StreamWriter that the caller must close.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MyHelper
{
    public static class FileHelper
    {
        /// <summary>
        /// 获取当前路径
        /// </summary>
        /// <returns>成功：当前路径 | 失败：null</returns>
        static public string get_cur_path()
        {
            // Returns the folder the running executable was started from.
            return Application.StartupPath;
        }
        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        /// <param name="full_path">含文件名及扩展名的文件路径</param>
        /// <returns>true：文件已存在，false：文件不存在</returns>
        static public bool is_file_exist(string full_path)
        {
            bool     flag = false;
            try {
                // A null path throws here, which the catch reports in a message box before
                // returning false. "C:\data\log" returns false without checking the disk, while a
                // dot anywhere, as in "C:\v1.0\log", passes.
                if (full_path.Contains(".") == false)                    return flag;

                flag     = File.Exists(full_path);
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return flag;
        }
        /// <summary>
        /// 检查文件夹是否存在
        /// </summary>
        /// <param name="full_path">含文件夹名的文件路径</param>
        /// <returns>true：文件夹已存在，false：文件夹不存在</returns>
        static public bool is_folder_exist(string full_path)
        {
            bool     flag = false;
            try {
                // "C:\temp" returns false even if that folder exists; only "C:\temp\" reaches the
                // check.
                if (full_path.EndsWith("\\") == false)                               return flag;

                flag     = Directory.Exists(full_path);
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return flag;
        }
        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="full_path">含文件名及扩展名的文件路径</param>
        /// <param name="is_append"> false：若文件存在则覆盖写入 | true：若文件存在则追加写入 </param>
        /// <returns>成功：StreamWriter | 失败：null</returns>
        static public StreamWriter file_creat(string full_path, bool is_append)
        {
            StreamWriter sw   = null;
            try {
                if (full_path.Contains(".") == false)                               return sw;
                FileInfo fi   = new FileInfo(full_path);

                // Missing parent folders are created first, then an empty file. Closing the stream
                // from Create releases its handle before StreamWriter opens the same path.
                if (fi.Directory.Exists == false) { fi.Directory.Create(); }
                if (fi.Exists           == false) { fi.Create().Close();   }

                // With is_append false the existing content is overwritten; with true, writing
                // continues after it.
                sw     = new StreamWriter(full_path, is_append);
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return sw;
        }
        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="full_path">含文件名及扩展名的文件路径</param>
        /// <param name="is_append"> false：若文件存在则覆盖写入 | true：若文件存在则追加写入 </param>
        /// <param name="coder">文件的编码格式：ASCII/Default、Unicode、UTF8、UTF32</param>
        /// <returns>StreamWriter stream</returns>
        static public StreamWriter file_creat(string full_path, bool is_append, Encoding coder)
        {
            StreamWriter sw   = null;
            try {
                if (full_path.Contains(".") == false)                               return sw;
                FileInfo fi   = new FileInfo(full_path);

                if (fi.Directory.Exists == false) { fi.Directory.Create(); }
                if (fi.Exists           == false) { fi.Create().Close();   }

                // Same steps as the overload above, but the text is written in the given encoding.
                sw     = new StreamWriter(full_path, is_append, coder);
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return sw;
        }
        /// <summary>
        /// （删除）文件
        /// </summary>
        /// <param name="full_path">含文件名及扩展名的文件路径</param>
        static public bool file_delete(string full_path)
        {
            bool flag = false;
            try {
                if (full_path.Contains(".") == false)                               return flag;
                FileInfo fi   = new FileInfo(full_path);

                // A file that does not exist is not an error, so the method still returns true.
                if (fi.Exists           == true)  { fi.Delete(); }

                flag   = true;
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return flag;
        }
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="full_path">含文件夹名的文件路径</param>
        static public bool folder_creat(string full_path)
        {
            bool flag = false;
            try {
                if (full_path.EndsWith("\\") == false)                               return flag;
                // For "C:\a\b\" the file name part is empty, so fi.Directory is "C:\a\b" itself,
                // and Create below also makes any missing parents.
                FileInfo fi    = new FileInfo(full_path);

                if (fi.Directory.Exists == false)  { fi.Directory.Create(); }

                flag    = true;
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return flag;
        }
        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="full_path">含文件夹名的文件路径</param>
        static public bool folder_delete(string full_path)
        {
            bool flag = false;
            try {
                if (full_path.EndsWith("\\") == false)                               return flag;
                FileInfo fi    = new FileInfo(full_path);

                // Delete without the recursive flag throws on a non-empty folder; the catch shows
                // the message and false is returned. A folder that is already missing gives true.
                if (fi.Directory.Exists == true)  { fi.Directory.Delete(); }

                flag    = true;
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return flag;
        }
    }
}
