/*
 * Holds what all tests share, and the ribbon check. The static fields start the service on the
 * port from the ContratAdminApiUrl setting, with data.json and a fresh temp folder. They also
 * start the host with the add-in over Contract.txt in that folder, once per test run. Parallel
 * runs are disabled because every test uses this one host, its open forms and the same stored
 * login. The helpers act as a user: Messages closes and records message boxes while a click runs,
 * LogIn fills the Login form, and CloseForms clears forms between tests.
 */
extern alias api;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WordHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Raltavia.Tests
{
    /// <summary>
    /// The service stand-in, and Word with the add-in loaded as the host program starts it, once for
    /// all tests; what a user does in them.
    /// </summary>
    internal static class Word
    {
        /// <summary>
        /// The GUID suffix gives each run its own folder, so files from earlier runs cannot affect
        /// the assertions.
        /// </summary>
        internal static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "raltavia-tests-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Static initializers run in textual order, so Folder exists before Service and Host
        /// receive it.
        /// </summary>
        internal static readonly api::RaltaviaApi.Server Service = new api::RaltaviaApi.Server(new Uri(ConfigurationManager.AppSettings["ContratAdminApiUrl"]).Port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"), Folder);
        internal static readonly Host Host = new Host(Path.Combine(Folder, "Contract.txt"));

        internal static Raltavia Ribbon => (Raltavia)Host.Ribbons.Single();

        /// <summary>
        /// Searches nested controls too; Single throws if the name is missing or appears twice.
        /// </summary>
        internal static Control Find(Control parent, string name) => parent.Controls.Find(name, true).Single();

        /// <summary>Runs the action, closing each message box it shows; returns their captions and texts.</summary>
        internal static List<string> Messages(Action action)
        {
            var texts = new List<string>();
            // A WinForms timer ticks through the message loop, which keeps running while a modal
            // box is shown, so it can close boxes that would otherwise block the action forever.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The copy made by ToList lets boxes close without changing the collection being
                // enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Caption and text are joined, e.g. "Raltavia Says : " followed by "The
                    // document is saved in Raltavia.".
                    texts.Add(box.Text + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing stops the timer, so boxes shown after the action stay open.
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>LogIn on the ribbon, then the Login form filled in and its LogIn button clicked.</summary>
        internal static List<string> LogIn(string user, string password)
        {
            Ribbon.button2.PerformClick();
            // Last picks the newest Login form when earlier ones are still open.
            Login form = Application.OpenForms.OfType<Login>().Last();
            Find(form, "txtUserName").Text = user;
            Find(form, "txtPassword").Text = password;
            return Messages(((Button)Find(form, "btnLogin")).PerformClick);
        }

        internal static void CloseForms()
        {
            Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
        }
    }

    public class StartTests
    {
        [Fact]
        public void WordShowsTheRaltaviaTabWithItsThreeButtons()
        {
            var ribbon = Assert.Single(Word.Host.Ribbons);
            var tab = Assert.Single(ribbon.Tabs);
            var group = Assert.Single(tab.Groups);
            Assert.Equal(new[] { "Raltavia", "Raltavia" }, new[] { tab.Label, group.Label });
            // The trailing space in the save label is part of the expected text.
            Assert.Equal(new[] { "LogIn", "Save in Raltavia ", "LogOut" }, group.Items.ConvertAll(b => b.Label));
            Assert.All(group.Items, b => Assert.NotNull(b.Image));
            Assert.Same(ribbon, Globals.Ribbons.Ribbon1);
            Assert.Same(Word.Host.AddIn, Globals.ThisAddIn);
        }
    }
}
