/*
 * Holds a skill id and its level; the level is a byte, so it runs from 0 to 255, and neither
 * property checks its input.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class SkillInfo
    {
        private string _id;
        private byte _level;

        public string Id 
        {
            get { return _id; }
            set { _id = value; }
        }

        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }
    }
}
