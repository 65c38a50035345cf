/*
 * Byte-wide flag set of fight stats, one bit per member, combined with bitwise OR: Attack | Speed
 * is 0x22.
 */
using System;


namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Flags]
    [DoNotRenameMember]
    public enum FightAttributeTypes : byte
    {
        Hp           = 0x00000001,
        Attack       = 0x00000002,
        Defense      = 0x00000004,
        SpAtk        = 0x00000008,
        SpDef        = 0x00000010,
        Speed        = 0x00000020,
        Critical     = 0x00000040,
        /// <summary>
        /// AvoidCritical takes the byte's top bit, 0x80.
        /// </summary>
        AvoidCritical= 0x00000080,
    }
}
