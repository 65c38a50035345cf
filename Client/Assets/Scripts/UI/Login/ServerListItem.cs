/*
 * A clickable list entry that shows a colored caption and passes its stored integer value to the
 * Clicked callback. Clicks made before SetCaptionAndValue pass -1.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using UnityEngine;
namespace Assets.Scripts.UI.Login
{
	internal class ServerListItem : ExtendedMonoBehaviour
	{
		private UILabel _label;

		private UIButton _button;

		private int _value;

		public Color32 TextColor;

		public Action<int> Clicked;

		private void Awake()
		{
			_label = gameObject.transform.Find("Label").GetComponent<UILabel>();
			_button = GetComponent<UIButton>();
			_button.onClick.Add(new EventDelegate(OnClicked));
			_value = -1;
		}

		public void SetCaptionAndValue(string caption, int value)
		{
			_label.text = CommonUtility.GetColoredTextString(caption, TextColor);
			_value = value;
		}

		private void OnClicked()
		{
			// The delegate is copied to a local before the null check, so the check and the call
			// use the same delegate.
			Action<int> clicked = Clicked;
			if (clicked != null)
			{
				clicked(_value);
			}
		}
	}
}
