using System;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    /// <summary>
    /// Daldedor selected for evolution and its index.
    /// </summary>
    public class SelectDaldedorToEvolutionEventArgs : System.EventArgs
    {
        public SelectDaldedorToEvolutionEventArgs(Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor daldedor, int index)
        {
            DaldedorParameter = daldedor;
            IndexParamerter = index;
        }

        /// <summary>
        /// The Daldedor type must be written in full because the namespace also contains a Daldedor
        /// segment.
        /// </summary>
        public Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor DaldedorParameter { get; private set; }

        public int IndexParamerter { get; private set; }
    }
}
