/*
 * Byte-sized order states 0 to 4, followed by CorrectErrorSucess at 100.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum OrderStatus : byte
    {
        PayFailure = 0,
        PaySuccess = 1,
        ExchangeFailure = 2,
        ExchangeSucess =3,
        Notnotified=4,
        CorrectErrorSucess=100,
    }
}
