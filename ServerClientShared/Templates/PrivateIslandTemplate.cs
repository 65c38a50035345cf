/*
 * Describes one private island configuration entry: a Type, a byte serial number and level, an
 * unsigned experience amount, and the IslandBoss entries tied to it.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    #region Using references

    using System.Collections.Generic;

    using Dalnolio.Daldedor.ServerClientShared.Definations;

    #endregion

    [TemplateMappingOptions("PrivateIsland")]
    public class PrivateIslandTemplate : ITemplate
    {
        public string Id { get; internal set; }

        public string Type { get; internal set; }
        public byte SerialNum { get; internal set; }

        public byte Level { get; internal set; }

        public uint AddExp { get; internal set; }

        public List<IslandBoss> IslandBosses { get; internal set; }
    }
}
