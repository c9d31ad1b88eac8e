using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// What the tests that drive the program's windows share.
    /// </summary>
    static class UiTest
    {
        /// <summary>A private field of a window, as its own handlers see it.</summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>Pumps the UI messages (the engines Invoke onto this thread) until done.</summary>
        public static void PumpUntil(Func<bool> done, string what = "the window did not finish in time")
        {
            for (var watch = Stopwatch.StartNew(); !done(); Thread.Sleep(5))
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), what);
                Application.DoEvents();
            }
        }
    }
}
