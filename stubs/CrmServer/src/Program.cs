// Stand-in for a CRM 3.0 server: serves /mscrmservices/2006/crmservice.asmx and metadataservice.asmx
// on 127.0.0.1:<port> over HTTP, with records kept in memory.
using System;
using System.IO;
using System.Net;

namespace GaldeNix.Stubs.CrmServer
{
    internal static class Program
    {
        /// <summary>
        /// Usage: CrmServer.exe PORT [metadata file] [records file]; the files default to
        /// Metadata.xml and Records.xml beside the program.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: CrmServer.exe PORT [Metadata.xml] [Records.xml]");
                return 1;
            }
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            CrmStore store = new CrmStore(
                args.Length > 1 ? args[1] : Path.Combine(dir, "Metadata.xml"),
                args.Length > 2 ? args[2] : Path.Combine(dir, "Records.xml"));
            SoapHost host = new SoapHost(store);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:{0}/", args[0]);
            while (true)
                host.Serve(listener.GetContext());
        }
    }
}
