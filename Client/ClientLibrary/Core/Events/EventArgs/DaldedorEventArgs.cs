namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    /// <summary>
    /// Daldedor and the operation type applied to it.
    /// </summary>
    public class DaldedorEventArgs : EventArgs
    {
        /// <summary>
        /// The full name of the Daldedor type is needed here because the namespace segment Daldedor
        /// would otherwise be matched first.
        /// </summary>
        public DaldedorEventArgs(Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor daldedor, OperationType ot)
        {
            DaldedorParameter = daldedor;
            TypeParameter = ot;
        }

        public Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor DaldedorParameter { get; private set; }

        public OperationType TypeParameter { get; private set; }
    }
}
