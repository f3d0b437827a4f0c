/*
 * Demonstrates every FileHelper call in order on the command-line folder, file name and text: it
 * creates the folder, writes the file once fresh and once appending, prints the joined contents,
 * then deletes the file before the folder.
 */
using System;
using System.IO;
using System.Text;
using MyHelper;

// Runs each FileHelper call on a folder (ending with a backslash), a file name and a text, e.g.
//   mono Example.exe '/tmp/demo\' note.txt hello
static class Program
{
    static void show(string call, object result) { Console.WriteLine(call + " = " + result); }

    static void Main(string[] args)
    {
        // Needs three arguments. The file path is plain concatenation, so the folder must carry
        // its own trailing backslash; for the usage example the file becomes '/tmp/demo\note.txt'.
        string folder = args[0], file = folder + args[1], text = args[2];

        show("get_cur_path()", FileHelper.get_cur_path());
        show("folder_creat(folder)", FileHelper.folder_creat(folder));
        show("is_folder_exist(folder)", FileHelper.is_folder_exist(folder));
        using (StreamWriter sw = FileHelper.file_creat(file, false)) {
            show("file_creat(file, false)", sw != null);
            sw.WriteLine(text);
        }
        // This writer appends, so the file holds the text twice.
        using (StreamWriter sw = FileHelper.file_creat(file, true, Encoding.UTF8)) {
            show("file_creat(file, true, Encoding.UTF8)", sw != null);
            sw.WriteLine(text);
        }
        show("is_file_exist(file)", FileHelper.is_file_exist(file));
        // Newlines become bars, so the example prints hello|hello|.
        show("contents", File.ReadAllText(file).Replace(Environment.NewLine, "|"));
        show("file_delete(file)", FileHelper.file_delete(file));
        show("folder_delete(folder)", FileHelper.folder_delete(folder));
        show("is_folder_exist(folder)", FileHelper.is_folder_exist(folder));
    }
}
