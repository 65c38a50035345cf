/*
 * Tracks the scene's main camera and the UI camera. After each scene initializes, it refreshes
 * MainCamera and announces it through MainCameraReady, and AudioManager listens to that event.
 * UICamera is looked up once the UI manager signals that it is ready.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

    /// <summary>
    /// 摄像机管理器
    /// </summary>
    public class CameraManager : SingletonMonoBehaviourBase<CameraManager>
    {
        #region 属性

        public Camera MainCamera;

        public Camera UICamera;

        public Action<object> MainCameraReady;

        #endregion

        #region 构造函数与生命周期


        private CameraManager()
        {

        }

        protected override void OnAwake()
        {

        }

        #endregion

        internal void Init()
        {

            EventCenter.UiEvents.UIManagerReady += UiEvents_UIManagerReady;
            //监听切换场景时，重新寻找主摄像机
            SceneManager.Instance.SceneInitializing += Instance_SceneInitializing;
        }

        void Instance_SceneInitializing(Definations.IScene sender)
        {
            // Camera.main can be null when the new scene has no enabled camera tagged MainCamera,
            // and subscribers receive that null.
            MainCamera = Camera.main;
            // The null check covers the case where no handler has been added to the delegate yet.
            if (MainCameraReady != null)
            {
                MainCameraReady.Invoke(MainCamera);
            }
        }

        private void UiEvents_UIManagerReady(object sender, EventArgs e)
        {
            var camere = GameObject.Find("UIManager/Camera");
            // When the path is not found, UICamera keeps its previous value.
            if (camere == null) return;
            UICamera = camere.GetComponent<Camera>();
        }
    }

}
