/*
 * Drives the add-in's login and logout through the Word helpers. It then checks what RegKey, the
 * open Login forms, the clipboard and the task pane hold afterwards. Messages come back as a
 * message box's caption followed by its text.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using WordAddIn;
using Xunit;

namespace Raltavia.Tests
{
    public class LogInTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the instance after every test, so Login forms left open by a refused
        /// login do not carry into the next test's form count.
        /// </summary>
        public void Dispose() => Word.CloseForms();

        [Fact]
        public void RightPairStoresTheLoginAndShowsTheClauseLibrary()
        {
            // An empty result means the right pair raised no message.
            Assert.Empty(Word.LogIn("asha", "Clause#2026"));
            Assert.Equal(new[] { "7f3c2a10", "asha", "Clause#2026" }, new[] { RegKey.GetLoginID(), RegKey.GetUserName(), RegKey.GetPassword() });
            // btnLogin_Click closes the form once ValidateLogin returns 1.
            Assert.Empty(Application.OpenForms.OfType<Login>());
            Assert.Equal(Word.Host.Application.ActiveDocument.FullName, clsCommon.Path);
            Assert.Equal(clsCommon.Path, Clipboard.GetText());
            // ThisAddIn.target adds a pane only while myCustomTaskPane is null, so there is
            // exactly one.
            var pane = Assert.Single(Word.Host.AddIn.CustomTaskPanes);
            Assert.True(pane.Visible);
            // "lstClauses" is the Name that ClauseLibrary.InitializeComponent gives its list box.
            var titles = ((ListBox)Word.Find(pane.Control, "lstClauses")).Items.Cast<string>();
            // Titles appear in the order of the service's clause array, since LoadClauses adds
            // them in that order.
            Assert.Equal(new[] { "Confidentiality", "Governing Law", "Termination" }, titles);
        }

        [Fact]
        public void WrongPairOrEmptyFieldIsRefusedAndNothingStored()
        {
            // Each expected string is Login's caption, which ends in a space, directly followed by
            // the message text.
            Assert.Equal(new[] { "Raltavia Says : Invalid user name or password." }, Word.LogIn("asha", "Draft#77"));
            // An empty user name is refused by the IsNullOrEmpty check in btnLogin_Click, before
            // ValidateLogin is reached.
            Assert.Equal(new[] { "Raltavia Says : Please enter your user name and password." }, Word.LogIn("", "Clause#2026"));
            // Neither refusal closes its form, so both Login dialogs are still open here.
            Assert.Equal(2, Application.OpenForms.OfType<Login>().Count());
            // Joining the three reads checks in one assertion that all of them are empty.
            Assert.Equal("", RegKey.GetLoginID() + RegKey.GetUserName() + RegKey.GetPassword());
        }

        [Fact]
        public void LogOutForgetsTheLoginAndHidesThePane()
        {
            Word.LogIn("asha", "Clause#2026");
            Assert.Equal(new[] { "Raltavia Says : You have logged out successfully." }, Word.Messages(Word.Ribbon.Logout.PerformClick));
            // GetToken is the bearer that LoadClauses and btnSave_Click send, so logging out must
            // clear it as well.
            Assert.Equal("", RegKey.GetLoginID() + RegKey.GetUserName() + RegKey.GetPassword() + RegKey.GetToken());
            // The pane stays in the collection; only its Visible turns false.
            Assert.False(Word.Host.AddIn.CustomTaskPanes.Single().Visible);
        }

        [Fact]
        public void StoredValuesRoundTripEncryptedAndLogoutClearsThem()
        {
            RegKey.SetLoginID("id-1");
            // A name outside ASCII checks that the stored value survives encryption and decryption
            // unchanged.
            RegKey.SetUserName("jörg");
            RegKey.SetPassword("secret");
            RegKey.SetFirmid("F-100");
            RegKey.SetToken("token-1");
            Assert.Equal(new[] { "id-1", "jörg", "secret", "F-100", "token-1" }, new[] { RegKey.GetLoginID(), RegKey.GetUserName(), RegKey.GetPassword(), RegKey.GetFirmId(), RegKey.GetToken() });
            // The password is kept in the registry as Security.Encrypt's output, not as plain
            // text.
            Assert.Equal(Security.Encrypt("secret"), Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\brivarixP").GetValue("brivarixP"));
            // Logout returns "1", and afterwards every getter, FirmId included, reads empty.
            Assert.Equal("1", RegKey.Logout());
            Assert.Equal("", RegKey.GetLoginID() + RegKey.GetUserName() + RegKey.GetPassword() + RegKey.GetFirmId() + RegKey.GetToken());
            // Only the form of these values is checked: a MAC address that is not empty and a
            // local IP address that parses.
            Assert.NotEmpty(RegKey.GetMACAddress());
            Assert.True(IPAddress.TryParse(RegKey.GetLocalIPAddress(), out _));
        }
    }
}
