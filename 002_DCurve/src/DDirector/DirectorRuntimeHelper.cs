namespace DDirector
{
    /// <summary>
    /// Holds the game's IDirectorClass, installed at boot (GameMain, GameMain_CSharp), for the
    /// sequencer to ask.
    /// </summary>
    public static class DirectorRuntimeHelper
    {
        public static IDirectorClass DirectorClass { get; set; }
    }
}
