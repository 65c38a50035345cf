/*
 * Int-backed skill kinds, numbered by position from PhysicalMove 0 to PassiveMove 5.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum DaldedorSkillTypes : int
    {
        PhysicalMove,
        SpecialMove,
        StatusMove,

        MagicMove,
        RecoverMove,

        PassiveMove
    }
}
