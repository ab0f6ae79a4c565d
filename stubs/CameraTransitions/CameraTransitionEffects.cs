// Stand-in for the Camera Transitions package: the transition effects (the package's image effects; none is drawn here).
namespace CameraTransitions
{
    public enum CameraTransitionEffects
    {
        CrossZoom, Doom, FadeToColor, FadeToGrayscale, Flip, Glitch, LinearBlur, PageCurl, PageCurlAdvanced,
        Pixelate, Radial, RandomGrid, SmoothCircle, SmoothLine, WarpWave,
    }
}
