/*
 * Holds damage increase and decrease factors for one attribute; all three setters are internal, so
 * code outside this assembly can read the values but only this assembly can fill them in.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class TalentDamage
    {
        private DaldedorAttributes _attribute;
        private float _increases;
        private float _decreases;

        public DaldedorAttributes Attribute 
        {
            get { return _attribute; }
            internal set { _attribute = value; }
        }

        public float Increases 
        {
            get { return _increases; }
            internal set { _increases = value; }
        }

        public float Decreases 
        {
            get { return _decreases; }
            internal set { _decreases = value; }
        }
    }
}
