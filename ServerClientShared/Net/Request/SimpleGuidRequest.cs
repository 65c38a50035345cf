/*
 * A shared body for every listed command that needs one Guid. PackBody writes Id and UnpackBody
 * reads it back, and the command code in the header, not this class, tells which kind of object Id
 * refers to.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// One Guid: a player, a war event or a history entry.
    /// </summary>
    [RequestBodyFor(CommandCodes.CSelectPlayer)]
    [RequestBodyFor(CommandCodes.CAskGuildForHelp, CommandCodes.CAskForceForHelp)]
    [RequestBodyFor(CommandCodes.CGetRevengeIslandInfo)]
    [RequestBodyFor(CommandCodes.CAddDaldedorIntoAttackQueue, CommandCodes.CForbiddenWonder, CommandCodes.CAllowWonder)]
    public class SimpleGuidRequest : PacketBodyBase
    {
        public SimpleGuidRequest()
        {
        }

        /// <summary>
        /// Guid.Empty is packed like any other value; this class makes no check.
        /// </summary>
        public Guid Id { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.Id = reader.ReadGuid();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.Id);
        }
    }
}
