/*
 * The response body for every listed command whose reply carries no data of its own. Both pack and
 * unpack do nothing, so the base class's handling is all that goes over the wire.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// The reply of every command listed here is its Result alone.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CBindUserName, CommandCodes.CUploadPlayerAvatar, CommandCodes.CFinishTutorial,
        CommandCodes.CFinishAwardProcess, CommandCodes.CLevelUpPlayerSkill)]
    [ResponseBodyFor(CommandCodes.CChangeStageId, CommandCodes.CSetOnlineFightSellEquipment)]
    [ResponseBodyFor(CommandCodes.CSelectForce, CommandCodes.CVote, CommandCodes.CAskGuildForHelp,
        CommandCodes.CAskForceForHelp, CommandCodes.CBuyAttackEnemyCount, CommandCodes.CBuyAttackMonsterCount)]
    [ResponseBodyFor(CommandCodes.CDigTreasure)]
    [ResponseBodyFor(CommandCodes.CAddDaldedorIntoAttackQueue, CommandCodes.CChangeDaldedorInAttackQueue,
        CommandCodes.CForbiddenWonder, CommandCodes.CAllowWonder)]
    [ResponseBodyFor(CommandCodes.CSetJoinGuildCondition, CommandCodes.CAddPlayerEquipment, CommandCodes.CFastChangePlayerEquipment)]
    public class ErrorCodeResponse : ResponseBodyBase
    {
        public ErrorCodeResponse()
        {
        }

        /// <summary>
        /// Reads nothing after what ResponseBodyBase handles. A listed command that later needs
        /// data must move to its own response class, or every other command listed here would start
        /// expecting those bytes too.
        /// </summary>
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
        }

        /// <summary>
        /// Writes nothing, mirroring UnpackResponseBody so both sides stay in step.
        /// </summary>
        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
        }
    }
}
