/*
 * Property attribute carrying a default value as a string, supplied through the constructor. It is
 * allowed once per property and is inherited.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [AttributeUsage(AttributeTargets.Property,Inherited = true,AllowMultiple = false)]
    public class OptionalMappingAttribute : Attribute
    {
        public OptionalMappingAttribute(String defaultValue)
        {
            DefaultValue = defaultValue;
        }

        public String DefaultValue { get; internal set; }
    }
}
