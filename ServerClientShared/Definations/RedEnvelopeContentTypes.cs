/*
 * Int-backed envelope contents with explicit values: RealMoney 0 and Ricedumpling 1.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum RedEnvelopeContentTypes : int
    {
        RealMoney = 0,
        Ricedumpling = 1,
    }
}
