/*
 * Form that downloads the attachment named by path from the bucket's purchasing/PPD_Attachment
 * folder into the temp directory. It then shows the attachment's name, byte size and local file
 * location.
 */
using System;
using System.IO;

namespace DalteVel.View_Attached_File
{
    public partial class frmattached_file : DevExpress.XtraEditors.XtraForm
    {
        public string path;

        public frmattached_file()
        {
            InitializeComponent();
            IconOptions.Image = global.system_icon;
        }

        private async void frmattached_file_Load(object sender, EventArgs e)
        {
            // GetFileName drops any folders, so "x/a.pdf" becomes TEMP\a.pdf, and File.Create
            // overwrites an earlier download with that name.
            string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(path));
            using (FileStream stream = File.Create(file))
            {
                await global.storageClient.DownloadObjectAsync(global.bucketName, "purchasing/PPD_Attachment/" + path, stream);
            }
            lblfile.Text = path + Environment.NewLine + new FileInfo(file).Length.ToString("#,0") + " bytes" + Environment.NewLine + file;
        }
    }
}
