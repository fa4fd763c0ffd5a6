using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RenlaLin.Tests
{
    /// <summary>
    /// Starts stubs/server.js once for the tests that talk to it and stops it after them.
    /// </summary>
    [CollectionDefinition("server")]
    public class StandInServer : ICollectionFixture<StandInServer>, IDisposable
    {
        private Process process = null;

        public StandInServer()
        {
            var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(directory.FullName, "stubs", "server.js")))
            {
                directory = directory.Parent;
            }

            var startInfo = new ProcessStartInfo("node", "server.js")
            {
                WorkingDirectory = Path.Combine(directory.FullName, "stubs"),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            process = Process.Start(startInfo);
            // The server prints its first line once it listens.
            if (process.StandardOutput.ReadLine() == null)
            {
                throw new Exception("The stand-in server did not start: " + process.StandardError.ReadToEnd());
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
