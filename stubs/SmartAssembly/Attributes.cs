// Stand-in for SmartAssembly's attributes: markers that tell the obfuscator to keep a type's and its
// members' names. Nothing is obfuscated here, so they only mark.
using System;

namespace SmartAssembly.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class DoNotObfuscateAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class DoNotObfuscateTypeAttribute : Attribute
    {
    }
}
