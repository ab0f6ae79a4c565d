// Replacement for DOTween (Demigiant): the settings enums the UI widgets and module wraps name.
namespace DG.Tweening
{
    public enum RotateMode { Fast }

    [System.Flags]
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8 }
}
