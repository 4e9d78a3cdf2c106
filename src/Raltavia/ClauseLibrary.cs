/*
 * Fetches the clause library from the service with a bearer token, lists each clause's title, and
 * shows a clause's text when its title is picked. LoadClauses replaces both the list and the
 * JArray on each call. The selection handler reads the JArray by list position, so the list and
 * the array must keep the same order.
 */
namespace Raltavia
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Configuration;
    using System.Net;
    using System.Windows.Forms;
    using WordAddIn;

    /// <summary>
    /// The task pane's content: the clause library's titles, and the text of the selected clause.
    /// </summary>
    public class ClauseLibrary : UserControl
    {
        private ListBox lstClauses;
        private TextBox txtClause;
        private JArray clauses = new JArray();

        public ClauseLibrary()
        {
            this.InitializeComponent();
        }

        internal void LoadClauses()
        {
            string apiUrl = ConfigurationManager.AppSettings["ContratAdminApiUrl"].ToString();
            using (WebClient client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + RegKey.GetToken());
                client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                string response = client.UploadString(new Uri(apiUrl + "clauseLibrary"), "POST", "");
                // The reply's data array is kept whole, so the selection handler can later read
                // each clause's text by its list position.
                clauses = (JArray)JObject.Parse(response)["data"];
            }
            lstClauses.Items.Clear();
            foreach (JToken clause in clauses)
            {
                lstClauses.Items.Add((string)clause["title"]);
            }
            txtClause.Text = "";
        }

        private void lstClauses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards against SelectedIndex being -1, as when nothing is selected after LoadClauses
            // clears the items.
            if (lstClauses.SelectedIndex >= 0)
            {
                txtClause.Text = (string)clauses[lstClauses.SelectedIndex]["text"];
            }
        }

        private void InitializeComponent()
        {
            this.lstClauses = new ListBox();
            this.txtClause = new TextBox();
            this.SuspendLayout();
            this.lstClauses.Dock = DockStyle.Top;
            this.lstClauses.Height = 180;
            this.lstClauses.Name = "lstClauses";
            this.lstClauses.SelectedIndexChanged += new EventHandler(this.lstClauses_SelectedIndexChanged);
            this.txtClause.Dock = DockStyle.Fill;
            this.txtClause.Multiline = true;
            this.txtClause.Name = "txtClause";
            this.txtClause.ReadOnly = true;
            this.txtClause.ScrollBars = ScrollBars.Vertical;
            this.Controls.Add(this.txtClause);
            this.Controls.Add(this.lstClauses);
            this.Name = "ClauseLibrary";
            this.ResumeLayout(false);
        }
    }
}
