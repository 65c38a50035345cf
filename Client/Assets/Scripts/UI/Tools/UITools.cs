using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

namespace Assets.Scripts.UI.Tools
{
    /// <summary>
    /// Small helpers the screens share for showing, hiding and checking widgets.
    /// </summary>
    public class UITools : SingletonBase<UITools>
    {
        private UITools()
        {
        }

        public void ShowGameObject(params GameObject[] gameObjects)
        {
            foreach (var go in gameObjects)
            {
                go.SetActive(true);
            }
        }

        public void HideGameObject(params GameObject[] gameObjects)
        {
            foreach (var go in gameObjects)
            {
                go.SetActive(false);
            }
        }

        /// <summary>
        /// Checks or clears the toggle; a change runs its onChange handlers, and checking a grouped
        /// toggle clears the others of its group.
        /// </summary>
        public void SetToggleValue(UIToggle toggle, bool value)
        {
            toggle.value = value;
        }
    }
}
