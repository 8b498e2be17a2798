// STAND-IN for the maker's web services, which cannot be reached from here: the catalog and file
// transfer SOAP services and the upload endpoint that the install-report uploader (IXVEVO.CSI.InstallReportUploader) calls,
// the usage-study upload of the scheduler (Com.HP.EVRARIA.HPLJUTSCH) and the firmware files of the firmware updater
// (IXVEVO.WebServices.FWUpdater). It serves them on loopback from the data folder (catalog.xml, firmware/) and stores
// what is uploaded in the data folder's uploads/ and usage/.
//   mono WebServices.exe <port> [data folder]
using System;
using System.IO;
using System.Threading;

namespace WebServices
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: WebServices.exe <port> [data folder]");
                return 1;
            }
            string dataFolder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            WebServicesStandIn services = new WebServicesStandIn(int.Parse(args[0]), dataFolder);
            services.Start();
            Console.WriteLine("Web services stand-in on {0}, data in {1}", services.BaseUrl, dataFolder);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
