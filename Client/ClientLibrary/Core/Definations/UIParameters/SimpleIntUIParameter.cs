/*
 * Wraps a single int handed to a UI screen.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters 
{
    public class SimpleIntUIParameter : IUIParameter
    {
        /// <summary>
        /// 遭遇战失败之后，精力值、帐号属性点发生的变化，显示在UI上
        /// </summary>
        private int value;

        public int Value
        {
            get { return value; }
            // this.value is the field; the bare value is the setter's argument.
            set { this.value = value; }
        }
    }
}
