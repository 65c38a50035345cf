/*
 * Wraps one id string whose setter is limited to this assembly.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class BossId
    {
        public string Id { get; internal set; }
    }
}
