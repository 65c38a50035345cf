using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using UnityEngine;
namespace Assets.Scripts.UI.Login
{
	/// <summary>
	/// Server list entry that reports its stored integer value when clicked.
	/// </summary>
	internal class ServerListItem : ExtendedMonoBehaviour
	{
		private UILabel _label;

		private UIButton _button;

		private int _value;

		public Color32 TextColor;

		public Action<int> Clicked;

		private void Awake()
		{
			this._label = base.gameObject.transform.Find("Label").GetComponent<UILabel>();
			this._button = base.GetComponent<UIButton>();
			this._button.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClicked)));
			// -1 stands for no value until SetCaptionAndValue is called.
			this._value = -1;
		}

		public void SetCaptionAndValue(string caption, int value)
		{
			this._label.text = CommonUtility.GetColoredTextString(caption, this.TextColor);
			this._value = value;
		}

		private void OnClicked()
		{
			// Copying the delegate first avoids a null call if the handler is cleared between the
			// check and the call.
			Action<int> clicked = this.Clicked;
			if (clicked != null)
			{
				clicked(this._value);
			}
		}
	}
}
