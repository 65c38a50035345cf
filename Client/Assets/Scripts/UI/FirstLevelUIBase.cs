using System.Collections.Generic;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// A screen that stands on its own (the login, the main menu) and keeps the child screens
    /// opened from it, in the order they were shown.
    /// </summary>
    public abstract class FirstLevelUIBase : UIBase
    {
        private readonly List<UIBase> _children = new List<UIBase>();

        /// <summary>
        /// A first-level screen is what the main menu's mask lies behind, never above.
        /// </summary>
        public override bool NeedMainMenuMask
        {
            get { return false; }
        }

        public int Count
        {
            get { return _children.Count; }
        }

        public UIBase GetChildByIndex(int index)
        {
            return _children[index];
        }

        internal void Add(UIBase child)
        {
            _children.Add(child);
        }

        public void Remove(UIBase child)
        {
            _children.Remove(child);
        }
    }
}
