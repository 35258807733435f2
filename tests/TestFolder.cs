/*
 * Gives each test its own folder under the system temp path, named with a new GUID so runs cannot
 * collide. It writes text files at relative paths and picks free ports. Tests are not run in
 * parallel because the code under test keeps static state and reads environment variables.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The parts keep static state (command list, error texts, settings) and read environment variables.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrontEnd.Tests
{
    /// <summary>
    /// A fresh temporary folder, deleted afterwards.
    /// </summary>
    public class TestFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "frontend-" + Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name, string text)
        {
            string file = System.IO.Path.Combine(Path, name);
            // Names may contain subfolders, which are created first.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            System.IO.File.WriteAllText(file, text);
            return file;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port. The listener stops before returning, so
            // the port is free but not reserved.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Deletes recursively, with everything the test wrote.
            Directory.Delete(Path, true);
        }
    }
}
