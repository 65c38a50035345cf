/*
 * Drives one combatant's card on the fight screen. Awake looks up child widgets by name.
 * SetDaldeDorInfo fills the name, level and HP, and SetHp turns HP into the slider value and thumb
 * visibility. The dead flag set by SetDaldedorIsDead blocks SetHp until it is cleared. The effect
 * methods spawn prefabs under the card or its ChangeHP child, and the move and shake methods chain
 * position tweens through their finish callbacks.
 */
using System;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Utility;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;

namespace Assets.Scripts.UI.Fight
{
	public class FightDaldedorItem : ExtendedMonoBehaviour
	{
		public FightDaldedorInfo DaldedorInfo = new FightDaldedorInfo ();
		long MaxHp;
		long _currentHp;
		UITexture Icon;
		UILabel NameAndLevel;
		UISlider HPSlider;
		GameObject dead;
		GameObject Thumb;
		public GameObject ChangeHpParent;
		public GameObject BeAttackedPrefab;
		public GameObject AddHpEffectPrefab;
		public GameObject ChangeHPEffectPrefab;
		public GameObject SkillNameEffectPrefab;
		bool _thisDaldedorIsDead = false;

		void Awake()
		{
			// Each lookup needs a child with exactly this name; if one is missing, the .gameObject
			// access fails.
			Icon = gameObject.transform.FindChild ("Icon").gameObject.GetComponent<UITexture> ();
			NameAndLevel = gameObject.transform.FindChild ("NameLevel").gameObject.GetComponent<UILabel> ();
            HPSlider = gameObject.transform.FindChild("Progress Bar").gameObject.GetComponent<UISlider>();
			dead = gameObject.transform.FindChild ("dead").gameObject;
			Thumb = HPSlider.transform.FindChild ("Thumb").gameObject;
			// ChangeHpParent is public, but this line replaces any value set in the inspector with
			// the ChangeHP child.
			ChangeHpParent = gameObject.transform.FindChild ("ChangeHP").gameObject;
		}

		public void SetDaldeDorInfo(FightDaldedorInfo Info, long currentHp)
		{
			// Info is stored before the null check. Passing null clears DaldedorInfo but leaves
			// the previous label, MaxHp and HP on screen.
			DaldedorInfo = Info;
			if(DaldedorInfo == null)
			{
				return;
			}
			NameAndLevel.text = string.Format("{0}LV.{1}", DaldedorInfo.Name, DaldedorInfo.Level);
			MaxHp = DaldedorInfo.MaxHp;
			_currentHp = currentHp;
			// The thumb and dead state are reset first, so a reused card starts alive before
			// currentHp is checked.
			Thumb.SetActive (false);
			_thisDaldedorIsDead = false;
			dead.SetActive (false);
			// Zero HP marks the card dead before SetHp runs. SetHp then returns early, so the
			// slider keeps the 0 set here.
			if(_currentHp == 0)
			{
				SetDaldedorIsDead(true);
			}
			SetHp(_currentHp);
		}
		//设置死亡
		public void SetDaldedorIsDead(bool isDead)
		{
			if(isDead)
			{
				// Clearing the flag later does not restore HP or the slider, so a revive must be
				// followed by SetHp.
				_currentHp = 0;
				HPSlider.value = 0;
				dead.SetActive(true);
				_thisDaldedorIsDead = true;
				Thumb.SetActive(false);
			}
			else
			{
				dead.SetActive(false);
				_thisDaldedorIsDead = false;			
			}
		}
        public void SetHp(long hp)
        {
            // While fainted, HP updates are ignored until SetDaldedorIsDead(false).
            if (_thisDaldedorIsDead)
            {
                return;
            }
            _currentHp = hp;
            // MaxHp comes from SetDaldeDorInfo. If it is zero the division yields NaN or infinity
            // rather than throwing.
            HPSlider.value = (float)_currentHp / (float)MaxHp;
			// The thumb shows only when the ratio is strictly between 0 and 0.94. For example,
			// 50/100 = 0.5 shows it, while 95/100 = 0.95, 0 or negative HP hide it.
			if ((float)_currentHp / (float)MaxHp < 0.94f && (float)_currentHp / (float)MaxHp > 0)
			{
				Thumb.SetActive(true);
			}
			else
			{
				Thumb.SetActive(false);
			}
        }

		/// <summary>
		/// Returns the icon widget itself, so the caller can assign a texture to it.
		/// </summary>
		public UITexture SetIconTexture()
		{
			return Icon;
		}

		public void PlayBeAttackedAni()
		{
			// The hit effect is parented to this card at the icon's local position, with its scale
			// reset to one.
			Vector3 pos = Icon.gameObject.transform.localPosition;
			GameObject go = Instantiate (BeAttackedPrefab) as GameObject;
			go.transform.parent = gameObject.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = pos;
		}
        public void PlayAddHpAni()
        {
			Vector3 pos = Icon.gameObject.transform.localPosition;
			GameObject go = Instantiate(AddHpEffectPrefab) as GameObject;
            go.transform.parent = gameObject.transform;
            go.transform.localScale = Vector3.one;
			go.transform.localPosition = pos;
        }

		//播放HP变化效果
		public void PlayerChangeHpNum(long change, bool critical = false)
		{
			// The prefab must carry a FightChangeHpEffect, which receives the amount and the
			// critical flag.
			GameObject go = Instantiate (ChangeHPEffectPrefab) as GameObject;
			go.transform.parent = ChangeHpParent.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.GetComponent<FightChangeHpEffect> ().SetHp (change, critical);
		}

		//显示技能名字
		public void ShowSkillEffect(string skillName)
		{
			GameObject go = Instantiate (SkillNameEffectPrefab) as GameObject;
			go.transform.parent = ChangeHpParent.transform;
			go.transform.localScale = Vector3.one;
			// The y of -44 matches the start point of FightSkillEffect's rise tween.
			go.transform.localPosition = new Vector3(0, -44, 0);
			go.GetComponent<FightSkillEffect> ().SetLabelString (skillName);
		}

		/// <summary>
		/// Tweens 30 units left over 0.1 s. With reset false, the finish handler calls
		/// MoveToRight(0, true), which moves 30 back from the end point. With reset true, no
		/// handler is set and the chain stops.
		/// </summary>
		public void MoveToLeft(float delay = 0f, bool reset = false)
		{
			var moveLeftAni = gameObject.transform.localPosition;
			TweenPosition tween = CommonUtility.AddTweenPosition(gameObject, moveLeftAni, new Vector3(moveLeftAni.x - 30, moveLeftAni.y, moveLeftAni.z), delay, 0.1f);
			if(!reset)
				tween.SetOnFinished(OnMoveToLeftFinished);
		}
		
		public void OnMoveToLeftFinished()
		{
			MoveToRight(0, true);
		}
		
		public void OnMoveToRightFinished()
		{
			MoveToLeft(0, true);
		}
		
		public void MoveToRight(float delay = 0f, bool reset = false)
		{
			var moveToRightAni = gameObject.transform.localPosition;
			TweenPosition tween = CommonUtility.AddTweenPosition(gameObject, moveToRightAni, new Vector3(moveToRightAni.x + 30, moveToRightAni.y, moveToRightAni.z), delay, 0.1f);
			if(!reset)
				tween.SetOnFinished(OnMoveToRightFinished);
		}
		
		/// <summary>
		/// Plays the heal effect only; the displayed HP changes only through SetHp.
		/// </summary>
		public void RecoverHp() 
		{
			PlayAddHpAni();
		}

		/// <summary>
		/// The callback fires only after the whole shake ends. The hit effect starts at once,
		/// without waiting for delay.
		/// </summary>
		public void BeAttacked(FightShowInfoArgs args, FightDaldedorItem daldedor, Action<FightShowInfoArgs, FightDaldedorItem> action = null, float delay = 0f)
		{
			ShakeToleft (args, daldedor, true, delay, action);
			PlayBeAttackedAni ();
		}

		/// <summary>
		/// Shake trace from x = 100: this call moves to 75 after delay, ShakeToRight moves to 125,
		/// and the closing ShakeToleft returns to 100. Each step takes 0.05 s, and the callback
		/// runs last.
		/// </summary>
		void ShakeToleft (FightShowInfoArgs args, FightDaldedorItem daldedor, bool isBegin = true, float delay = 0f, Action<FightShowInfoArgs, FightDaldedorItem> callback = null)
		{
			var moveToRightAni = gameObject.transform.localPosition;
			TweenPosition tween = CommonUtility.AddTweenPosition(gameObject, moveToRightAni, new Vector3(moveToRightAni.x  - 25, moveToRightAni.y, moveToRightAni.z), delay, 0.05f);
			if(isBegin)
			{
				tween.SetOnFinished(()=>{
					ShakeToRight(args, daldedor, false, 0f, callback);
				});
			}
			else
			{
				tween.SetOnFinished(()=>{
					if(callback != null)
						callback(args, daldedor);
				});
			}
		}


		void ShakeToRight (FightShowInfoArgs args, FightDaldedorItem daldedor, bool isBegin = true, float delay = 0f, Action<FightShowInfoArgs, FightDaldedorItem> callback = null)
		{
			var moveToRightAni = gameObject.transform.localPosition;
			TweenPosition tween = CommonUtility.AddTweenPosition(gameObject, moveToRightAni, new Vector3(moveToRightAni.x  + 50, moveToRightAni.y, moveToRightAni.z), 0f, 0.05f);
			tween.SetOnFinished(()=>{
				ShakeToleft(args, daldedor, false, 0f, callback);
			});
		}

        private void OnDestroy()
        {

        }
	}
}
