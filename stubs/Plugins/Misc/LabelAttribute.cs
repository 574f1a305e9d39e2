// Replacement for Hmsdk.Inspector's LabelAttribute (editor plug-in): the inspector caption of a field; nothing reads it at run time.
using System;

namespace Hmsdk.Inspector
{
    [AttributeUsage(AttributeTargets.Field)]
    public class LabelAttribute : Attribute
    {
        public LabelAttribute(string label)
        {
        }
    }
}
