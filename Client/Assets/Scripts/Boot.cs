using UnityEngine;
using Assets.Scripts.Events;
using Assets.Scripts.Platform;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

namespace Assets.Scripts
{
    /// <summary>
    /// The game's start, on an object of the first scene: gives EventCenter and EventSenders their
    /// holders, loads the templates, gives the client its platform, makes the logic, enters the
    /// scene (its main camera) and shows the login screen. Later screens are opened by the game.
    /// </summary>
    public class Boot : MonoBehaviour
    {
        private void Start()
        {
            EventCenter.Init(null, null, UIEventHolder.Instance, LogicEventHolder.Instance);
            EventSenders.Init(null, null, UIEventHolder.Instance, LogicEventHolder.Instance);
            TemplateManager.Instance.LoadTemplates();
            ClientApplication.Instance.PlatformFunctions = PlatformFunctions.Instance;
            GameManager.Instance.Init();
            SceneManager.Instance.EnterScene(null);
            ClientApplication.Instance.SetApplicationState(ApplicationState.Login);
        }
    }
}
