/*
 * Test doubles for the shared rules. ClientEntity is a DispatchProxy that makes any entity
 * interface report IsClientEntity as true, either by forwarding calls to a real entity or by
 * storing property values in a dictionary. TestTemplateManager keeps templates in memory by type
 * name and id, and TestGenerateRoom answers room questions from public fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.Tests.ServerClientShared
{
    /// <summary>
    /// The rules accept client-side entities only. This proxy presents a shared entity (or, with no
    /// target, a bag of properties) as a client entity.
    /// </summary>
    public class ClientEntity : DispatchProxy
    {
        /// <summary>
        /// Null means property-bag mode, where _values stores the properties.
        /// </summary>
        private object _target;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static T Of<T>(T target = null) where T : class
        {
            // DispatchProxy.Create requires T to be an interface. The new proxy's target is set
            // here, right after it is made.
            var proxy = Create<T, ClientEntity>();
            ((ClientEntity)(object)proxy)._target = target;
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            // Answered before forwarding, so a wrapped shared entity still reports itself as
            // client-side.
            if (targetMethod.Name == "get_IsClientEntity")
                return true;
            if (_target == null)
            {
                // In bag mode only property accessors are expected. Cutting the four-character
                // get_/set_ prefix lets a getter and its setter share one key, and an unset
                // value-type property reads as its default.
                var name = targetMethod.Name.Substring(4);
                if (targetMethod.Name.StartsWith("set_"))
                    _values[name] = args[0];
                else if (_values.TryGetValue(name, out var value))
                    return value;
                else if (targetMethod.ReturnType.IsValueType)
                    return Activator.CreateInstance(targetMethod.ReturnType);
                return null;
            }
            try
            {
                return targetMethod.Invoke(_target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the real exception with its own stack, so Assert.Throws sees its type
                // rather than TargetInvocationException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Never reached; the line above always throws. It is there only because C# needs
                // every path to end in a return or a throw.
                throw;
            }
        }
    }

    /// <summary>
    /// Templates by type and id, as the client's TemplateManager keeps them.
    /// </summary>
    public class TestTemplateManager : ITemplateManager
    {
        private readonly Dictionary<string, ITemplate> _templates = new Dictionary<string, ITemplate>();

        public TestTemplateManager Add(ITemplate template)
        {
            // The type name keeps templates with the same id but different types apart. Adding the
            // same type and id again replaces the earlier one.
            _templates[template.GetType().Name + "/" + template.Id] = template;
            return this;
        }

        public bool IsTemplateExit(string templateId)
        {
            return _templates.Values.Any(t => t.Id == templateId);
        }

        public TTemplate FindTemplateFromCache<TTemplate>(string templateId) where TTemplate : class, ITemplate
        {
            // An unknown type or id leaves null, and the cast returns null.
            _templates.TryGetValue(typeof(TTemplate).Name + "/" + templateId, out var template);
            return (TTemplate)template;
        }
    }

    /// <summary>
    /// A generate room that knows its creator, the sex already in it and how many places are left.
    /// </summary>
    public class TestGenerateRoom : IGenerateRoomEntity
    {
        public Guid CreatorId;
        public bool? SexInRoom;
        public int FreePositions = 1;

        public bool IsClientEntity { get { return true; } }
        public ulong Id { get; set; }
        public bool HasEmptyPosition() { return FreePositions > 0; }
        public bool IsCreator(Guid playerId) { return playerId == CreatorId; }
        /// <summary>
        /// A null sex counts as different from either value.
        /// </summary>
        public bool IsDifferentSex(bool sex) { return SexInRoom != sex; }
        public GameErrorCode RemoveRequestDaldedor(Guid playerId, Guid daldedorId) { throw new NotSupportedException(); }
        public GameErrorCode AddRequestDaldedor(Guid playerId, Guid daldedorId) { throw new NotSupportedException(); }
    }
}
