// Stand-in for UnityEngine.SerializeField (Unity engine): the field is serialized though not public.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed partial class SerializeField : System.Attribute { }
}
