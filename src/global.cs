/*
 * Holds process-wide static state shared across the application: HTTP clients for several back
 * ends, the signed-in user's identity and access settings, and the cloud storage settings and
 * client. google_cloud_storage.get_client reads storage_url and sets bucketName and storageClient.
 */
using DevExpress.XtraGrid;
using System.Collections.Generic;
using System.Net.Http;

namespace DalteVel
{
    partial class global
    {
        public static string version = "22.1";
        public static string title = "Spareparts and Purchasing System";

        public static HttpClient client;
        public static HttpClient maintenance_client;
        public static HttpClient sap_client;
        public static HttpClient dams_client;
        public static System.Drawing.Image system_icon = DalteVel.Properties.Resources.dalviria1;

        public static string ipaddress;
        public static string user_id;
        public static string name;
        public static string deptcode;

        public static string branch;

        public static string close_form;

        public static string bucketName;
        /// <summary>
        /// When null or empty, get_client uses the library's default endpoint; otherwise this value
        /// becomes the client's base URI.
        /// </summary>
        public static string storage_url;

        /// <summary>
        /// Stays null until get_client has run, so storage calls must come after it.
        /// </summary>
        public static Google.Cloud.Storage.V1.StorageClient storageClient;

        public static string access;
        public static List<string> access_list;
        public static string pr_overall;
        public static bool all_branch;
    }
}
