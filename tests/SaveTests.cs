/*
 * Drives the add-in's save path through the ribbon, checking both the message boxes the user sees
 * and the files that end up on disk. The first test logs in, fills the active document, opens
 * SaveFile and clicks save twice: once with a spoiled token and once with the real one. The second
 * test checks that save, with only a stored name and outdated password and again after logout,
 * opens Login each time and never SaveFile. Dispose closes every open form after each test, so no
 * form carries into the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WordAddIn;
using Xunit;

namespace Raltavia.Tests
{
    public class SaveTests : IDisposable
    {
        public void Dispose() => Word.CloseForms();

        [Fact]
        public void WithAStoredLoginSaveSendsTheDocumentToTheService()
        {
            Word.LogIn("asha", "Clause#2026");
            Word.Host.Application.ActiveDocument.Text = "Lease of 12 Elm Street.";
            Word.Ribbon.button7.PerformClick();
            var form = Assert.Single(Application.OpenForms.OfType<SaveFile>());
            var save = (Button)Word.Find(form, "btnSave");
            string token = RegKey.GetToken();
            // An invalid token makes the service reject the first save, so its single message box
            // must contain the HTTP 401 status.
            RegKey.SetToken("expired");
            Assert.Contains("(401)", Assert.Single(Word.Messages(save.PerformClick)));
            RegKey.SetToken(token);
            Assert.Equal(new[] { "Raltavia Says : The document is saved in Raltavia." }, Word.Messages(save.PerformClick));
            Assert.Equal("Lease of 12 Elm Street.", File.ReadAllText(clsCommon.Path));
            // The local file and the service's stored copy must match byte for byte.
            Assert.Equal(File.ReadAllBytes(clsCommon.Path), File.ReadAllBytes(Path.Combine(Word.Folder, "7f3c2a10", "Contract.txt")));
        }

        [Fact]
        public void WithoutALoginTheServiceAcceptsSaveOpensLogin()
        {
            RegKey.SetUserName("asha");
            RegKey.SetPassword("outdated");
            Word.Ribbon.button7.PerformClick();
            RegKey.Logout();
            Word.Ribbon.button7.PerformClick();
            Assert.Equal(2, Application.OpenForms.OfType<Login>().Count());
            Assert.Empty(Application.OpenForms.OfType<SaveFile>());
        }
    }
}
