/*
 * Tests the static PluginManager's file opening with stub plugins registered in a fixed order. The
 * constructor rebuilds the shared registry before each test, and the "PluginManager" collection
 * stops these tests from running in parallel with other classes that use the same static state.
 * The tests check that OpenFile sets FilePath and Owner on the items it returns, keeps
 * registration order, honours an allowed-plugins list, and reports failures as error strings
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BaseReader.Managers;
using BaseReaderPluginInterfaces;
using Xunit;

namespace BaseReader.Tests
{
    [Collection("PluginManager")]
    public class PluginManagerTests
    {
        private class TestItem : IBaseReaderItem
        {
            public string FilePath { get; set; }
            public IBaseReaderPlugin Owner { get; set; }
            public object ViewItem { get { return null; } }
            public void Dispose() { }
        }

        private class TestPlugin : IBaseReaderPlugin
        {
            public string Extension;
            public bool Fails;
            public string Name { get; set; }

            public bool IsExtensionSupported(string _FilePath)
            {
                // EndsWith here is case-sensitive, so "doc.TXT" would not match these stubs.
                return _FilePath.EndsWith(Extension);
            }

            public IBaseReaderItem OpenFile(string _FilePath)
            {
                if (Fails)
                {
                    throw new IOException("unreadable");
                }

                // The item comes back with no path or owner, so assertions on those fields check
                // what PluginManager assigns.
                return new TestItem();
            }

            public void OnFileClosed(IBaseReaderItem _Item) { }
            public void OnFileSelected(IBaseReaderItem _Item) { }
        }

        private readonly TestPlugin m_TextA = new TestPlugin() { Name = "Text A", Extension = ".txt" };
        private readonly TestPlugin m_TextB = new TestPlugin() { Name = "Text B", Extension = ".txt" };
        private readonly TestPlugin m_Pdf = new TestPlugin() { Name = "Pdf", Extension = ".pdf" };

        public PluginManagerTests()
        {
            PluginManager.Plugins.Clear();
            // Pdf is registered between the two text plugins, so the order checks show that
            // results follow registration order.
            PluginManager.Add(m_TextA);
            PluginManager.Add(m_Pdf);
            PluginManager.Add(m_TextB);
        }

        [Fact]
        public void OpenFileGivesOneItemPerSupportingPlugin()
        {
            List<string> errors;
            List<IBaseReaderItem> items = PluginManager.OpenFile("doc.txt", out errors);

            Assert.Empty(errors);
            Assert.Equal(new IBaseReaderPlugin[] { m_TextA, m_TextB }, items.Select(i => i.Owner));
            Assert.All(items, i => Assert.Equal("doc.txt", i.FilePath));
        }

        [Fact]
        public void OpenFileOnlyUsesAllowedPlugins()
        {
            List<string> errors;
            // Only m_TextB is both allowed and able to read .txt: m_Pdf is allowed but rejects the
            // extension, and m_TextA supports it but is not in the list.
            List<IBaseReaderItem> items = PluginManager.OpenFile("doc.txt", out errors, new List<IBaseReaderPlugin>() { m_TextB, m_Pdf });

            Assert.Empty(errors);
            Assert.Same(m_TextB, Assert.Single(items).Owner);
        }

        [Fact]
        public void OpenFileReportsFileThatNoPluginSupports()
        {
            List<string> errors;
            List<IBaseReaderItem> items = PluginManager.OpenFile(Path.Combine("dir", "doc.odt"), out errors);

            Assert.Empty(items);
            // The message holds only the file name, with the "dir" part dropped, after a CRLF line
            // break.
            Assert.Equal("There is no available plugin to read the following file:\r\ndoc.odt", Assert.Single(errors));
        }

        [Fact]
        public void OpenFileReportsFailingPluginWhileOthersOpen()
        {
            // xUnit creates a new test class instance, with new plugin fields, for each test, so
            // this flag does not carry over to other tests.
            m_TextA.Fails = true;

            List<string> errors;
            List<IBaseReaderItem> items = PluginManager.OpenFile("doc.txt", out errors);

            Assert.Same(m_TextB, Assert.Single(items).Owner);
            string error = Assert.Single(errors);
            // The single error names the failing plugin, the file and the exception message, while
            // m_TextB still opens the file.
            Assert.Contains("Text A", error);
            Assert.Contains("doc.txt", error);
            Assert.Contains("unreadable", error);
        }

        [Fact]
        public void MatchPluginsReturnsOnlySupportingPlugins()
        {
            Assert.Equal(new IBaseReaderPlugin[] { m_TextA, m_TextB }, PluginManager.MatchPlugins("doc.txt"));
        }

        [Fact]
        public void AddRejectsNull()
        {
            Assert.Throws<ArgumentNullException>(() => PluginManager.Add(null));
        }
    }
}
