using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    /// <summary>
    /// 包体基类. Subclasses write and read their fields in the hooks; Pack and Unpack are the entry
    /// points a packet calls. The body for a command code is found from the RequestBodyFor and
    /// ResponseBodyFor tags.
    /// </summary>
    public abstract class PacketBodyBase
    {
        private static Dictionary<CommandCodes, Type> _requestBodyTypes;
        private static Dictionary<CommandCodes, Type> _responseBodyTypes;

        protected PacketBodyBase()
        {
        }

        protected abstract void UnpackBody(IByteStreamSerializer reader);

        protected abstract void PackBody(IByteStreamSerializer writer);

        public void Pack(IByteStreamSerializer writer)
        {
            PackBody(writer);
        }

        public void Unpack(IByteStreamSerializer reader)
        {
            UnpackBody(reader);
        }

        /// <summary>
        /// A new request body for the command, or null when no class is tagged for it.
        /// </summary>
        public static PacketBodyBase CreateRequestBody(CommandCodes command)
        {
            if (_requestBodyTypes == null)
                _requestBodyTypes = FindBodyTypes<RequestBodyForAttribute>();
            return CreateBody(_requestBodyTypes, command);
        }

        /// <summary>
        /// A new response body for the command, or null when no class is tagged for it.
        /// </summary>
        public static PacketBodyBase CreateResponseBody(CommandCodes command)
        {
            if (_responseBodyTypes == null)
                _responseBodyTypes = FindBodyTypes<ResponseBodyForAttribute>();
            return CreateBody(_responseBodyTypes, command);
        }

        private static PacketBodyBase CreateBody(Dictionary<CommandCodes, Type> types, CommandCodes command)
        {
            Type type;
            return types.TryGetValue(command, out type) ? (PacketBodyBase)Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// The tags are not inherited, so a derived body claims only its own codes. Add throws if
        /// two classes claim the same code.
        /// </summary>
        private static Dictionary<CommandCodes, Type> FindBodyTypes<TAttribute>() where TAttribute : PacketBodyForAttribute
        {
            var types = new Dictionary<CommandCodes, Type>();
            foreach (var type in typeof(PacketBodyBase).Assembly.GetTypes())
            {
                if (type.IsAbstract || !typeof(PacketBodyBase).IsAssignableFrom(type))
                    continue;
                foreach (var attribute in type.GetCustomAttributes<TAttribute>(false))
                {
                    foreach (var code in attribute.Codes)
                        types.Add(code, type);
                }
            }
            return types;
        }
    }
}
