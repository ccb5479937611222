/*
 * Uploads a local file to a Google Cloud Storage bucket under a chosen object name, using the
 * storage client and bucket name held in global. The constructor stores the local path and object
 * name. Attach streams the file up, picking the content type from the file name, and hands
 * progress reports to OnUploadProgress, which only acts on failure.
 */
using Google.Cloud.Storage;
using Google.Cloud.Storage.V1;
using MimeMapping;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DalteVel
{
    class GCP_Attach
    {
        private String filename;
        private String gcp_name;

        public String FileName
        {
            get { return filename; }
            set { filename = value; }
        }
        public String GCP_Name
        {
            get { return gcp_name; }
            set { gcp_name = value; }
        }

        public GCP_Attach(String FileName, String GCP_Name)
        {
            this.filename = FileName;
            this.gcp_name = GCP_Name;
        }

        public async Task Attach()
        {
            // FileShare.Read lets other readers open the file during the upload, and the using
            // block closes it only after the awaited upload ends.
            using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The smallest allowed chunk size makes progress reports arrive after each small
                // chunk.
                var options = new UploadObjectOptions
                {
                    ChunkSize = UploadObjectOptions.MinimumChunkSize
                };

                // This shows how to get notifications about the progress of the upload
                var progressReporter = new Progress<Google.Apis.Upload.IUploadProgress>(OnUploadProgress);

                // Start uploading.
                await global.storageClient.UploadObjectAsync(global.bucketName, gcp_name, MimeUtility.GetMimeMapping(filename), fileStream, options, CancellationToken.None, progressReporter).ConfigureAwait(true);
            };

        }

        /// <summary>
        /// Progress&lt;T&gt; runs this on the synchronization context captured when it was built,
        /// so when Attach starts on the UI thread the message box appears there.
        /// </summary>
        void OnUploadProgress(Google.Apis.Upload.IUploadProgress progress)
        {
            switch (progress.Status)
            {
                default:
                    break;

                case Google.Apis.Upload.UploadStatus.Completed:
                    break;

                case Google.Apis.Upload.UploadStatus.Failed:
                    MessageBox.Show("Upload failed" + Environment.NewLine + progress.Exception);
                    break;
            }
        }
    }
}
