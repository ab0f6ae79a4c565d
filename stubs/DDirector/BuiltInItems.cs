// Replacement for the DDirector sequencer core: the library's own items, which the project names only as
// allowed types of its tracks (DDirectorClass); none is used by a cutscene of the project.
namespace DDirector
{
    public class PauseAudioEvent : DDirectorActorEvent { }
    public class PlayAudioEvent : DDirectorActorAction { }
    public class PlayOneShotAudioEvent : DDirectorActorEvent { }
    public class StopAudioEvent : DDirectorActorEvent { }
    public class DisableBehaviour : DDirectorActorEvent { }
    public class DisableGameObject : DDirectorActorEvent { }
    public class EnableBehaviour : DDirectorActorEvent { }
    public class EnableGameObject : DDirectorActorEvent { }
    public class EnableGameObjectAction : DDirectorActorAction { }
    public class SendMessageGameObject : DDirectorActorEvent { }
    public class PauseParticleSystemEvent : DDirectorActorEvent { }
    public class PlayParticleSystemEvent : DDirectorActorEvent { }
    public class StopParticleSystemEvent : DDirectorActorEvent { }
    public class AttachChildrenEvent : DDirectorActorEvent { }
    public class DetachChildrenEvent : DDirectorActorEvent { }
    public class SetLocalPositionEvent : DDirectorActorEvent { }
    public class SetParent : DDirectorActorEvent { }
    public class SetPositionEvent : DDirectorActorEvent { }
    public class SetRelativePositionEvent : DDirectorActorEvent { }
    public class SetTransformEvent : DDirectorActorEvent { }
    public class TransformLookAtAction : DDirectorActorAction { }
    public class DDirectorAudio : DDirectorGlobalAction { }
    public class DDirectorActorClipCurve : DDirectorActorAction { }
    public class DDirectorMultiActorCurveClip : DDirectorActorAction { }
    public class DDirectorShot : DDirectorGlobalAction { }
    public class PlayClipAtPointAudioEvent : DDirectorGlobalEvent { }
    public class PlaySimpleAudioEvent : DDirectorGlobalEvent { }
    public class PauseCutscene : DDirectorGlobalEvent { }
    public class PlayCutscene : DDirectorGlobalEvent { }
    public class StopCutscene : DDirectorGlobalEvent { }
    public class DebugLogErrorEvent : DDirectorGlobalEvent { }
    public class DebugLogMessageEvent : DDirectorGlobalEvent { }
    public class DebugLogWarningEvent : DDirectorGlobalEvent { }
    public class DisableGameObjectGlobal : DDirectorGlobalEvent { }
    public class EnableGameObjectGlobal : DDirectorGlobalEvent { }
    public class ColorTransition : DDirectorGlobalAction { }
    public class FadeFromBlack : DDirectorGlobalAction { }
    public class FadeFromWhite : DDirectorGlobalAction { }
    public class FadeToBlack : DDirectorGlobalAction { }
    public class FadeToWhite : DDirectorGlobalAction { }
}
