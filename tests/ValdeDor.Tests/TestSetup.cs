using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The app keeps static state (its databases, the platform services), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValdeDor.Tests
{
    static class TestSetup
    {
        /// <summary>
        /// The app's database lies in a personal folder of the test run's own.
        /// </summary>
        [ModuleInitializer]
        internal static void UseOwnPersonalFolder()
        {
            var home = Path.Combine(Path.GetTempPath(), "valdedor-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
        }
    }
}
