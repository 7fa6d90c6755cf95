// Stand-in for the platform library CaldaVan.CommonUtil, written from this driver's calls.
using System;

namespace CaldaVan.CommonUtil
{
    /// <summary>
    /// Marks a property that the platform's serializer leaves out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DoNotSerializeAttribute : Attribute
    {
    }
}
