// Test fixture: runs the stand-in CRM 3.0 server (stubs/CrmServer) as a child process on a free port.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GaldeNix.Tools.CrmProxy;
using Xunit;

namespace GaldeNix.ImportManager.Tests
{
    [CollectionDefinition("CrmServer")]
    public class CrmServerCollection : ICollectionFixture<CrmServerFixture>
    {
    }

    /// <summary>
    /// Starts the built stand-in with mono, waits until it listens, points Crm.Url and
    /// Reflector.Url at it, and kills that process on Dispose. Records it creates live as long
    /// as the process, so tests share them.
    /// </summary>
    public class CrmServerFixture : IDisposable
    {
        private Process _Server;

        public CrmServerFixture()
        {
            // tests/bin/<Configuration>/net48 -> stubs/CrmServer/bin/<Configuration>/net48
            string dir = Path.GetDirectoryName(typeof(CrmServerFixture).Assembly.Location);
            string exe = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "stubs", "CrmServer", "bin",
                Path.GetFileName(Path.GetDirectoryName(dir)), Path.GetFileName(dir), "CrmServer.exe"));

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            ManualResetEvent listening = new ManualResetEvent(false);
            _Server = new Process();
            _Server.StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + Port)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            _Server.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("Listening")) listening.Set(); };
            _Server.ErrorDataReceived += (s, e) => { };
            _Server.Start();
            _Server.BeginOutputReadLine();
            _Server.BeginErrorReadLine();
            if (!listening.WaitOne(30000))
            {
                Dispose();
                throw new InvalidOperationException("The stand-in CRM server did not start: " + exe);
            }
            Connect();
        }

        /// <summary>
        /// Points Crm.Url and Reflector.Url at the server again, for tests that run after others
        /// changed them.
        /// </summary>
        public void Connect()
        {
            Crm.Url = Url + "mscrmservices/2006/crmservice.asmx";
            Reflector.Url = Url + "mscrmservices/2006/metadataservice.asmx";
        }

        public int Port { get; private set; }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        public void Dispose()
        {
            if (!_Server.HasExited)
                _Server.Kill();
            _Server.Dispose();
        }
    }
}
