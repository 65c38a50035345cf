/*
 * Plays a short appear effect on its own GameObject: a 0.2-second widen-and-fade-in, then after a
 * wait it clears the sprite, collapses and hides the object and runs an optional callback.
 * UIFightWindow uses it for its begin, win and lose sprite.
 */
namespace Assets.Scripts.UI.Fight
{
    using System;
    using System.Collections;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

    /// <summary>
    /// UIFightEffect used for fight start showing and game over showing. 
    /// </summary>
    internal class UIFightEffect : ExtendedMonoBehaviour
    {
        /// <summary>
        /// Play the tween.
        /// </summary>
        /// <param name="waitSecond">Wait seconds.</param>
        /// <param name="callback">Callback after destory.</param>
        public void PlayTween(float waitSecond = 1.0f, Action callback = null)
        {
            // Scale starts at x = 0, so the sprite widens out from a vertical line. WaitForDestory
            // later restores that collapsed scale, so the next PlayTween starts from the same
            // state.
            CommonUtility.AddTweenScale(this.gameObject, new UnityEngine.Vector3(0, 1, 1), new UnityEngine.Vector3(1, 1, 1), 0, 0.2f, UITweener.Style.Once, false);
            CommonUtility.AddTweenAlpha(this.gameObject, 0, 1, 0, 0.2f, UITweener.Style.Once);
            StartCoroutine(WaitForDestory(waitSecond, callback));
        }

        private IEnumerator WaitForDestory(float waitSecond, Action callback = null)
        { 
            yield return new UnityEngine.WaitForSeconds(waitSecond);
            this.gameObject.GetComponent<UISprite>().spriteName = string.Empty;
            this.gameObject.transform.localScale = new UnityEngine.Vector3(0, 1, 1);
            this.gameObject.SetActive(false);
            if (callback != null)
                callback();
        }
    }
}
