// Stand-in for the suite's web services and sites, which cannot be reached here: one HTTP server
// on this machine answers the SOAP services the program calls (the feedback question service,
// the space service, the backup service), the backup site, and plain file downloads.
using System;
using System.Configuration;

namespace StandIn
{
    public static class Program
    {
        /// <summary>
        /// WebServicesStandIn.exe [port] [data folder]; the settings Port, DataFolder,
        /// FeedbackSignKey, SpaceKeys and BackupSignKey give the rest.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"] ?? "8790");
            string data = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["DataFolder"] ?? "standin-data";
            using (Server server = new Server(port, data, ConfigurationManager.AppSettings["FeedbackSignKey"] ?? "", ConfigurationManager.AppSettings["SpaceKeys"] ?? ""))
            {
                server.BackupSignKey = ConfigurationManager.AppSettings["BackupSignKey"] ?? "";
                server.Start();
                Console.WriteLine("Serving http://127.0.0.1:{0}/ from {1}; Enter stops.", port, server.DataFolder);
                if (Console.IsInputRedirected)
                {
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                }
                Console.ReadLine();
            }
            return 0;
        }
    }
}
