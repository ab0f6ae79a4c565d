// Stand-in for VoxelBusters Native Plugins' WebViewMessage: a URL-scheme message from the page.
namespace VoxelBusters.NativePlugins
{
    public partial class WebViewMessage
    {
        public string Host { get; set; }
    }
}
