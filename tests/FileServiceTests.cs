/*
 * Checks what clsRegistry reports after a stored login, for both a known and an unknown user, and
 * which URL paths clsCommon.GetUrlPath lists for a user id.
 */
using System;
using System.Data;
using System.Linq;
using Raltavia.Common;
using Xunit;

namespace Raltavia.Tests
{
    public class FileServiceTests
    {
        /// <summary>
        /// Each test's instance reads Word.Service first; GC.KeepAlive only gives that read a use.
        /// </summary>
        public FileServiceTests() => GC.KeepAlive(Word.Service);

        /// <summary>
        /// Base64 of AES.EncryptAes's output, the form in which the user name and password are
        /// handed to SavetoRegistry.
        /// </summary>
        private static string Encrypted(string text) => Convert.ToBase64String(AES.EncryptAes(text));

        [Fact]
        public void StoredLoginGivesTheDriveAndTheUsersIdOrNothingForAnUnknownUser()
        {
            clsRegistry.SavetoRegistry(Encrypted("asha"), Encrypted("Clause#2026"), "7f3c2a10", @"R:\");
            Assert.Equal(@"R:\", clsRegistry.GetDriveName());
            Assert.Equal("7f3c2a10", clsRegistry.GetKey());
            // An unknown user is saved with an empty id right after a known one, so GetKey must
            // give "" rather than the earlier id.
            clsRegistry.SavetoRegistry(Encrypted("nobody"), Encrypted("Clause#2026"), "", "S:");
            Assert.Equal("", clsRegistry.GetKey());
        }

        [Fact]
        public void UrlPathsKeepTheirBackslashes()
        {
            // Both static fields are set before GetUrlPath is called, and the encoded one is
            // Base64Encode of the raw id.
            clsCommon.UserId = "7f3c2a10";
            clsCommon.EncodedUserId = clsCommon.Base64Encode(clsCommon.UserId);
            var paths = clsCommon.GetUrlPath().Rows.Cast<DataRow>().Select(r => (string)r["UrlPath"]);
            // Order counts, because sequences are compared element by element, and the UNC path
            // must keep its doubled leading backslash.
            Assert.Equal(new[] { @"R:\Contracts", @"\\files\raltavia\asha" }, paths);
        }
    }
}
