/*
 * Counts down a fight timer on screen, one coroutine step per second, each step starting the next.
 * Awake reads the start value and the fixed interval from FightLogic once. Callers run
 * StartCountDown as a coroutine, and each step also adds a ping-pong alpha tween to the sprite.
 */
using System.Collections;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

namespace Assets.Scripts.UI.Fight
{
	public class UICountDown : ExtendedMonoBehaviour
	{
		UILabel timeLabel;
		UISprite searchUISprite;
		int FixedTime;
		int _startTime;
		void Awake()
		{
			timeLabel = gameObject.transform.FindChild("Label").GetComponent<UILabel>();
			searchUISprite = gameObject.transform.FindChild("Sprite").GetComponent<UISprite>();

			FixedTime = GameManager.Instance.FightLogic.FightTimeInterval;
			_startTime = GameManager.Instance.FightLogic.Timer;
		}

		/// <summary>
		/// Trace from 2: the label shows 2 and then 1, each followed by a one-second wait. It then
		/// shows 0, resets the timer and hides the object.
		/// </summary>
		public IEnumerator StartCountDown()
		{
			gameObject.SetActive(true );
			timeLabel.text = _startTime.ToString();
			CommonUtility.AddTweenAlpha(searchUISprite.gameObject, 1, 0.6f, 0f, 0.5f, UITweener.Style.PingPong);

			if(_startTime <= 0) 
			{
				// Later runs start from FightTimeInterval, not from the Timer value read in Awake.
				_startTime = FixedTime;
				gameObject.SetActive(false);
				yield break;
			}

			--_startTime;
            yield return new WaitForSeconds(1);
			if (_startTime >= 0)
			{
				StartCoroutine(StartCountDown());
			}

		}

        private void OnDestroy()
        {

        }
	}
}
