/*
 * Contract a reader plugin implements: say whether it handles a path, open that path into an item,
 * and receive close and select notifications for its items.
 */
namespace BaseReaderPluginInterfaces
{
    public interface IBaseReaderPlugin
    {
        string Name { get; }

        bool IsExtensionSupported(string _FilePath);

        IBaseReaderItem OpenFile(string _FilePath);

        void OnFileClosed(IBaseReaderItem _Item);

        void OnFileSelected(IBaseReaderItem _Item);
    }
}
