using System;
using System.IO;
using WordHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Raltavia.Tests
{
    /// <summary>Word with the add-in loaded, once for all tests, as the host program starts it.</summary>
    internal static class Word
    {
        internal static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "raltavia-tests-" + Guid.NewGuid().ToString("N"))).FullName;
        internal static readonly Host Host = new Host(Path.Combine(Folder, "Contract.txt"));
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
            Assert.Equal(new[] { "LogIn", "Save in Raltavia ", "LogOut" }, group.Items.ConvertAll(b => b.Label));
            Assert.All(group.Items, b => Assert.NotNull(b.Image));
            Assert.Same(ribbon, Globals.Ribbons.Ribbon1);
            Assert.Same(Word.Host.AddIn, Globals.ThisAddIn);
        }
    }
}
