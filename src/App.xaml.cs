/*
 * Blocks a second setup instance at startup and, on exit, can launch an embedded cleanup batch
 * script in a hidden command window. Code elsewhere sets the two static flags before shutdown, and
 * only OnExit reads them. The generated script gets this process's id, the clear-all choice and
 * the executable path as batch variables, then deletes itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using CustomInstaller.Utilities;

namespace CustomInstaller
{
    public partial class App : Application
    {
        /// <summary>
        /// When false, OnExit skips script generation entirely.
        /// </summary>
        public static bool RunCleanerOnExit = false;
        /// <summary>
        /// Passed to the script as CLEAR_ALL, "1" when true and "0" otherwise.
        /// </summary>
        public static bool ShouldClearAllUserData = false;

        protected override void OnStartup(StartupEventArgs e)
        {
            if (AppUtility.CheckByProcess("Power Browser Setup"))
            {
                MessageBox.Show("Power Browser Setup is already running. Please close it before starting a new installation.", "Installation Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returning after Shutdown keeps base.OnStartup from running for the rejected
                // instance.
                Current.Shutdown();
                return;
            }
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (RunCleanerOnExit)
            {
                try
                {
                    string scriptPath = Path.Combine(Path.GetTempPath(), "cleaner_runner.bat");
                    int myPid = Process.GetCurrentProcess().Id;
                    string myExePath = Assembly.GetExecutingAssembly().Location;

                    var resources = Assembly.GetExecutingAssembly().GetManifestResourceNames();
                    // The first resource whose name ends with "cleaner.bat" is used, whatever
                    // namespace prefix it carries.
                    var cleanerResource = resources.FirstOrDefault(r => r.EndsWith("cleaner.bat"));

                    if (string.IsNullOrEmpty(cleanerResource)) throw new FileNotFoundException("No embedded cleaner.bat resource.");

                    string cleanerContent = "";
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(cleanerResource))
                    {
                        if (stream != null)
                        {
                            using (var reader = new StreamReader(stream))
                            {
                                cleanerContent = reader.ReadToEnd();
                            }
                        }
                    }

                    // An empty or null resource stream leaves the content empty, so no script is
                    // written and nothing starts.
                    if (!string.IsNullOrEmpty(cleanerContent))
                    {
                        string clearAllFlag = ShouldClearAllUserData ? "1" : "0";
                        // The preamble defines WAIT_PID, CLEAR_ALL and EXE_PATH ahead of the
                        // embedded text, and the final line makes the batch file delete itself
                        // after it runs.
                        string scriptContent = $"@echo off\nsetlocal\nset \"WAIT_PID={myPid}\"\nset \"CLEAR_ALL={clearAllFlag}\"\nset \"EXE_PATH={myExePath}\"\n\n{cleanerContent}\n\n(goto) 2>nul & del \"%~f0\"\n";
                        File.WriteAllText(scriptPath, scriptContent);

                        var startInfo = new ProcessStartInfo
                        {
                            FileName = "cmd.exe",
                            Arguments = $"/c \"{scriptPath}\"",
                            UseShellExecute = true,
                            CreateNoWindow = true,
                            WindowStyle = ProcessWindowStyle.Hidden
                        };
                        // The process is not awaited, so the script can keep running after this
                        // one ends; the empty catch swallows any failure so exit continues.
                        Process.Start(startInfo);
                    }
                }
                catch { }
            }
            // Runs whether or not the cleaner was launched.
            base.OnExit(e);
        }
    }
}
