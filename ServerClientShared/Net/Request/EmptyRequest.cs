/*
 * Gives every listed request command a body type with no bytes, so such a packet is the header
 * alone. The codes are spread over several RequestBodyFor attributes, which the attribute's
 * AllowMultiple setting permits.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// A request that carries nothing but its command code.
    /// </summary>
    [RequestBodyFor(CommandCodes.CHello, CommandCodes.CGetPlayerEntitiesInServer, CommandCodes.CFinishAwardProcess,
        CommandCodes.CGetGallery, CommandCodes.CGetStatusChange, CommandCodes.CViewStageStatus)]
    [RequestBodyFor(CommandCodes.CGetOnlineStageFightRecord, CommandCodes.CQuickFightInStage, CommandCodes.CFristFightWithBossAward)]
    [RequestBodyFor(CommandCodes.CGetSelectForceInfo, CommandCodes.CGetWarInfo, CommandCodes.CRefreshEnemy,
        CommandCodes.CGetWarHistory, CommandCodes.CBuyAttackEnemyCount, CommandCodes.CBuyAttackMonsterCount,
        CommandCodes.CGetWarRankingList, CommandCodes.CGetWarGuildRankingList)]
    [RequestBodyFor(CommandCodes.CGetIslandMap, CommandCodes.CUnlockIslandMap, CommandCodes.CDigTreasure,
        CommandCodes.CGetAwardFromIslandTreasure, CommandCodes.CRefreshMaster, CommandCodes.CFightWithMaster,
        CommandCodes.CCollectPrivateIsland, CommandCodes.CRefreshGlobalIsland, CommandCodes.CBuyIslandAction,
        CommandCodes.CGetChangeGlobalIsland)]
    [RequestBodyFor(CommandCodes.CGetItems)]
    [RequestBodyFor(CommandCodes.CGetPlayerRankingList, CommandCodes.CGetDaldedorRankingList, CommandCodes.CGetGalleryRankingList,
        CommandCodes.CGetRedEnvelopeRankingList, CommandCodes.CGetArenaRankAward, CommandCodes.CEnterGuild,
        CommandCodes.CGetActivityBasicData, CommandCodes.CGetCardValidPeriod)]
    public class EmptyRequest : PacketBodyBase
    {
        public EmptyRequest()
        {
        }

        /// <summary>
        /// Reads nothing, so the reader is left exactly where the header ended and any bytes a
        /// sender put after it are not consumed here.
        /// </summary>
        protected override void UnpackBody(IByteStreamSerializer reader)
        {
        }

        /// <summary>
        /// Writes nothing, so a packet of this type has no bytes after its header.
        /// </summary>
        protected override void PackBody(IByteStreamSerializer writer)
        {
        }
    }
}
