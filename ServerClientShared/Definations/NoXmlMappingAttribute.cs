/*
 * Marker attribute with no data, allowed once per property and inherited by overriding properties.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [AttributeUsage(AttributeTargets.Property,Inherited = true,AllowMultiple = false)]
    public class NoXmlMappingAttribute : Attribute
    {
    }
}
