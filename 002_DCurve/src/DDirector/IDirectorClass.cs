using System;
using System.Collections.Generic;

namespace DDirector
{
    /// <summary>
    /// Tells the sequencer which track types a track group may hold and which item types a track
    /// may hold (DDirectorClass).
    /// </summary>
    public interface IDirectorClass
    {
        List<Type> GetAllowedTrackTypes(Type trackGroup);
        List<Type> GetAllowedItemTypes(Type timelineTrack);
    }
}
