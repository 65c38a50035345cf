/*
 * Keeps a single AudioListener alive across scene loads. When the main camera of a new scene is
 * announced, the listener is attached to that camera, and before a scene unloads it is detached
 * back to the scene root. The music on/off choice is also stored in PlayerPrefs. OnAwake must run
 * before Init, because the event handlers that Init subscribes use the listener object.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

    /// <summary>
    /// 声音管理器
    /// </summary>
    public class AudioManager : SingletonMonoBehaviourBase<AudioManager>
    {
        /// <summary>
        /// This is the PlayerPrefs key. A stored 1 means music on and a stored 0 means music off.
        /// </summary>
        public const string playerSoundIsClose = "MusicState";

        private GameObject _audioListenerObject;

        private AudioListener _audioListener;

        private AudioSource _audiosource;

        #region 构造函数与生命周期

        private AudioManager()
        {
        }

        protected override void OnAwake()
        {

            // The listener sits on its own object rather than on a camera, so the listener
            // survives when a scene's camera is destroyed.
            _audioListenerObject = new GameObject("AudioListenerObject");

            //切换场景时不销毁这个对象
            DontDestroyOnLoad(_audioListenerObject);

            _audioListener = _audioListenerObject.AddComponent<AudioListener>();

        }

        #endregion

        /// <summary>
        /// CameraManager.Instance and SceneManager.Instance must already exist. Each call adds the
        /// handlers again, so calling Init twice makes every handler run twice.
        /// </summary>
        internal void Init()
        {
            //挂载AudioListener到主摄像机身上
            CameraManager.Instance.MainCameraReady += Instance_MainCameraReady;
            SceneManager.Instance.SceneUnloading += Instance_SceneUnloading;
        }

        void Instance_SceneUnloading(Definations.IScene sender)
        {

            // The listener is unparented before the scene goes away. While it is still a child of
            // the scene's camera, it would be destroyed along with that camera.
            ResetListenerPosition();
        }

        void Instance_MainCameraReady(object sender)
        {

            MountListenerToMainCamera();
        }

        /// <summary>
        /// 挂载AudioListener到指定的transform下
        /// </summary>
        /// <param name="position">挂载目标</param>
        /// <param name="offset">相对位置</param>
        /// <param name="eulerAngles">相对方向</param>
        public void MountListenerTo(Transform position, Vector3 offset, Vector3 eulerAngles)
        {
            // The final rotation comes from the localEulerAngles assignment, so eulerAngles ends
            // up relative to the target transform rather than world-aligned.
            _audioListenerObject.transform.parent = position;
            _audioListenerObject.transform.eulerAngles = eulerAngles;
            _audioListenerObject.transform.localPosition = offset;
            _audioListenerObject.transform.localEulerAngles = eulerAngles;
        }

        public void MountListenerToMainCamera()
        {
            // MainCamera must be non-null here. Zeroing the local position and rotation makes the
            // listener coincide exactly with the camera.
            _audioListenerObject.transform.parent = CameraManager.Instance.MainCamera.transform;
            _audioListenerObject.transform.eulerAngles = Vector3.zero;
            _audioListenerObject.transform.position = Vector3.zero;
            _audioListenerObject.transform.localPosition = Vector3.zero;
            _audioListenerObject.transform.localEulerAngles = Vector3.zero;
        }

        public void ResetListenerPosition()
        {
            _audioListenerObject.transform.parent = null;
            _audioListenerObject.transform.eulerAngles = Vector3.zero;
            _audioListenerObject.transform.position = Vector3.zero;
            _audioListenerObject.transform.localPosition = Vector3.zero;
            _audioListenerObject.transform.localEulerAngles = Vector3.zero;
        }
        /// <summary>
        /// 开启关闭背景音乐
        /// </summary>
        public void SwitchAudioListener(bool enable)
        {
            // This method only records the choice for GetMusicIsOpen to read back. It does not
            // enable or disable the listener component.
            int musicOn = 1;

            if (enable == true)
            {
                musicOn = 1;
            }
            else
            {
                musicOn = 0;
            }

            PlayerPrefs.SetInt(playerSoundIsClose, musicOn);

        }
        
        public bool GetMusicIsOpen()
        {
            // The default of 1 means that music counts as on until a choice has been saved. Any
            // positive stored value reads as on.
            int musicOn = PlayerPrefs.GetInt(playerSoundIsClose, 1);

            if (musicOn > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        public AudioListener GetAudioListener()
        {
            return _audioListener;
        }


    }

}
