/*
 * Global event that holds an On flag. Trigger, Stop, Reverse and the Unity Start and Update
 * callbacks all have empty bodies, so firing it changes nothing.
 */
using UnityEngine;

[DDirector.CutsceneItem("DAction", "Shader ZWrite", DDirector.CutsceneItemGenre.GlobalAction)]
public class ShaderZWriteOnEvent : DDirector.DDirectorGlobalEvent
{
    public bool On;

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
    }
    public override void Stop()
    {
    }
}
