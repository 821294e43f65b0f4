/*
 * Starts /bin/sleep copied under the setup's name and checks that CheckByProcess sees it only
 * until it is killed.
 */
using System.Diagnostics;
using System.IO;
using CustomInstaller.Utilities;
using Xunit;

namespace CustomInstaller.Tests
{
    public class AppUtilityTests
    {
        [Fact]
        public void CheckByProcess_SeesAnotherSetupOnlyWhileItRuns()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string copy = Path.Combine(dir, "Power Browser Setup");
            // The copy's file name gives the sleeping process the name being searched for.
            File.Copy("/bin/sleep", copy);
            using (var other = Process.Start(copy, "30"))
            {
                try
                {
                    Assert.True(AppUtility.CheckByProcess("Power Browser Setup"));
                }
                finally
                {
                    other.Kill();
                    // Waiting lets the final assertion run only after the process has exited.
                    other.WaitForExit();
                }
            }
            Assert.False(AppUtility.CheckByProcess("Power Browser Setup"));
            Directory.Delete(dir, true);
        }
    }
}
