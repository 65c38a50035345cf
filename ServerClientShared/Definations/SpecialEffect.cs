/*
 * Records which battle effects apply as nine independent flags: statuses such as confusion,
 * paralysis, infatuation, sleep, burn, freeze and poison, plus critical and one-hit-KO. The flags
 * are not exclusive, so several can be true at once, and all start as false.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class SpecialEffect
    {
        private bool _confused;
        private bool _critical;
        private bool _paralysis;
        private bool _infatuated;
        private bool _sleep;
        private bool _burn;
        private bool _freeze;
        private bool _poison;
        private bool _oneHitKo;

        public bool Confused 
        {
            get { return _confused; }
            set { _confused = value; }
        }

        public bool Critical 
        {
            get { return _critical; }
            // Unlike every other flag here, Critical can only be set from inside this assembly, so
            // other assemblies can read it but not change it.
            internal set { _critical = value; }
        }

        public bool Paralysis 
        {
            get { return _paralysis; }
            set { _paralysis = value; }
        }

        public bool Infatuated 
        {
            get { return _infatuated; }
            set { _infatuated = value; }
        }

        public bool Sleep 
        {
            get { return _sleep; }
            set { _sleep = value; }
        }

        public bool Burn 
        {
            get { return _burn; }
            set { _burn = value; }
        }

        public bool Freeze 
        {
            get { return _freeze; }
            set { _freeze = value; }
        }

        public bool Poison 
        {
            get { return _poison; }
            set { _poison = value; }
        }

        public bool OneHitKo 
        {
            get { return _oneHitKo; }
            set { _oneHitKo = value; }
        }
    }
}
