/*
 * Builds a Google Cloud Storage client from a service account key file in the working directory
 * and stores it in the shared global state.
 */
using DevExpress.XtraGrid;
using System.Threading.Tasks;

namespace DalteVel
{
    class google_cloud_storage
    {

        public static async Task<Google.Cloud.Storage.V1.StorageClient> get_client()
        {
            Google.Apis.Auth.OAuth2.GoogleCredential credential;
            // FileMode.Open throws if the key file is missing; the stream closes once the
            // credential is read.
            using (var jsonStream = new System.IO.FileStream("service-account-key.json", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                credential = Google.Apis.Auth.OAuth2.GoogleCredential.FromStream(jsonStream);
            }
            global.bucketName = "dalviria-bucket";
            // An empty or null URL keeps the default endpoint; any other value overrides it.
            if (string.IsNullOrEmpty(global.storage_url))
                global.storageClient = Google.Cloud.Storage.V1.StorageClient.Create(credential);
            else
                global.storageClient = new Google.Cloud.Storage.V1.StorageClientBuilder { Credential = credential, BaseUri = global.storage_url }.Build();

            return global.storageClient;
        }


    }
}
