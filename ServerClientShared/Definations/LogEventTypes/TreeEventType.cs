/*
 * Names tree event kinds; GatherBerry, the only member, is 0 and the default.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes
{

    public enum TreeEventType
    {
        GatherBerry
    }
}
