/*
 * Checks Logger.Logs against the log folder that Device maps under the test root. WriteLine should
 * append only while Is_Create_LogFile is true, and in a fixed line format. Folder creation,
 * copying, size-based backup and deletion should leave the files the tests name. A log folder, or
 * its parent, replaced by a file should neither hang the writer nor stop logging once the folder
 * is restored. Copying moves LogFile.txt away and a backup starts it anew, so each test reads the
 * live file only after it has written to it.
 */
using System;
using System.IO;
using System.Linq;
using Logger;
using Xunit;

namespace DeviceAgent.Tests
{
    public class LoggerTests
    {
        private static string LogFile => Path.Combine(Device.LogFolder, "LogFile.txt");

        /// <summary>
        /// Returns "" for a missing file, so the first check holds even before any log exists.
        /// </summary>
        private static string Read(string file) => File.Exists(file) ? File.ReadAllText(file) : "";

        [Fact]
        public void WriteLineWritesOnlyWhileLoggingIsOn()
        {
            Device.Set("Is_Create_LogFile", false);
            // GetHashCode on an int-based enum value returns its underlying integer, so the
            // priority goes in as a number.
            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "while off");
            Assert.DoesNotContain("while off", Read(LogFile));

            Device.Set("Is_Create_LogFile", true);
            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "while on");
            // Each line starts with CRLF and the priority, and carries the version and " Bg: "
            // before the message, which ends with CRLF.
            Assert.Contains($"\r\n{PriorityEnum.High.GetHashCode()}: ", Read(LogFile));
            Assert.Contains(": V.2.0.0.45:  Bg: ", Read(LogFile));
            Assert.Contains("while on\r\n", Read(LogFile));
        }

        [Fact]
        public void FolderCopyBackupAndDeleteDoWhatTheySay()
        {
            Device.Set("Is_Create_LogFile", true);
            Assert.True(Logs.Instance().CreateDALogFolder().AsTask().Result);
            string daLog = Path.GetDirectoryName(Device.LogFolder);
            // CreateDALogFolder makes three sibling folders under DALog, one of which is the Logs
            // folder itself.
            Assert.Equal(new[] { "ETWLog", "ExtractedCAB", "Logs" }, Directory.GetDirectories(daLog).Select(Path.GetFileName).OrderBy(n => n));

            Logs.WriteLine(1, "to be copied");
            // The copy gets a numbered name, and the live LogFile.txt no longer exists afterwards.
            string copy = Logs.Instance().GetCopiedLogFile().AsTask().Result;
            Assert.Matches(@"LogFile_\d+\.txt$", copy);
            Assert.Contains("to be copied", File.ReadAllText(copy));
            Assert.False(File.Exists(LogFile));

            Logs.WriteLine(1, "small");
            // Under the limit no backup is made and the result is an empty string.
            Assert.Equal("", Logs.Instance().CreateBackupFile(1).AsTask().Result); // under the size limit
            File.AppendAllText(LogFile, new string('x', 512001));
            // The backup's name takes the number passed in, so a fixed number gives a predictable
            // file name.
            string backup = Logs.Instance().CreateBackupFile(1700000000).AsTask().Result;
            Assert.EndsWith("LogFile_Backup_1700000000.txt", backup);
            Assert.Contains("small", File.ReadAllText(backup));
            // The restarted log starts with a priority-2 line that names the new backup.
            Assert.StartsWith("\r\n2: ", File.ReadAllText(LogFile)); // the restarted log names the backup first
            Assert.Contains("New Backup File created LogFile_Backup_1700000000.txt", File.ReadAllText(LogFile));

            Logs.Instance().DeleteLogFile(Windows.Storage.StorageFile.GetFileFromPathAsync(copy).AsTask().Result);
            // The deletion is waited for with Eventually, because it completes in the background.
            Device.Eventually(() => !File.Exists(copy));

            Logs.WriteLine(1, "copied again");
            Logs.Instance().CopyLogFile();
            Assert.False(File.Exists(LogFile));
            // Checks every LogFile_*.txt, since copies from before remain in the folder.
            Assert.Contains(Directory.GetFiles(Device.LogFolder, "LogFile_*.txt"), f => File.ReadAllText(f).Contains("copied again"));
        }

        [Fact]
        public void AnUnwritableLogFolderNeitherHangsNorBreaksTheProcess()
        {
            Device.Set("Is_Create_LogFile", true);
            // the log folder, then the folder above it, stands as a file, with no log open
            foreach (string folder in new[] { Device.LogFolder, Path.GetDirectoryName(Device.LogFolder) })
            {
                Logs.WriteLine(1, "before");
                int tick = Environment.TickCount; // copies are named by the tick: not the one of the copy before
                Device.Eventually(() => Environment.TickCount != tick);
                Logs.Instance().GetCopiedLogFile().AsTask().Wait();
                // The folder is moved aside and a file put at its path, so creating or writing the
                // log there fails until the finally block restores it.
                Directory.Move(folder, folder + ".away");
                File.WriteAllText(folder, "");
                try
                {
                    Logs.WriteLine(1, "nowhere to go");
                    Logs.Instance().CopyLogFile(); // with no log open, it starts making the folders
                    // Gives any background work started by CopyLogFile half a second to meet the
                    // blocked path before the folder comes back.
                    System.Threading.Thread.Sleep(500);
                }
                finally
                {
                    File.Delete(folder);
                    Directory.Move(folder + ".away", folder);
                }
            }
            Logs.WriteLine(1, "back again");
            // After both rounds the folder is back and the log is written again.
            Assert.Contains("back again", Read(LogFile));
        }
    }
}
