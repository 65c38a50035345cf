// Stand-in for the game server: finds the handler of each command and builds its answer.
using System;
using System.Collections.Generic;
using System.Reflection;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// What a command needs before its handler runs: nothing, a logged-in user, or a selected
    /// player (the default).
    /// </summary>
    public enum SessionNeed
    {
        None,
        User,
        Player
    }

    /// <summary>
    /// Marks a static method as the handler of one or more commands. The method takes
    /// (Session, TResponse) or (Session, TRequest, TResponse), where TRequest and TResponse are
    /// the bodies registered for the command; it fills the response, whose Result starts as Ok.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class HandlesAttribute : Attribute
    {
        public HandlesAttribute(params CommandCodes[] commands)
        {
            Commands = commands;
            Needs = SessionNeed.Player;
        }

        public CommandCodes[] Commands { get; private set; }

        public SessionNeed Needs { get; set; }
    }

    internal sealed class CommandTable
    {
        private readonly Dictionary<CommandCodes, KeyValuePair<MethodInfo, SessionNeed>> _handlers =
            new Dictionary<CommandCodes, KeyValuePair<MethodInfo, SessionNeed>>();

        public CommandTable()
        {
            foreach (var type in typeof(CommandTable).Assembly.GetTypes())
            {
                foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    foreach (var attribute in method.GetCustomAttributes<HandlesAttribute>())
                    {
                        foreach (var command in attribute.Commands)
                            _handlers.Add(command, new KeyValuePair<MethodInfo, SessionNeed>(method, attribute.Needs));
                    }
                }
            }
        }

        public PacketBodyBase Handle(Session session, CommandCodes command, PacketBodyBase request)
        {
            KeyValuePair<MethodInfo, SessionNeed> handler;
            if (!_handlers.TryGetValue(command, out handler))
            {
                Console.Error.WriteLine("[GameServer] no handler for {0}", command);
                return Fail(PacketBodyBase.CreateResponseBody(command) ?? new ErrorCodeResponse(), GameErrorCode.UnspecifiedError);
            }

            var parameters = handler.Key.GetParameters();
            var responseType = parameters[parameters.Length - 1].ParameterType;
            // The client reads the answer as the body registered for the command, so that one is
            // sent; a handler written for another type is a fault of the stand-in.
            var response = PacketBodyBase.CreateResponseBody(command) ?? (PacketBodyBase)Activator.CreateInstance(responseType);
            if (!responseType.IsInstanceOfType(response))
            {
                Console.Error.WriteLine("[GameServer] {0} is answered with {1}, its handler fills {2}", command, response.GetType().Name, responseType.Name);
                return Fail(response, GameErrorCode.UnspecifiedError);
            }

            if (handler.Value != SessionNeed.None && session.User == null || handler.Value == SessionNeed.Player && session.Player == null)
                return Fail(response, GameErrorCode.InvalidSession);

            var arguments = new object[parameters.Length];
            arguments[0] = session;
            arguments[arguments.Length - 1] = response;
            if (parameters.Length == 3)
            {
                // An empty body arrives as no body at all; the handler then gets the defaults.
                arguments[1] = request ?? PacketBodyBase.CreateRequestBody(command) ?? Activator.CreateInstance(parameters[1].ParameterType);
            }
            try
            {
                handler.Key.Invoke(null, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine("[GameServer] {0} failed: {1}", command, e.InnerException);
                return Fail(response, GameErrorCode.UnspecifiedError);
            }
            return response;
        }

        private static PacketBodyBase Fail(PacketBodyBase response, GameErrorCode code)
        {
            var withResult = response as ResponseBodyBase;
            if (withResult != null) withResult.Result = code;
            return response;
        }
    }
}
