/*
 * Runs the built program end to end. Each test writes a script of user actions, starts the program
 * under mono with W32_SCRIPT naming the script, and splits standard output into screens at each
 * line that is exactly "--". Run returns those screens plus whatever text follows the last
 * separator, so a script with N dumps gives N + 1 entries. Tests then match window captions,
 * positions, sizes, menu bars and list contents in the dumped text. One test uses the onScreen
 * callback to change a file while the program is still running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Elrevia.Tests
{
    /// <summary>
    /// The program's jobs, each run as the README runs it: a mono process of DelphiDotNet.exe whose
    /// user stand-in follows a W32_SCRIPT and prints what the windows show at each dump.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The screens dumped while the script ran, and the exit code; onScreen hears the number of
        /// each screen as it is printed. A program that hangs is killed and fails the test.
        /// </summary>
        private static string[] Run(out int exitCode, Action<int> onScreen, params string[] script)
        {
            // GetTempFileName creates an empty file, which the script then fills with one action
            // per line.
            string scriptFile = Path.GetTempFileName();
            File.WriteAllLines(scriptFile, script);
            // The program is the assembly that holds TfrmMain. Its path is quoted so that a path
            // with spaces stays one argument.
            var start = new ProcessStartInfo("mono", "\"" + typeof(MainForm.TfrmMain).Assembly.Location + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["W32_SCRIPT"] = scriptFile;
            // MONO_IOMAP=all lets mono match file paths regardless of case and separator style.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            var screens = new List<string>();
            var screen = new StringBuilder();
            bool ended = false;
            // -1 is only a starting value: the loop body runs at least once and sets the real exit
            // code.
            exitCode = -1;
            // Mono here now and then stalls as it starts, before the program prints a line: such a
            // start is killed and made once more. A program that does not end is killed and fails.
            for (int attempt = 0; attempt < 2 && !ended && screens.Count == 0 && screen.Length == 0; attempt++)
                using (Process program = Process.Start(start))
                {
                    // The output ends when the program does.
                    Task reading = Task.Run(() =>
                    {
                        string line;
                        while ((line = program.StandardOutput.ReadLine()) != null)
                        {
                            // Lines between separators make up one screen. Each line is ended with
                            // '\n' so tests can match text that spans lines.
                            if (line != "--") { screen.Append(line).Append('\n'); continue; }
                            // A "--" line closes the screen. The callback receives the count of
                            // screens so far, so the first dump calls onScreen(1).
                            screens.Add(screen.ToString());
                            screen.Clear();
                            if (onScreen != null) onScreen(screens.Count);
                        }
                    });
                    // Wait gives up after 30 seconds if the output has not ended. The program is
                    // then killed, which closes its output so the reader task can finish.
                    ended = reading.Wait(30000);
                    if (!ended) program.Kill();
                    // ExitCode can only be read once the process has exited. The second
                    // reading.Wait makes sure the screen list is complete before it is used.
                    program.WaitForExit();
                    reading.Wait();
                    exitCode = program.ExitCode;
                }
            File.Delete(scriptFile);
            // The check comes after the script file is deleted, so a hang still removes it.
            Assert.True(ended, "the program hung");
            // The text after the last separator becomes the final entry, even when it is empty.
            screens.Add(screen.ToString());
            return screens.ToArray();
        }

        /// <summary>
        /// Shorthand for tests that need no callback and expect exit code 0.
        /// </summary>
        private static string[] Run(params string[] script)
        {
            int exitCode;
            string[] screens = Run(out exitCode, null, script);
            Assert.Equal(0, exitCode);
            return screens;
        }

        [Fact]
        public void StartShowsTheMainWindow()
        {
            string screen = Run("dump")[0];
            // The main form's line opens the dump with its caption, position and size.
            Assert.StartsWith("TfrmMain \"DelphiDotNet\" at 192,114 size 520x380", screen);
            Assert.Contains("menu: [Samples] [Options]", screen);
            Assert.Contains("TPanel \"\" at 0,0 size 185x334", screen);
            Assert.Contains("TPanel \"\" at 188,0 size 324x334", screen); // right of the 3 pixel splitter
            Assert.Contains("text \"Open a bitmap to show it:\" at 8,8", screen);
            Assert.Contains("TBitBtn \"&Open bitmap...\" at 8,32 size 121x25", screen);
        }

        [Fact]
        public void AlignmentFormShowsItsAlignedControlsInOneWindow()
        {
            // Opens the same form twice. The second dump must equal the first, so choosing the
            // command again does not add another form.
            string[] screens = Run("menu Samples|Alignment form", "dump", "menu Samples|Alignment form", "dump");
            string screen = screens[0];
            Assert.StartsWith("TfrmAlign \"Alignment\" at 260,160 size 400x300 focused", screen);
            Assert.Contains("TPanel \"Top\" at 0,0 size 392x41", screen);
            Assert.Contains("TPanel \"Bottom\" at 0,232 size 392x41", screen);
            // A control's items follow it on the next line, indented by four spaces.
            Assert.Contains("TListBox \"\" at 0,41 size 97x191\n    item \"Left\"", screen);
            Assert.Contains("TTreeView \"\" at 295,41 size 97x191\n    node \"Right\"", screen);
            Assert.Contains("TGroupBox \"Client\" at 97,41 size 198x191", screen);
            Assert.Equal(screen, screens[1]);
        }

        [Fact]
        public void CommonControlsFormShowsItsItemsTogglesAndCloses()
        {
            // Clicking Show hints ticks the box, shown by the trailing "checked" in the second
            // dump. Close removes the form from the third dump.
            string[] screens = Run("menu Samples|Common controls form", "dump", "click Show hints", "dump", "click Close", "dump");
            Assert.Contains("item \"Red\"\n    item \"Green\"\n    item \"Blue\"", screens[0]);
            Assert.Contains("item \"Small\"\n    item \"Medium\"\n    item \"Large\"", screens[0]);
            // Child nodes are indented further than their parent node.
            Assert.Contains("node \"Fruits\"\n      node   \"Apple\"\n      node   \"Pear\"\n      node \"Vegetables\"", screens[0]);
            // The newline right after the size shows that the box is not yet checked.
            Assert.Contains("TCheckBox \"Show hints\" at 8,20 size 161x17\n", screens[0]);
            Assert.Contains("TCheckBox \"Show hints\" at 8,20 size 161x17 checked", screens[1]);
            Assert.DoesNotContain("TfrmControls", screens[2]);
        }

        /// <summary>A 24-bit bitmap file of that size.</summary>
        private static void WriteBitmap(string file, int width, int height)
        {
            // Each row is 3 bytes per pixel rounded up to a multiple of 4. Width 40 gives 120
            // bytes per row, so 40x30 needs 3600 bytes; width 20 gives 60.
            int size = (width * 3 + 3) / 4 * 4 * height;
            using (var writer = new BinaryWriter(File.Create(file)))
            {
                // File header: the signature 0x4D42 (the bytes "BM" in little-endian order), the
                // total size, a reserved zero and the pixel offset 54.
                writer.Write((short)0x4D42); writer.Write(54 + size); writer.Write(0); writer.Write(54);
                // Info header: its size 40, the width, a positive height for bottom-up rows, one
                // plane and 24 bits per pixel.
                writer.Write(40); writer.Write(width); writer.Write(height); writer.Write((short)1); writer.Write((short)24);
                // Zeros fill the remaining 24 bytes of the info header and every pixel, so the
                // image is black.
                writer.Write(new byte[24 + size]);
            }
        }

        [Fact]
        public void BitBtnLoadsTheChosenBitmapAndCancelKeepsIt()
        {
            string bitmap = Path.GetTempFileName() + ".bmp";
            WriteBitmap(bitmap, 40, 30);
            int exitCode;
            // Once the first bitmap shows, the file changes: a cancelled dialog must not load it again.
            string[] screens = Run(out exitCode, n => { if (n == 1) WriteBitmap(bitmap, 20, 10); },
                "click Open bitmap...", "choose " + bitmap, "dump", "wait 1000", "click Open bitmap...", "choose cancel", "dump");
            File.Delete(bitmap);
            Assert.Equal(0, exitCode);
            // The bitmap sits at 1,1 inside the right-hand panel. The second dump must still show
            // 40x30, because the cancelled dialog loaded nothing.
            Assert.Contains("TPanel \"\" at 188,0 size 324x334\n    bitmap 40x30 at 1,1", screens[0]);
            Assert.Equal(screens[0], screens[1]);
        }

        [Fact]
        public void ChangeLanguageReloadsEveryOpenFormInPlace()
        {
            // Four dumps: the language dialog, the state after Cancel, German after OK, and
            // English again after switching back through the German menu names.
            string[] screens = Run("menu Samples|Alignment form", "menu Options|Change language...", "dump",
                "select TListBox|German", "click Cancel", "dump",
                "menu Options|Change language...", "select TListBox|German", "click OK", "dump",
                "menu Optionen|Sprache wechseln...", "select TListBox|English", "click OK", "dump");
            Assert.Contains("TListBox \"\" at 8,28 size 177x177\n    item \"English\" selected\n    item \"German\"", screens[0]);
            Assert.Contains("TfrmMain \"DelphiDotNet\" at 192,114", screens[1]);
            Assert.Contains("TfrmAlign \"Ausrichtung\" at 260,160 size 400x300", screens[2]);
            Assert.Contains("TPanel \"Oben\" at 0,0 size 392x41", screens[2]);
            Assert.Contains("TfrmMain \"DelphiDotNet (Deutsch)\" at 192,114 size 520x380\n  menu: [Beispiele] [Optionen]", screens[2]);
            // Switching back to English must restore exactly the screen seen after the cancelled
            // change.
            Assert.Equal(screens[1], screens[3]);
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            int exitCode;
            string[] screens = Run(out exitCode, null, "menu Samples|Exit", "dump");
            Assert.Equal(0, exitCode);
            // No window is left to dump, so the first screen is empty.
            Assert.Equal("", screens[0]);
        }
    }
}
