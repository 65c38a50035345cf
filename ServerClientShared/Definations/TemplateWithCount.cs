/*
 * Pairs a template id with a count, starting from an empty id and a zero count; ToString writes
 * the pair as id,count, and HasTemplate tells whether it names anything usable.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    ///	<summary>
    /// 带数量的模版, 一般带有：itemid:数量
    /// </summary>
    [Serializable]
    public class TemplateWithCount
    {
        /// <summary>
        /// 创建模版
        /// </summary>
        public TemplateWithCount()
        {
            TemplateId = string.Empty;
            Count = 0;
        }

        private string _templateId;
        /// <summary>
        /// 获取或设置模版Id, ItemId或DaldedorId
        /// </summary>
        public string TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        private int _count;
        /// <summary>
        /// 获取或设置数量
        /// </summary>
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For id "A1" and count 3 this gives "A1,3"; a freshly constructed instance gives
            // ",0".
            return string.Format("{0},{1}", TemplateId, Count);
        }

        /// <summary>
        /// 是否有模版
        /// </summary>
        /// <returns></returns>
        public bool HasTemplate()
        {
            // Needs both a non-empty id and a positive count: id "A1" with count 0 or -2 returns
            // false, as does a null or empty id with count 5.
            return !string.IsNullOrEmpty(TemplateId) && Count > 0;
        }
    }
}
