/*
 * A dialog that shows the path held in clsCommon.Path. On Save it posts that file's bytes to the
 * service's saveFile call, with the bearer token and the bare file name in a fileName header. The
 * service's JSON Message is then shown and the dialog closes. A WebException shows its message
 * instead and leaves the dialog open, so the user can try again.
 */
namespace Raltavia
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Configuration;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using WordAddIn;

    public partial class SaveFile : Form
    {
        public SaveFile()
        {
            this.InitializeComponent();
            this.lblPath.Text = clsCommon.Path;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string apiUrl = ConfigurationManager.AppSettings["ContratAdminApiUrl"].ToString();
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + RegKey.GetToken());
                    client.Headers.Add("fileName", System.IO.Path.GetFileName(clsCommon.Path));
                    // This is set before the upload so the request may use TLS 1.0, 1.1 or 1.2;
                    // ServicePointManager is static, so the setting holds for the whole process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    byte[] response = client.UploadData(new Uri(apiUrl + "saveFile"), "POST", File.ReadAllBytes(clsCommon.Path));
                    dynamic json = JObject.Parse(Encoding.UTF8.GetString(response));
                    MessageBox.Show((string)json.Message, "Raltavia Says : ");
                }
                this.Close();
            }
            catch (WebException exception)
            {
                MessageBox.Show(exception.Message, "Raltavia Says : ");
            }
        }
    }
}
