// Replacement for the DDirector sequencer core: revert records that put a saved value back.
using System;
using System.Reflection;
using UnityEngine;

namespace DDirector.Helpers
{
    public interface IRevertable
    {
        RevertMode EditorRevertMode { get; set; }
        RevertMode RuntimeRevertMode { get; set; }
        RevertInfo[] CacheState();
    }

    /// <summary>A value saved from a member of an object: a property or field, or a method taking the value
    /// as its first argument (any further arguments take their defaults).</summary>
    public class RevertInfo
    {
        readonly object target;
        readonly string memberName;
        readonly object value;

        public RevertInfo(MonoBehaviour monoBehaviour, object obj, string memberName, object value)
        {
            MonoBehaviour = monoBehaviour;
            target = obj;
            this.memberName = memberName;
            this.value = value;
        }

        public MonoBehaviour MonoBehaviour { get; private set; }

        public void Revert()
        {
            UnityEngine.Object unityObject = target as UnityEngine.Object;
            if (target == null || (unityObject is object && !unityObject)) return;
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(memberName, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanWrite)
            {
                property.SetValue(target, value);
                return;
            }
            FieldInfo field = type.GetField(memberName, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
            {
                field.SetValue(target, value);
                return;
            }
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != memberName || parameters.Length == 0 || !Array.TrueForAll(parameters, p => p.Position == 0 || p.IsOptional)) continue;
                object[] args = new object[parameters.Length];
                args[0] = value;
                for (int i = 1; i < args.Length; i++) args[i] = parameters[i].DefaultValue;
                method.Invoke(target, args);
                return;
            }
            throw new MissingMemberException(type.Name, memberName);
        }
    }
}
