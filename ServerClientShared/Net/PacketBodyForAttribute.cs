using System;

namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    /// <summary>
    /// Base of the body tags. A class may carry several tags, and a derived class does not inherit
    /// its base class's codes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    internal abstract class PacketBodyForAttribute : Attribute
    {
        protected PacketBodyForAttribute(params CommandCodes[] codes)
        {
            Codes = codes;
        }

        public CommandCodes[] Codes { get; private set; }
    }
}
