using System;
using System.Diagnostics;
using System.Linq;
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

        /// <summary>
        /// Closes the error messages the program shows, which would otherwise hold a test for
        /// good; the test then fails on what is missing.
        /// </summary>
        public static System.Windows.Forms.Timer MessageGuard()
        {
            var guard = new System.Windows.Forms.Timer { Interval = 15000 };
            guard.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
            guard.Start();
            return guard;
        }
    }
}
