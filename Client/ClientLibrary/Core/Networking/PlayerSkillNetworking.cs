/*
 * Sends the requests for learning a skill and for raising one to a given level. Each is a
 * coroutine that first runs the shared send coroutine and then yields the error code stored for
 * its command, so the caller's last value is the request's result.
 */
using System.Collections;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// The player's own skills. PlayerSkillLogic applies the change itself once the yielded code
    /// is Ok, so the callbacks have nothing to hand on.
    /// </summary>
    public class PlayerSkillNetworking : NetworkingBase
    {
        /// <summary>
        /// default(TResponseBody) is null for a reference type, and no command here gets a fake
        /// body.
        /// </summary>
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoLearnPlayerSkill(string templateId)
        {
            var request = new SimpleStringRequest { Value = templateId };
            yield return StartCoroutine(CoSendRequest<SimpleGameMoneyResponse>(CommandCodes.CLearnPlayerSkill, request, LearnPlayerSkillCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CLearnPlayerSkill];
        }

        void LearnPlayerSkillCallback(NetworkRequestStatus status, IPacketHeader header, SimpleGameMoneyResponse response)
        {
        }

        internal IEnumerator CoLevelUpPlayerSkill(string templateId, byte reachLevel)
        {
            // The level to reach is sent as a byte, so it can only be 0 to 255.
            var request = new LevelUpPlayerSkillRequest { TemplateId = templateId, ReachLevel = reachLevel };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CLevelUpPlayerSkill, request, LevelUpPlayerSkillCallback));
            // This entry is looked up by this command's code, and only once the send coroutine has
            // run to its end.
            yield return LastGameErrorCodeByCommand[CommandCodes.CLevelUpPlayerSkill];
        }

        void LevelUpPlayerSkillCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
        }
    }
}
