using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

namespace Assets.Scripts.UI.Tools
{
    /// <summary>
    /// Fades the panel on this object: setting PanelOpen fades it in, setting PanelClose fades it
    /// out and then hides the object. Each flag stays true until its fade ends.
    /// </summary>
    public class PanelFade : ExtendedMonoBehaviour
    {
        /// <summary>
        /// Seconds a fade takes.
        /// </summary>
        public float Duration = 0.3f;

        private bool _panelOpen;

        private bool _panelClose;

        public bool PanelOpen
        {
            get { return _panelOpen; }
            set
            {
                _panelOpen = value;
                if (value)
                {
                    _panelClose = false;
                    CommonUtility.AddTweenAlpha(gameObject, 0f, 1f, 0f, Duration).SetOnFinished(() => _panelOpen = false);
                }
            }
        }

        public bool PanelClose
        {
            get { return _panelClose; }
            set
            {
                _panelClose = value;
                if (value)
                {
                    _panelOpen = false;
                    CommonUtility.AddTweenAlpha(gameObject, 1f, 0f, 0f, Duration).SetOnFinished(() =>
                    {
                        _panelClose = false;
                        gameObject.SetActive(false);
                    });
                }
            }
        }
    }
}
