/*
 * Adds a Raltavia tab to the Word ribbon with LogIn, Save in Raltavia and LogOut buttons. LogIn
 * and Save both save the active document first, then put the returned path on the clipboard and in
 * clsCommon.Path. They then check the credentials stored through RegKey against the web API via
 * ValidateLogin. A result of 1 opens the add-in target or the SaveFile form; otherwise the Login
 * form is shown. ValidateLogin posts the credentials as JSON and, when the reply carries a
 * Message, writes user name, id, password and token back through RegKey.
 */
namespace Raltavia
{
    using Microsoft.CSharp.RuntimeBinder;
    using Microsoft.Office.Tools.Ribbon;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.Drawing;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using WordAddIn;

    [DebuggerNonUserCode, GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
    internal sealed class ThisRibbonCollection : RibbonCollectionBase
    {
        /// <summary>
        /// Gets the Raltavia ribbon instance held by this collection through GetRibbon.
        /// </summary>
        internal Raltavia Ribbon1
        {
            get
            {
                return base.GetRibbon<Raltavia>();
            }
        }

        internal ThisRibbonCollection(RibbonFactory factory) : base(factory)
        {
        }
    }

    public class Raltavia : RibbonBase
    {
        internal RibbonButton button2;
        internal RibbonButton button7;
        private IContainer components = null;
        internal RibbonGroup group1;
        internal RibbonButton Logout;
        private ImageList imageList1;
        internal RibbonTab tab1;
        /// <summary>
        /// Holds the user id from the last entry of the login reply's data array; it persists
        /// between calls and is stored as the login id.
        /// </summary>
        private string struserguid = "";

        public Raltavia() : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }

        private void button1_Click(object sender, RibbonControlEventArgs e)
        {
        }

        /// <summary>
        /// LogOut button handler, wired in InitializeComponent.
        /// </summary>
        private void button1_Click_1(object sender, RibbonControlEventArgs e)
        {
            RegKey.Logout();
            Globals.ThisAddIn.TaskPaneDisable();
            MessageBox.Show("You have logged out successfully.", "Raltavia Says : ");
        }

        /// <summary>
        /// LogIn button handler; it runs the same steps as LogOut before re-checking the stored
        /// credentials, so a failed check leaves only the Login form open.
        /// </summary>
        private void button2_Click(object sender, RibbonControlEventArgs e)
        {
            RegKey.Logout();
            Globals.ThisAddIn.TaskPaneDisable();
            try
            {
                Globals.ThisAddIn.TaskPaneDisable();
                // The path returned by SaveDoc is shared with later forms through clsCommon.Path.
                string text = Globals.ThisAddIn.SaveDoc();
                Clipboard.SetText(text);
                clsCommon.Path = text;
                string username = RegKey.GetUserName();
                string pass = RegKey.GetPassword();
                // When either stored value is null or empty, no request is sent and the Login form
                // opens directly.
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(pass))
                {
                    if (this.ValidateLogin(username, pass) == 1)
                    {
                        Globals.ThisAddIn.target();
                    }
                    else
                    {
                        Globals.ThisAddIn.TaskPaneDisable();
                        Form form = new Login();
                        form.Show();
                    }
                }
                else
                {
                    Globals.ThisAddIn.TaskPaneDisable();
                    Form form2 = new Login();
                    form2.Show();
                }
            }
            catch (Exception exception)
            {
                // After the stack trace is shown, the exception still propagates to the ribbon.
                MessageBox.Show(exception.StackTrace.ToString(), "Raltavia Says : ");
                throw exception;
            }
        }

        private void button7_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Sets TLS 1.0, 1.1 and 1.2 process-wide before saving; ValidateLogin sets the
                // same protocols again before its request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                string path = Globals.ThisAddIn.SaveDoc();
                Clipboard.SetText(path);
                clsCommon.Path = path;
                string username = RegKey.GetUserName();
                string pass = RegKey.GetPassword();
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(pass))
                {
                    if (this.ValidateLogin(username, pass) == 1)
                    {
                        // SaveFile opens only when ValidateLogin returns 1.
                        new SaveFile().Show();
                    }
                    else
                    {
                        new Login().Show();
                    }
                }
                else
                {
                    new Login().Show();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.StackTrace.ToString(), "Raltavia Says : ");
                throw exception;
            }
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Raltavia));
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.button2 = this.Factory.CreateRibbonButton();
            this.button7 = this.Factory.CreateRibbonButton();
            this.Logout = this.Factory.CreateRibbonButton();
            this.imageList1 = new ImageList(this.components);
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            base.SuspendLayout();
            this.tab1.ControlId.ControlIdType = RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "Raltavia";
            this.tab1.Name = "tab1";
            this.group1.Items.Add(this.button2);
            this.group1.Items.Add(this.button7);
            this.group1.Items.Add(this.Logout);
            this.group1.Label = "Raltavia";
            this.group1.Name = "group1";
            this.button2.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.button2.Image = (Image) resources.GetObject("button2.Image");
            this.button2.Label = "LogIn";
            this.button2.Name = "button2";
            this.button2.ScreenTip = "Click here to view Clause Library  of raltavia";
            this.button2.ShowImage = true;
            this.button2.Click += new RibbonControlEventHandler(this.button2_Click);
            this.button7.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.button7.Image = (Image) resources.GetObject("button7.Image");
            this.button7.KeyTip = "MKU";
            this.button7.Label = "Save in Raltavia ";
            this.button7.Name = "button7";
            this.button7.ScreenTip = "Click here to save this file in your raltavia.";
            this.button7.ShowImage = true;
            this.button7.Click += new RibbonControlEventHandler(this.button7_Click);
            this.Logout.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.Logout.Image = (Image) resources.GetObject("Logout.Image");
            this.Logout.KeyTip = "MKU";
            this.Logout.Label = "LogOut";
            this.Logout.Name = "Logout";
            this.Logout.ScreenTip = "Logout";
            this.Logout.ShowImage = true;
            this.Logout.Click += new RibbonControlEventHandler(this.button1_Click_1);
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            base.Name = "Raltavia";
            base.RibbonType = "Microsoft.Word.Document";
            base.Tabs.Add(this.tab1);
            base.Load += new RibbonUIEventHandler(this.Ribbon1_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Assigns tab1 a newly created tab; the tab added to Tabs in InitializeComponent keeps its
        /// own label.
        /// </summary>
        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            this.tab1 = base.Factory.CreateRibbonTab();
            this.tab1.Label = "Raltavia";
            this.tab1.Name = "Raltavia";
        }

        /// <summary>
        /// Returns 1 when the reply has a non-null data array with at least one entry, otherwise 0.
        /// Network and JSON parse errors propagate to the caller's catch block.
        /// </summary>
        internal int ValidateLogin(string userName, string password)
        {
            int result = 0;
            string token = "";
            string apiUrl = ConfigurationManager.AppSettings["ContratAdminApiUrl"].ToString();
            using (WebClient client = new WebClient())
            {
                // Serializes to {"userName":...,"password":...}.
                var requestObj = new { userName = userName, password = password };
                client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                string request = JsonConvert.SerializeObject(requestObj);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                string response = client.UploadString(new Uri(apiUrl + "loginUser"), "POST", request);
                JObject reply = JObject.Parse(response);
                // A reply without a "data" key yields null here, so result stays 0.
                dynamic data = reply["data"];
                if (data != null)
                {
                    string message = "";
                    int i = 0;
                    // Each pass overwrites userid and token, so with two entries the second
                    // entry's values are kept; an empty array leaves result at 0.
                    while (i < data.Count)
                    {
                        dynamic json = JObject.Parse(response);
                        message = json.Message;
                        this.struserguid = json.data[i].userid;
                        token = json.data[i].token;
                        result = 1;
                        i++;
                    }
                    // Credentials are saved only when the reply's Message is non-empty, so a
                    // result of 1 can be returned without anything being written to RegKey.
                    if (!string.IsNullOrEmpty(message))
                    {
                        RegKey.SetUserName(userName);
                        RegKey.SetLoginID(this.struserguid);
                        RegKey.SetPassword(password);
                        RegKey.SetToken(token);
                    }
                }
            }
            return result;
        }
    }
}
