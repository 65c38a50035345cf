using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using UnityEngine;
namespace Assets.Scripts.UI.Login
{
	/// <summary>
	/// Server entry that reports its index on click, but only while marked open.
	/// </summary>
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
			this._name = base.transform.Find("lblName").GetComponent<UILabel>();
			this._tag = base.transform.Find("lblTag").GetComponent<UILabel>();
			this._button = base.GetComponent<UIButton>();
			this._button.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClicked)));
		}

		/// <summary>
		/// The open flag decides whether clicks are passed on; name and tag are shown as given.
		/// </summary>
		public void SetNameAndTag(int index, string n, string t, bool open)
		{
			this._index = index;
			this._name.text = n;
			this._tag.text = t;
			this._open = open;
		}

		private void OnClicked()
		{
			// Clicks on closed servers are ignored without any feedback.
			if (!this._open)
			{
				return;
			}
			// Copying the event delegate first avoids a null call if the last subscriber leaves
			// between the check and the call.
			Action<int> clicked = this.Clicked;
			if (clicked != null)
			{
				clicked(this._index);
			}
		}
	}
}
