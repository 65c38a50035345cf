/*
 * Lists three sex options; Both is declared first, so it has value zero.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [DoNotRenameMember]
    public enum SexTypes
    {
        Both,
        Male,
        Female
    }
}
