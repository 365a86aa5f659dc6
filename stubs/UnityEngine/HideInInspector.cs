// Stand-in for UnityEngine.HideInInspector: an editor marker, no effect here.
using System;

namespace UnityEngine
{
    /// <summary>Marks a field the editor does not show.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
