/*
 * xUnit tests that pin down FileHelper's path rules: folders must end in a backslash, files must
 * contain a dot, writers create missing parents and either overwrite or append. Each test gets its
 * own temporary folder, created in the constructor and deleted recursively in Dispose. The one
 * error path that shows a message box is guarded by a helper thread that closes the box.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MyHelper;
using Xunit;

namespace MyHelper.Tests
{
    public class FileHelperTests : IDisposable
    {
        // A fresh temporary folder for each test, written with a trailing backslash as the library expects.
        readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly string dir;

        /// <summary>
        /// The path kept in dir gets a trailing backslash, since the library only treats such a
        /// path as a folder; root stays without one for the negative check.
        /// </summary>
        public FileHelperTests() { Directory.CreateDirectory(root); dir = root + "\\"; }

        public void Dispose() { Directory.Delete(root, true); }

        [Fact]
        public void get_cur_path_is_an_existing_folder()
        {
            Assert.Equal(Application.StartupPath, FileHelper.get_cur_path());
            Assert.True(Directory.Exists(FileHelper.get_cur_path()));
        }

        [Fact]
        public void is_file_exist_needs_an_existing_file_with_a_dot()
        {
            File.WriteAllText(dir + "a.txt", "x");
            File.WriteAllText(dir + "noext", "x");
            Assert.True(FileHelper.is_file_exist(dir + "a.txt"));
            Assert.False(FileHelper.is_file_exist(dir + "b.txt"));
            Assert.False(FileHelper.is_file_exist(dir + "noext"));
        }

        [Fact]
        public void is_folder_exist_needs_a_trailing_backslash()
        {
            Assert.True(FileHelper.is_folder_exist(dir));
            // The same folder without its trailing backslash counts as missing.
            Assert.False(FileHelper.is_folder_exist(root));
            Assert.False(FileHelper.is_folder_exist(dir + "missing\\"));
        }

        [Fact]
        public void file_creat_creates_parents_overwrites_appends_and_encodes()
        {
            string path = dir + "sub\\deeper\\a.txt";
            using (StreamWriter sw = FileHelper.file_creat(path, false)) { sw.Write("one"); }
            using (StreamWriter sw = FileHelper.file_creat(path, false)) { sw.Write("two"); }
            using (StreamWriter sw = FileHelper.file_creat(path, true))  { sw.Write("three"); }
            // The second overwrite drops "one", and the append adds "three" after "two".
            Assert.Equal("twothree", File.ReadAllText(path));

            using (StreamWriter sw = FileHelper.file_creat(path, false, Encoding.Unicode)) { sw.Write("hi"); }
            byte[] bytes = File.ReadAllBytes(path);
            // Encoding.Unicode is UTF-16 little-endian, so the file starts with the FF FE byte
            // order mark.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { bytes[0], bytes[1] });
            Assert.Equal("hi", File.ReadAllText(path, Encoding.Unicode));
        }

        [Fact]
        public void file_creat_rejects_a_path_without_a_dot()
        {
            Assert.Null(FileHelper.file_creat(dir + "sub\\noext", false));
            Assert.Null(FileHelper.file_creat(dir + "sub\\noext", false, Encoding.UTF8));
            // A rejected file name must leave its parent folders uncreated too.
            Assert.False(Directory.Exists(dir + "sub"));
        }

        [Fact]
        public void file_delete_deletes_and_accepts_a_missing_file()
        {
            File.WriteAllText(dir + "a.txt", "x");
            File.WriteAllText(dir + "noext", "x");
            Assert.True(FileHelper.file_delete(dir + "a.txt"));
            Assert.False(File.Exists(dir + "a.txt"));
            // Deleting a file that is already gone still reports success.
            Assert.True(FileHelper.file_delete(dir + "a.txt"));
            // A path without a dot is refused, and the file stays.
            Assert.False(FileHelper.file_delete(dir + "noext"));
            Assert.True(File.Exists(dir + "noext"));
        }

        [Fact]
        public void folder_creat_creates_nested_folders_only_with_a_trailing_backslash()
        {
            Assert.True(FileHelper.folder_creat(dir + "a\\b\\"));
            Assert.True(Directory.Exists(dir + "a\\b"));
            Assert.False(FileHelper.folder_creat(dir + "c"));
            Assert.False(Directory.Exists(dir + "c"));
        }

        [Fact]
        public void folder_delete_deletes_an_empty_folder_and_keeps_a_full_one()
        {
            Directory.CreateDirectory(dir + "empty");
            Assert.True(FileHelper.folder_delete(dir + "empty\\"));
            Assert.False(Directory.Exists(dir + "empty"));

            Directory.CreateDirectory(dir + "full");
            File.WriteAllText(dir + "full\\a.txt", "x");
            Thread closer = close_message_box();
            // Deleting a non-empty folder fails and shows a message box, which the closer thread
            // dismisses.
            Assert.False(FileHelper.folder_delete(dir + "full\\"));
            // Join waits at most ten seconds; a timeout means no box ever appeared.
            Assert.True(closer.Join(10000), "no message box was shown");
            Assert.True(File.Exists(dir + "full\\a.txt"));
        }

        // Waits for the error's message box and closes it, so that the test cannot hang on it.
        static Thread close_message_box()
        {
            Thread closer = new Thread(() => {
                Form box = null;
                // Invoke needs the form's window handle, so the loop polls every 50 ms until a
                // form exists and its handle is created.
                while (box == null || box.IsHandleCreated == false) {
                    Thread.Sleep(50);
                    if (Application.OpenForms.Count > 0) box = Application.OpenForms[0];
                }
                // Close runs through Invoke on the thread that owns the box, which returns the
                // blocked folder_delete call.
                box.Invoke((MethodInvoker)box.Close);
            });
            // A background thread cannot keep the test process alive if no box ever appears.
            closer.IsBackground = true;
            closer.Start();
            return closer;
        }
    }
}
