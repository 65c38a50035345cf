/*
 * One level-up step: its Level, success Rate, material count and game money cost;
 * PlayerEquipmentTemplate stores these keyed by Level.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    public class PlayerEquipmentLevelUpInfo
    {
        public PlayerEquipmentLevelUpInfo() { }
        
        public byte Level { get; internal set; }
        public float Rate { get; internal set; }
        public int ConsumeMaterial { get; internal set; }
        public uint ConsumeGameMoney { get; internal set; }
    }
}
