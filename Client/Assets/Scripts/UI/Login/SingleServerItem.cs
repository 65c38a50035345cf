/*
 * A server button that shows a name and tag. It raises Clicked with its index only when the server
 * is marked open; until SetNameAndTag runs, `_open` is false and clicks are ignored.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using UnityEngine;
namespace Assets.Scripts.UI.Login
{
	internal class SingleServerItem : ExtendedMonoBehaviour
	{
		private UILabel _name;

		private UILabel _tag;

		private UIButton _button;

		private int _index;

		private bool _open;

		public event Action<int> Clicked;

		private void Awake()
		{
			_name = transform.Find("lblName").GetComponent<UILabel>();
			_tag = transform.Find("lblTag").GetComponent<UILabel>();
			_button = GetComponent<UIButton>();
			_button.onClick.Add(new EventDelegate(OnClicked));
		}

		public void SetNameAndTag(int index, string serverName, string serverTag, bool open)
		{
			_index = index;
			_name.text = serverName;
			_tag.text = serverTag;
			_open = open;
		}

		private void OnClicked()
		{
			// Clicks on a server that is not open are dropped without notifying any handler.
			if (!_open)
			{
				return;
			}
			Action<int> clicked = Clicked;
			if (clicked != null)
			{
				clicked(_index);
			}
		}
	}
}
