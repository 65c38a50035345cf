using System.Collections;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

namespace Assets.Scripts.UI.Fight
{
    /// <summary>
    /// The number that floats up from a fighter when its HP changes: red for a loss, green for a
    /// gain, larger for a critical hit; it removes itself after 0.8s, as the skill name does.
    /// </summary>
    class FightChangeHpEffect : ExtendedMonoBehaviour
    {
        public void SetHp(long change, bool critical)
        {
            UILabel label = gameObject.GetComponent<UILabel>();
            label.text = change > 0 ? "+" + change : change.ToString();
            label.color = change < 0 ? Color.red : Color.green;
            label.fontSize = critical ? 40 : 30;
            CommonUtility.AddTweenPosition(gameObject, Vector3.zero, new Vector3(0, 60, 0), 0f, 0.8f);
            CommonUtility.AddTweenAlpha(gameObject, 1f, 0f, 0.5f, 0.3f);
            StartCoroutine(WaitForDestory());
        }

        IEnumerator WaitForDestory()
        {
            yield return new WaitForSeconds(0.8f);
            gameObject.SetActive(false);
            Object.Destroy(gameObject);
        }
    }
}
