using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// One daldedor in a defence line-up, placed by Slot.
    /// </summary>
    [Serializable]
    public class DefenseDaldedorInfo
    {
        public byte Slot { get; set; }
        public Guid DaldedorId { get; set; }
        public string TemplateId { get; set; }
        public byte Level { get; set; }
    }
}
