// Replacement for DOTween (Demigiant)'s module utilities: the modules need no setup here.
namespace DG.Tweening
{
    public static partial class DOTweenModuleUtils
    {
        public static void Init()
        {
        }
    }
}
