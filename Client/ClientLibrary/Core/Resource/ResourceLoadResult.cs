/*
 * Defines three load outcomes. Success is first, so the default value equals Success.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Resource
{
    public enum ResourceLoadResult {
        Success,

        NotFound,

        Failure
    }
}
