/*
 * Describes one relic attribute as a template id, a level and a value, held in private fields
 * behind plain get/set properties with no validation.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class RelicAttribute
    {
        private string _templateId;
        private byte _level;
        /// <summary>
        /// Unsigned 16-bit, so the value runs from 0 to 65535.
        /// </summary>
        private ushort _attributeValue;

        #region Properties
        public string TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public ushort AttributeValue
        {
            get { return _attributeValue; }
            set { _attributeValue = value; }
        }
        #endregion
    }
}
