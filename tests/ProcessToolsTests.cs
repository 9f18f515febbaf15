/*
 * Exercises the process helpers only on programs that the test creates itself: a shell script in a
 * temporary folder for this process, and copies of /bin/sleep under names no other process shares.
 * The constructor creates that folder, and Dispose deletes it together with everything inside it.
 */
using System;
using System.Diagnostics;
using System.IO;
using QUAMERA;
using Xunit;

namespace QUAMERA.Tests
{
    /// <summary>
    /// Only what the test made itself is started and killed.
    /// </summary>
    public class ProcessToolsTests : IDisposable
    {
        /// <summary>
        /// Putting the current process id in the folder and program names keeps separate runs from
        /// colliding.
        /// </summary>
        private readonly string dossier = Path.Combine(Path.GetTempPath(), "quamera" + Process.GetCurrentProcess().Id);
        private readonly string nom = "qsleep" + Process.GetCurrentProcess().Id;

        public ProcessToolsTests()
        {
            Directory.CreateDirectory(dossier);
        }

        public void Dispose()
        {
            Directory.Delete(dossier, true);
        }

        /// <summary>
        /// a copy of /bin/sleep under a name of the test's own
        /// </summary>
        private string copySleep(string v_nom)
        {
            string programme = Path.Combine(dossier, v_nom);
            // chmod is awaited, so the copy is executable before it is started.
            File.Copy("/bin/sleep", programme);
            Process.Start("chmod", "+x " + programme).WaitForExit();
            return programme;
        }

        [Fact]
        public void CreateProcess_ReturnsExitCode_InTheProgramsFolder()
        {
            string script = Path.Combine(dossier, "code.sh");
            // The script exits with 3 only when its working directory is its own folder, and with
            // 4 otherwise, so a 3 shows that CreateProcess started it in the program's folder.
            File.WriteAllText(script, "#!/bin/sh\n[ \"$(pwd -P)\" = \"$(cd \"$(dirname \"$0\")\" && pwd -P)\" ] && exit 3\nexit 4\n");
            Process.Start("chmod", "+x " + script).WaitForExit();

            Assert.Equal(3, ProcessTools.CreateProcess(script, "", true));
            // When told not to wait, the call returns -1 instead of an exit code.
            Assert.Equal(-1, ProcessTools.CreateProcess(script, "", false));
            Assert.True(ProcessTools.openFile(script, ""));
            Assert.False(ProcessTools.openFile(Path.Combine(dossier, "absent"), ""));

            Assert.False(ProcessTools.SameProcessRunning());
            // Copying sleep under this process's own name creates a second process with the same
            // name, which SameProcessRunning must then see.
            Process p = ProcessTools.StartProcess(copySleep(Process.GetCurrentProcess().ProcessName), "30");
            Assert.True(ProcessTools.SameProcessRunning());
            p.Kill();
        }

        [Fact]
        public void StartFindAndKillByName()
        {
            Assert.False(ProcessTools.processIsRunning(nom));
            Process p = ProcessTools.StartProcess(copySleep(nom), "30");
            Assert.NotNull(p);
            try
            {
                // The upper-cased name still finds the copy, so the name lookup ignores case.
                Assert.Equal(p.Id, ProcessTools.getProcessByName(nom.ToUpper()).Id);
                Assert.True(ProcessTools.processIsRunning(ProcessTools.getProcessNameWithExe(nom)));
                // KillProcess is given the name with .exe and still kills the copy, which was
                // started without that extension.
                ProcessTools.KillProcess(nom + ".exe");
                Assert.True(p.WaitForExit(5000));
                Assert.False(ProcessTools.processIsRunning(nom));
            }
            finally
            {
                // If an assertion fails first, the copy is killed here, so no 30-second sleeper is
                // left running.
                if (!p.HasExited) p.Kill();
            }
            // .exe is added only when the name has no extension, and the given case is kept.
            Assert.Equal("notepad.exe", ProcessTools.getProcessNameWithExe("notepad"));
            Assert.Equal("Notepad.EXE", ProcessTools.getProcessNameWithExe("Notepad.EXE"));
        }
    }
}
