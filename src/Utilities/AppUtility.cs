using System.Diagnostics;
using System.Linq;

namespace CustomInstaller.Utilities
{
    public static class AppUtility
    {
        /// <summary>
        /// True when a process of that name runs other than the current one.
        /// </summary>
        public static bool CheckByProcess(string processName)
        {
            int myPid = Process.GetCurrentProcess().Id;
            return Process.GetProcessesByName(processName).Any(p => p.Id != myPid);
        }
    }
}
