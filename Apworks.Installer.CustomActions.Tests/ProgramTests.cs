/*
 * Tests the custom action exe by running it in the test's app domain: "i" writes the exe's folder
 * as the default value of an HKLM key, "u" removes that key, and no arguments prints a message.
 */
using System;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.Win32;

namespace Apworks.Installer.CustomActions.Tests
{
    /// <summary>
    /// Runs the custom action exe as an installer would, with its command line parameter.
    /// </summary>
    [TestClass()]
    public class ProgramTests
    {
        private const string KeyPath = @"SOFTWARE\Microsoft\.NETFramework\v4.0.30319\AssemblyFoldersEx\Apworks";
        /// <summary>
        /// The exe is expected beside the test assembly in the output folder.
        /// </summary>
        private static readonly string Exe = Path.Combine(Path.GetDirectoryName(typeof(ProgramTests).Assembly.Location), "ApworksInstallerCustomActions.exe");

        [TestMethod()]
        public void Program_InstallThenUninstall_Test()
        {
            AppDomain.CurrentDomain.ExecuteAssembly(Exe, new[] { "i" });
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath))
            {
                // The empty name reads the key's default value.
                Assert.AreEqual(Path.GetDirectoryName(Exe), key.GetValue(""));
            }

            AppDomain.CurrentDomain.ExecuteAssembly(Exe, new[] { "u" });
            Assert.IsNull(Registry.LocalMachine.OpenSubKey(KeyPath));
            // With the key already gone, a second uninstall must throw exactly ArgumentException.
            Assert.ThrowsExactly<ArgumentException>(() => AppDomain.CurrentDomain.ExecuteAssembly(Exe, new[] { "u" }));
        }

        [TestMethod()]
        public void Program_NoParameters_Test()
        {
            StringWriter output = new StringWriter();
            // Captures the console so the exe's message can be checked.
            Console.SetOut(output);
            AppDomain.CurrentDomain.ExecuteAssembly(Exe, new string[0]);
            StringAssert.Contains(output.ToString(), "Command line parameters required.");
        }
    }
}
