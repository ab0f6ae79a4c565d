// Stand-in for UnityEngine.WWW (Unity engine): the fetched bytes read as an AssetBundle.
namespace UnityEngine
{
    public partial class WWW
    {
        public AssetBundle assetBundle => isDone && m_Bytes != null ? AssetBundle.LoadFromMemory(m_Bytes) : null;
    }
}
