/*
 * Runs the real TextReaderPlugin through PluginManager on a temporary file with an upper-case
 * ".TXT" extension. It checks case-insensitive matching, equality of two items opened separately,
 * and the error for an unsupported extension.
 */
using System.Collections.Generic;
using System.IO;
using BaseReader.Managers;
using BaseReaderPluginInterfaces;
using TextReader;
using Xunit;

namespace BaseReader.Tests
{
    [Collection("PluginManager")]
    public class TextReaderPluginTests
    {
        [Fact]
        public void OpensTextFilesOnceAndLeavesOtherExtensions()
        {
            // With the shared registry cleared, the text plugin is the only one that can answer.
            PluginManager.Plugins.Clear();
            PluginManager.Add(new TextReaderPlugin());
            string filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".TXT");
            File.WriteAllText(filePath, "Hello");

            List<string> errors;
            IBaseReaderItem first = Assert.Single(PluginManager.OpenFile(filePath, out errors));
            IBaseReaderItem second = Assert.Single(PluginManager.OpenFile(filePath, out errors));
            // The file is deleted before the items are compared; Equals uses only the owner and
            // the path strings, so the file does not need to exist.
            File.Delete(filePath);

            Assert.Equal(first, second);
            // Only the extension changes to ".pdf", so the text plugin rejects the path and no
            // other plugin is registered.
            Assert.Empty(PluginManager.OpenFile(Path.ChangeExtension(filePath, ".pdf"), out errors));
            Assert.Contains("There is no available plugin", Assert.Single(errors));
        }
    }
}
