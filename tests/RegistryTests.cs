/*
 * Checks settings storage and start-with-system entries through the registry. The values live
 * under a named subkey or under one named after the running program, in either the current-user or
 * the local-machine hive, together with the Run entries that launch the program. The constructor
 * creates both Run keys, and Dispose removes every subkey and Run value the tests may have
 * written. Dispose passes false so that missing keys and values raise no error.
 */
using System;
using Microsoft.Win32;
using QUAMERA;
using Xunit;

namespace QUAMERA.Tests
{
    /// <summary>
    /// Registry settings and start with Windows, on Mono's file-backed registry. Each test removes
    /// what it writes.
    /// </summary>
    public class RegistryTests : IDisposable
    {
        /// <summary>
        /// This Run key path is created in both hives by the constructor and cleaned in each by
        /// Dispose.
        /// </summary>
        private const string run = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        /// <summary>
        /// This is the program name without its extension, the same name the helpers use for the
        /// application subkey and for the Run value.
        /// </summary>
        private readonly string appName = QUAMERAFileNameFunctions.DeleteFileExt(QUAMERAFileNameFunctions.GetApplicationName());

        public RegistryTests()
        {
            // Windows always has these keys
            Registry.CurrentUser.CreateSubKey(run).Close();
            // Dispose opens both Run keys for writing and calls DeleteValue on the result, which
            // needs the keys to exist.
            Registry.LocalMachine.CreateSubKey(run).Close();
        }

        public void Dispose()
        {
            // DeleteSubKeyTree with false tolerates a missing key, so Dispose works however far
            // the test got.
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\QUAMERATests", false);
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\" + appName, false);
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\" + appName, false);
            Registry.CurrentUser.OpenSubKey(run, true).DeleteValue(appName, false);
            Registry.LocalMachine.OpenSubKey(run, true).DeleteValue(appName, false);
        }

        [Fact]
        public void Settings_SubkeyAndApplication()
        {
            // Checks that the name derived from the executable path matches the file name of the
            // first command-line argument.
            Assert.Equal(System.IO.Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]), appName);
            // The default comes back while the subkey does not exist yet.
            Assert.Equal("d", QUAMERARegistryFunctions.loadValueFromHKCU("QUAMERATests", "port", "d"));
            Assert.True(QUAMERARegistryFunctions.saveValueToHKCU("QUAMERATests", "port", "COM1"));
            Assert.Equal("COM1", QUAMERARegistryFunctions.loadValueFromHKCU("QUAMERATests", "port", "d"));
            // Deleting removes the whole subkey, so opening it afterwards gives null.
            QUAMERARegistryFunctions.deleteSubkeyFromHKCU("QUAMERATests");
            Assert.Null(Registry.CurrentUser.OpenSubKey("SOFTWARE\\QUAMERATests"));

            Assert.True(QUAMERARegistryFunctions.saveValueToHKCUApplication("nb", 5));
            Assert.True(QUAMERARegistryFunctions.saveValueToHKCUApplication("actif", true));
            Assert.True(QUAMERARegistryFunctions.saveValueToHKCUApplication("nom", "caisse"));
            // The int is stored as an int value, not as text, as reading it directly shows.
            Assert.Equal(5, Registry.CurrentUser.OpenSubKey("SOFTWARE\\" + appName).GetValue("nb"));
            // The typed loaders return the stored value when its type matches the type of the
            // default.
            Assert.Equal(5, QUAMERARegistryFunctions.loadValueFromHKCUApplication("nb", 0));
            Assert.True(QUAMERARegistryFunctions.loadValueFromHKCUApplication("actif", false));
            Assert.Equal("caisse", QUAMERARegistryFunctions.loadValueFromHKCUApplication("nom", "d"));

            Assert.True(QUAMERARegistryFunctions.saveValueToHKLMApplication("poste", "P1"));
            // What is saved under the local-machine application subkey reads back through its own
            // loader.
            Assert.Equal("P1", QUAMERARegistryFunctions.loadValueFromHKLMApplication("poste"));
        }

        [Fact]
        public void Settings_DefaultWhenMissingOrOfAnotherType()
        {
            // With nothing stored, the given default is returned.
            Assert.Equal(7, QUAMERARegistryFunctions.loadValueFromHKCUApplication("nb", 7));
            Assert.Null(QUAMERARegistryFunctions.loadValueFromHKLMApplication("poste"));
            QUAMERARegistryFunctions.saveValueToHKCUApplication("nb", "5");
            QUAMERARegistryFunctions.saveValueToHKCUApplication("actif", "1");
            // Text values are not converted, so "5" and "1" do not satisfy int or bool loads, and
            // the defaults 7 and false come back.
            Assert.Equal(7, QUAMERARegistryFunctions.loadValueFromHKCUApplication("nb", 7));
            Assert.False(QUAMERARegistryFunctions.loadValueFromHKCUApplication("actif", false));
            Assert.Equal("d", QUAMERARegistryFunctions.loadValueFromHKCUApplication("absent", "d"));
            // missing value in an existing subkey: null, not the default
            QUAMERARegistryFunctions.saveValueToHKCU("QUAMERATests", "port", "COM1");
            // Callers of loadValueFromHKCU must therefore handle null even when they pass a
            // default.
            Assert.Null(QUAMERARegistryFunctions.loadValueFromHKCU("QUAMERATests", "absent", "d"));
        }

        [Fact]
        public void StartOnWindows_SetTestDeleteAndMove()
        {
            Assert.False(QUAMERARegistryStartOnWindows.IsStartedOnWindowsStart());
            QUAMERARegistryStartOnWindows.StartOnWindowsStart(true);
            // The Run value is written under HKCU, named after the program and holding the full
            // executable path.
            Assert.Equal(QUAMERAFileNameFunctions.GetApplicationPathFileName(), Registry.CurrentUser.OpenSubKey(run).GetValue(appName));
            Assert.True(QUAMERARegistryHKCU.IsStartedOnWindowsStart());
            // Enabling writes only to HKCU and leaves HKLM without an entry.
            Assert.False(QUAMERARegistryHKLM.IsStartedOnWindowsStart());
            QUAMERARegistryStartOnWindows.StartOnWindowsStart(false);
            Assert.False(QUAMERARegistryStartOnWindows.IsStartedOnWindowsStart());

            // an entry under HKLM is moved to HKCU
            QUAMERARegistryHKLM.StartOnWindowsStart(true);
            // The combined check also counts an entry that exists only under HKLM.
            Assert.True(QUAMERARegistryStartOnWindows.IsStartedOnWindowsStart());
            // Called without an argument, StartOnWindowsStart moves the HKLM entry into HKCU.
            QUAMERARegistryStartOnWindows.StartOnWindowsStart();
            Assert.False(QUAMERARegistryHKLM.IsStartedOnWindowsStart());
            Assert.True(QUAMERARegistryHKCU.IsStartedOnWindowsStart());

            QUAMERARegistryHKLM.StartOnWindowsStart("autre", "/opt/autre");
            // The move applies only to this program's own entry, so an entry under another name
            // stays in HKLM.
            QUAMERARegistryStartOnWindows.change_HKLM_to_HKCU_startOnWindowsStart();
            Assert.True(QUAMERARegistryHKLM.IsStartedOnWindowsStart("autre"));
            QUAMERARegistryHKLM.DeleteStartOnWindowsStart("autre");
            // After this deletion, the combined check reports false again.
            QUAMERARegistryStartOnWindows.DeleteStartOnWindowsStart();
            Assert.False(QUAMERARegistryStartOnWindows.IsStartedOnWindowsStart());
        }
    }
}
