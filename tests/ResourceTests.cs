/*
 * Reads the setup assembly's embedded resources: the compiled WPF resource set must hold the main
 * window's BAML, and exactly one resource ending in cleaner.bat must mention all three variables.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using CustomInstaller.Utilities;
using Xunit;

namespace CustomInstaller.Tests
{
    public class ResourceTests
    {
        /// <summary>
        /// AppUtility only serves to locate the setup assembly.
        /// </summary>
        private static readonly Assembly Setup = typeof(AppUtility).Assembly;

        [Fact]
        public void StartupUri_MainWindowIsCompiledIn()
        {
            using (var reader = new ResourceReader(Setup.GetManifestResourceStream("Power Browser Setup.g.resources")))
            {
                Assert.Contains("mainwindow.baml", reader.Cast<DictionaryEntry>().Select(r => (string)r.Key));
            }
        }

        [Fact]
        public void Cleaner_IsEmbeddedOnceAndReadsTheVariablesOnExitSets()
        {
            // Assert.Single fails on zero or several matches, so a duplicated cleaner script is
            // caught too.
            string name = Assert.Single(Setup.GetManifestResourceNames(), r => r.EndsWith("cleaner.bat"));
            string text = new StreamReader(Setup.GetManifestResourceStream(name)).ReadToEnd();
            Assert.Contains("%WAIT_PID%", text);
            Assert.Contains("%CLEAR_ALL%", text);
            Assert.Contains("%EXE_PATH%", text);
        }
    }
}
