namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    /// <summary>
    /// Opens the stage fight screen on a stage, with the items its fights can drop.
    /// </summary>
    public class ItemDropUIParameter : IUIParameter
    {
        /// <summary>
        /// The stage's serial number.
        /// </summary>
        public byte StageNum { get; set; }
    }
}
