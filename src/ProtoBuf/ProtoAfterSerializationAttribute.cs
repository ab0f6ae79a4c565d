using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace ProtoBuf
{
    /// <summary>
    /// Indicates that a method of a data-contract should be invoked after serialization operations;
    /// the method should be of the shape "void Foo()", but may be public/private/static/etc
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    [ImmutableObject(true)]
    public sealed class ProtoAfterSerializationAttribute : System.Attribute
    {
    }
}
