using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// One UI thread at a time: the forms are shown on each test's own thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LicenseWizard.Tests
{
    static class Ui
    {
        // Runs the action on another thread, then pumps this thread's messages until done() holds.
        public static void FromOtherThread(Action action, Func<bool> done)
        {
            Task.Run(action).Wait();
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }
    }
}
