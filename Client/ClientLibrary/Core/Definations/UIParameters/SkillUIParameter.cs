/*
 * Passes skill screen settings: the daldedor that owns the skill, a skill template id, its level,
 * the slot, view-only mode and the required wake-up count. Each member is a plain field store.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    public class SkillUIParameter : IUIParameter
    {
        /// <summary>
        /// 技能的持有者
        /// </summary>
        private Entities.Daldedor selectedDaldedor;

        public Entities.Daldedor SelectedDaldedor
        {
            get { return selectedDaldedor; }
            set { selectedDaldedor = value; }
        }

        /// <summary>
        /// 没能进行学习，技能的模板ID
        /// </summary>
        private string skillTemplateId;

        /// <summary>
        /// A string reference, so it can be null when no template id is given.
        /// </summary>
        public string SkillTemplateId
        {
            get { return skillTemplateId; }
            set { skillTemplateId = value; }
        }

        /// <summary>
        /// 技能等级
        /// </summary>
        private byte skillLevel;

        /// <summary>
        /// Setter only. A caller can assign the level but cannot read it back through this
        /// property.
        /// </summary>
        public byte SkillLevel
        {
            set { this.skillLevel = value; }
        }

        /// <summary>
        /// 位置
        /// </summary>
        private byte slot;

        /// <summary>
        /// Skill slot on the selected daldedor that the screen works on.
        /// </summary>
        public byte Slot
        {
            get { return slot; }
            set { slot = value; }
        }

        /// <summary>
        /// False by default, so the screen allows learning and replacing unless a caller turns this
        /// on.
        /// </summary>
        private bool viewMode;
        /// <summary>
        /// 查询模式 True 只查看，不能学习和替换
        /// </summary>
        public bool ViewMode
        {
            get { return viewMode; }
            set { viewMode = value; }
        }

        /// <summary>
        /// Byte-sized, so the count ranges from 0 to 255.
        /// </summary>
        private byte mRequiredWakeUpCount;

        public byte RequiredWakeUpCount
        {
            set => mRequiredWakeUpCount = value;
            get => mRequiredWakeUpCount;
        }
    }
}
