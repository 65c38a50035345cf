/*
 * Int-backed skill description fields: SkillPower 0, SelfHpChange 1, then six self-attribute
 * changes numbered 2 to 7.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations

{
    [DoNotRenameMember]
    public enum SkillDescribeTypes : int
    {
        SkillPower,
        SelfHpChange,
        SelfAttributeHpChange,
        SelfAttributeAttackChange,
        SelfAttributeSpAtkChange,
        SelfAttributeDefenseChange,

        SelfAttributeSpDefChange,
        SelfAttributeSpeedChange,
    }
}
