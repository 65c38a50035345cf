using System.Collections;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// A screen that UIManager opens under UIManager/UIRoot, its GameObject named by its asset id.
    /// Loading runs CoOnLoad, then InitializeComponents unless CancelLoad was called, then
    /// OnStartInternal. Unity's OnEnable, OnDisable and OnDestroy reach the *Internal methods; no
    /// Awake or Update is declared here, since several screens declare their own.
    /// </summary>
    public abstract class UIBase : ExtendedMonoBehaviour, IUI
    {
        /// <summary>
        /// The hue/saturation/brightness shader of tinted borders and attribute icons. No shader
        /// ships here, so it stays null and the tints are plain widget colours.
        /// </summary>
        public static Shader HSBShader;

        private bool _loadCanceled;

        public UIManager Manager { get; internal set; }

        /// <summary>
        /// The asset id the screen was opened with, which is also its GameObject's name.
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// The screen given as parent to CoShowUI; null for a screen opened on its own.
        /// </summary>
        public UIBase Parent { get; internal set; }

        /// <summary>
        /// True once the loading order has run to its end without being cancelled.
        /// </summary>
        internal bool Loaded { get; private set; }

        /// <summary>
        /// Set by UIManager once the screen has loaded and been announced as shown.
        /// </summary>
        internal bool Shown { get; set; }

        /// <summary>
        /// True while this screen is open and asks the main menu to darken what lies behind it.
        /// </summary>
        public abstract bool NeedMainMenuMask { get; }

        public abstract IEnumerator CoOnLoad(IUIParameter paramter);

        protected abstract void InitializeComponents();

        protected abstract void OnStartInternal(IUIParameter param);

        protected abstract void OnEnableInternal();

        protected abstract void OnDisableInternal();

        protected abstract void OnDestroyInternal();

        /// <summary>
        /// Stops the load: UIManager closes the screen instead of showing it, and when called
        /// during CoOnLoad, InitializeComponents and OnStartInternal do not run. Once the screen
        /// is shown it has no effect.
        /// </summary>
        protected void CancelLoad()
        {
            _loadCanceled = true;
        }

        /// <summary>
        /// The loading order, run by UIManager on the screen itself. CoOnLoad runs within it, so
        /// an exception there ends the load as a failure.
        /// </summary>
        internal IEnumerator CoLoad(IUIParameter param)
        {
            var load = CoOnLoad(param);
            while (load.MoveNext())
            {
                yield return load.Current;
            }

            if (_loadCanceled)
            {
                yield break;
            }

            InitializeComponents();
            OnStartInternal(param);
            Loaded = !_loadCanceled;
        }

        /// <summary>
        /// Moves a panel into this screen's band of a thousand depths (the band of the screen's own
        /// panel), keeping its place within the band: a depth of -1 keeps the panel's own offset,
        /// any other value becomes the offset.
        /// </summary>
        protected void FixPanelDepth(UIPanel panel, int depth)
        {
            int depthBase = transform.GetComponent<UIPanel>().depth / 1000 * 1000;
            panel.depth = depthBase + (depth == -1 ? panel.depth % 1000 : depth);
        }

        private void OnEnable()
        {
            OnEnableInternal();
        }

        private void OnDisable()
        {
            OnDisableInternal();
        }

        private void OnDestroy()
        {
            OnDestroyInternal();
        }
    }
}
