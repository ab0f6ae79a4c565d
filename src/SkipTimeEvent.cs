/*
 * Jumps the running cutscene forward to toTime when fired. A toTime at or before the current
 * running time is ignored, so playback never moves backwards.
 */
using UnityEngine;

[DDirector.CutsceneItem("DAction", "Skip Time", DDirector.CutsceneItemGenre.GlobalAction)]
public class SkipTimeEvent : DDirector.DDirectorGlobalEvent
{
    public float toTime = 0.0f;

    void Start()
    {
    }
    void Update()
    {

    }

    public override void Reverse()
    {
                
    }

    public override void Trigger()
    {
        if(toTime > Cutscene.RunningTime)
        {
            Cutscene.SetRunningTime(toTime);
        }
    }
    public override void Stop()
    {
    }
}
