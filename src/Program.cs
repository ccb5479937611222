/*
 * Starts the WinForms application. Settings from App.config are copied into the shared global
 * fields, the HTTP clients for the API and SAP base addresses are created, and
 * google_cloud_storage.get_client is awaited. Only then does frmMain run as the main window.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Windows.Forms;

namespace DalteVel
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Setup runs before any form is built, so forms constructed later can read the values
            // it puts in global.
            Setup(ConfigurationManager.AppSettings);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }

        // Fills global, the signed-in user among it, from App.config and builds the clients.
        public static void Setup(NameValueCollection settings)
        {
            global.user_id = settings["user_id"];
            global.name = settings["name"];
            global.branch = settings["branch"];
            global.deptcode = settings["deptcode"];
            global.access = settings["access"];
            global.access_list = settings["access_list"].Split(',').Select(a => a.Trim()).ToList();
            global.ipaddress = Dns.GetHostAddresses(Dns.GetHostName()).Where(a => a.AddressFamily == AddressFamily.InterNetwork).Select(a => a.ToString()).DefaultIfEmpty("127.0.0.1").First();
            global.client = new HttpClient { BaseAddress = new Uri(settings["api_url"]) };
            global.sap_client = new HttpClient { BaseAddress = new Uri(settings["sap_url"]) };
            global.storage_url = settings["storage_url"];
            // Wait blocks the UI thread until the client task finishes.
            google_cloud_storage.get_client().Wait();
        }
    }
}
