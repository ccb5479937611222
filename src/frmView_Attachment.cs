using System;
using System.IO;

namespace DalteVel
{
    public partial class frmView_Attachment : DevExpress.XtraEditors.XtraForm
    {
        public string gcp_name;

        public frmView_Attachment()
        {
            InitializeComponent();
        }

        private void frmView_Attachment_Load(object sender, EventArgs e)
        {
            // Any folders in gcp_name are dropped, so attachments with the same file name share
            // one temp path; File.Create overwrites the earlier copy.
            string path = Path.Combine(Path.GetTempPath(), Path.GetFileName(gcp_name));
            using (FileStream file = File.Create(path))
            {
                global.storageClient.DownloadObject(global.bucketName, "purchasing/PPD_Attachment/" + gcp_name, file);
            }
            lblname.Text = gcp_name;
            // The using block has already closed the file, so Length is final. Example: 1234567
            // shows as "1,234,567 bytes", with culture-dependent separators.
            lblsize.Text = new FileInfo(path).Length.ToString("#,0") + " bytes";
            lblpath.Text = path;
        }
    }
}
