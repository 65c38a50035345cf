using System;
using System.IO;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.Server;
using UnityEngine;
using Xunit;
using Host = UnityHost.Host;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The game as the host runs it, for the job tests: the server stand-in in this process on the
    /// data's port, the scene built and the boot component added by the host, frames of a fixed
    /// 1/30 s, clicks and typing by full path (UIManager/UIRoot/...). The game's singletons are
    /// made once a process and cannot be made again, so there is one game a process: Start gives
    /// it at a new login screen with PlayerPrefs of its own, and the server keeps its accounts
    /// (use new names). Use it from [Collection("OperatorBase")] only.
    /// </summary>
    internal sealed class GameDriver
    {
        public const string Root = Host.UIRootPath + "/";

        private static GameDriver _current;

        private GameDriver()
        {
        }

        public GameServer Server { get; private set; }

        public Host Host { get; private set; }

        /// <summary>
        /// The process's game, started the first time (server, scene, boot component); the login
        /// screen is not waited for.
        /// </summary>
        public static GameDriver Current
        {
            get
            {
                if (_current == null)
                {
                    PlayerPrefs.FilePath = NewPrefsFile();
                    var server = new GameServer(GameServer.DefaultPort);
                    try
                    {
                        server.Start();
                    }
                    catch (Exception e)
                    {
                        throw new InvalidOperationException("The game server stand-in needs 127.0.0.1:" + GameServer.DefaultPort +
                            " and the next port, as the data names them; stop what uses them.", e);
                    }
                    var host = new Host(false);
                    host.Start();
                    _current = new GameDriver { Server = server, Host = host };
                }
                return _current;
            }
        }

        /// <summary>
        /// The game at a login screen that has loaded, as at a new start: no session, no other
        /// open screen, and no saved account or server unless keepPrefs.
        /// </summary>
        public static GameDriver Start(bool keepPrefs = false)
        {
            var started = _current != null;
            var game = Current;
            if (started)
                game.Restart(keepPrefs);
            Assert.True(game.RunUntil(() => game.Label(Root + "UI_Login/lblVersion") != null), "The login screen did not load.");
            game.Host.Settle();
            return game;
        }

        private void Restart(bool keepPrefs)
        {
            if (!keepPrefs)
                PlayerPrefs.FilePath = NewPrefsFile();
            var root = GameObject.Find(Host.UIRootPath).transform;
            for (var i = root.childCount - 1; i >= 0; i--)
            {
                var child = root.GetChild(i).gameObject;
                UIManager.Instance.HideUI(child.name);
                if (child.transform.parent != root) continue;
                // A tip or message box.
                child.SetActive(false);
                child.transform.parent = null;
                UnityEngine.Object.Destroy(child);
            }
            NetworkManager.Instance.ClearSession();
            NetworkManager.Instance.CoreSettingProviderServerId = 0;
            TemplateManager.Instance.LoadTemplates();
            ClientApplication.Instance.SetApplicationState(ApplicationState.Login);
        }

        private static string NewPrefsFile()
        {
            return Path.Combine(Path.GetTempPath(), "PlayerPrefs-" + Guid.NewGuid().ToString("N") + ".json");
        }

        /// <summary>
        /// Clicks the object at the full path and waits for the answers; fails the test when there
        /// is nothing active to click there or its button is disabled.
        /// </summary>
        public void Click(string path)
        {
            var error = Host.Click(path);
            Assert.True(error == null, error);
        }

        public void Type(string path, string text)
        {
            var error = Host.Type(path, text);
            Assert.True(error == null, error);
        }

        /// <summary>
        /// The text of the active label at the full path (colour codes taken out), or null.
        /// </summary>
        public string Label(string path)
        {
            return Host.Label(path);
        }

        public bool Exists(string path)
        {
            return GameObject.Find(path) != null;
        }

        /// <summary>
        /// What the host's screen command prints.
        /// </summary>
        public string Screen()
        {
            return Host.Screen();
        }

        public void Wait(float seconds)
        {
            Host.Wait(seconds);
        }

        public bool RunUntil(Func<bool> condition)
        {
            return Host.RunUntil(condition);
        }

        /// <summary>
        /// A user name no earlier test took.
        /// </summary>
        public static string NewUserName()
        {
            return "user" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }
    }
}
