/*
 * Int-backed genders; Male is 0, so it is also the default value.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum GenderTypes
    {
        Male,
        Female
    }
}
