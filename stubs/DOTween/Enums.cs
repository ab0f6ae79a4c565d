// Replacement for DOTween (Demigiant): the settings enums its callers name.
namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic, InCirc, OutCirc, InOutCirc,
    }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Full3D }

    public enum ScrambleMode { None }

    public enum SpiralMode { Expand, ExpandThenContract }
}
