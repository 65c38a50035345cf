using System;
using System.IO;
using MoonSharp.Interpreter;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// Runs the main menu's activity scripts (Data/Lua) in a Lua interpreter. A script reads the
    /// activities' data with getActivityJson(), shows or hides the main menu's activity tip with
    /// showActivityTip(bool), writes a label of the activity screen with
    /// setActivityLabel(path, text), and translates with _(text).
    /// </summary>
    public class LuaActivity : ExtendedMonoBehaviour
    {
        private Script _script;
        private bool _isInited;

        public static string ScriptDirectory
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Data", "Lua"); }
        }

        /// <summary>
        /// Makes the interpreter and what the scripts may call; later calls keep it.
        /// </summary>
        public void InitAsstes()
        {
            if (_script != null)
                return;
            _script = new Script(CoreModules.Preset_SoftSandbox);
            _script.Globals["getActivityJson"] = (Func<string>)(() => GameManager.Instance.ActivityLogic.StrJson ?? string.Empty);
            _script.Globals["showActivityTip"] = (Action<bool>)ShowActivityTip;
            _script.Globals["setActivityLabel"] = (Action<string, string>)SetActivityLabel;
            _script.Globals["_"] = (Func<string, string>)_;
        }

        /// <summary>
        /// Runs a script file of Data/Lua, which defines the functions CallMethod calls.
        /// </summary>
        public void LoadFile(string fileName)
        {
            InitAsstes();
            var path = Path.Combine(ScriptDirectory, fileName);
            if (!File.Exists(path))
            {
                Debug.LogError("[LuaActivity] no script " + path);
                return;
            }
            try
            {
                _script.DoString(File.ReadAllText(path), null, fileName);
                _isInited = true;
            }
            catch (InterpreterException e)
            {
                Debug.LogError("[LuaActivity] " + e.DecoratedMessage);
            }
        }

        /// <summary>
        /// True once a script has loaded.
        /// </summary>
        public bool IsInited()
        {
            return _isInited;
        }

        /// <summary>
        /// Calls the loaded scripts' global function of that name, if they define one.
        /// </summary>
        public void CallMethod(string methodName)
        {
            if (!_isInited)
                return;
            var function = _script.Globals.Get(methodName);
            if (function.Type != DataType.Function)
                return;
            try
            {
                _script.Call(function);
            }
            catch (InterpreterException e)
            {
                Debug.LogError("[LuaActivity] " + methodName + ": " + e.DecoratedMessage);
            }
        }

        void ShowActivityTip(bool isShow)
        {
            var mainMenu = GetComponent<UIMainMenu>();
            if (mainMenu != null)
                mainMenu.TipActivityUISprite.enabled = isShow;
        }

        /// <summary>
        /// path is below the activity screen; nothing happens while the screen is not open.
        /// </summary>
        void SetActivityLabel(string path, string text)
        {
            var screen = GameObject.Find("UIManager/UIRoot/UIActivity");
            if (screen == null)
                return;
            var child = screen.transform.Find(path);
            if (child != null)
                child.GetComponent<UILabel>().text = text;
        }
    }
}
