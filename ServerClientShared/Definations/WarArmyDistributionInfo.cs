/*
 * Holds a fight point location and an army count for each force type.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class WarArmyDistributionInfo
    {
        int _fightPointLocation;
        Dictionary<ForceType, int> _armyNumberDictionary;

        public WarArmyDistributionInfo()
        {
            // The constructor creates an empty dictionary so callers can add entries straight
            // away, but the public setter can still replace it, including with null.
            ArmyNumberDictionary = new Dictionary<ForceType, int>();
        }  

        public int FightPointLocation
        {
            get { return _fightPointLocation; }
            set { _fightPointLocation = value; }
        }

        public Dictionary<ForceType, int> ArmyNumberDictionary
        {
            get { return _armyNumberDictionary; }
            set { _armyNumberDictionary = value; }
        }
    }
}
