/*
 * Shows a floating skill-name label in white at size 30, tweens it from y -44 up to y 50 while
 * fading it, and destroys it through a coroutine.
 */
using System.Collections;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;


namespace Assets.Scripts.UI.Fight
{
	class FightSkillEffect : ExtendedMonoBehaviour
	{
		public void SetLabelString(string str)
		{
			UILabel label = gameObject.GetComponent<UILabel> ();
			label.text = str;
			label.fontSize = 30;
			label.color = Color.white;
			CommonUtility.AddTweenPosition (gameObject, new Vector3 (0, -44, 0), new Vector3 (0, 50, 0), 0f, 1.8f);
			CommonUtility.AddTweenAlpha (gameObject, 1f, 0f, 0.8f, 1f);
			StartCoroutine(WaitForDestory());
		}

		IEnumerator WaitForDestory()
		{
			// The object is destroyed 0.8 s after SetLabelString, whether or not its tweens have
			// finished.
			yield return new WaitForSeconds (0.8f);
			gameObject.SetActive (false);
			Object.Destroy (gameObject);
		}

	}
}
