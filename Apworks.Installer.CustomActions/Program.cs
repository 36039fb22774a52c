/*
 * Registers or removes this executable's folder under the .NET Framework v4.0.30319
 * AssemblyFoldersEx registry key in HKLM, chosen by the first command-line argument; any argument
 * other than "i" or "u" changes nothing.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace Apworks.Installer.CustomActions
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Please wait while setup configures your system.");
            if (args != null && args.Length > 0)
            {
                string action = args[0];
                switch (action)
                {
                    case "i":
                        var assemblyFoldersKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\.NETFramework\v4.0.30319\AssemblyFoldersEx\Apworks");
                        // The empty value name sets the key's default value, here the directory
                        // containing this running assembly.
                        assemblyFoldersKey.SetValue("", Path.GetDirectoryName(typeof(Program).Assembly.Location));
                        assemblyFoldersKey.Flush();
                        assemblyFoldersKey.Close();
                        break;
                    case "u":
                        // Uses the same key path written by "i".
                        Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Microsoft\.NETFramework\v4.0.30319\AssemblyFoldersEx\Apworks");
                        break;
                }
            }
            else
            {
                Console.WriteLine("Program terminated abnormally: Command line parameters required.");
            }
        }
    }
}
