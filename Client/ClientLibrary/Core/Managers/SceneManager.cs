namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;

    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

    /// <summary>
    /// The scene the game is in; tells the managers that follow the main camera when it changes.
    /// </summary>
    public class SceneManager : SingletonMonoBehaviourBase<SceneManager>
    {
        private IScene _currentScene;

        private SceneManager()
        {
        }

        protected override void OnAwake()
        {
        }

        /// <summary>
        /// Before the current scene goes.
        /// </summary>
        public event Action<IScene> SceneUnloading;

        /// <summary>
        /// Once the new scene's objects (its main camera among them) are in place.
        /// </summary>
        public event Action<IScene> SceneInitializing;

        /// <summary>
        /// Leaves the current scene, if any, for scene.
        /// </summary>
        public void EnterScene(IScene scene)
        {
            if (_currentScene != null && SceneUnloading != null)
                SceneUnloading(_currentScene);
            _currentScene = scene;
            if (SceneInitializing != null)
                SceneInitializing(scene);
        }
    }
}
