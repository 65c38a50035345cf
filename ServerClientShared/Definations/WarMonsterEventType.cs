namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum WarMonsterEventType : byte
    {
        /// <summary>
        /// Values start at 1: FindMonster 1 up to HardFight 8.
        /// </summary>
        FindMonster = 1,
        AskGuildForHelp,
        AskForceForHelp,
        FightWithMonster,
        FightEnd,
        KillMonster,
        AdjoinZoneAttack,
        HardFight
    }
}
