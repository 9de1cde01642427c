/*
 * Exposes the native SystemIdleTimerReset call from coredll.dll, which resets the device's idle
 * timer.
 */
namespace Cynovan.Utils
{
    using System.Runtime.InteropServices;

    public static class CoreDll
    {
        [DllImport("coredll.dll", EntryPoint = "SystemIdleTimerReset")]
        public static extern void SystemIdleTimerReset();
    }
}
