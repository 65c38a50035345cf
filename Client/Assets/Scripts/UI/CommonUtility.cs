using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.UI.Tools;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// Helpers the screens share: NGUI colour markup, rarity stars and borders, daldedor attribute
    /// names and colours, equipment part names, and tweens added to an object.
    /// </summary>
    public static class CommonUtility
    {
        /// <summary>
        /// The text in NGUI colour markup, e.g. ("abc", "ff0000") gives "[ff0000]abc[-]".
        /// </summary>
        public static string GetColoredTextString(string text, string hexColor)
        {
            return string.Format("[{0}]{1}[-]", hexColor, text);
        }

        public static string GetColoredTextString(string text, Color color)
        {
            return GetColoredTextString(text, string.Format("{0:x2}{1:x2}{2:x2}",
                (int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255)));
        }

        public static string GetColoredTextString(string text, Color32 color)
        {
            return GetColoredTextString(text, string.Format("{0:x2}{1:x2}{2:x2}", color.r, color.g, color.b));
        }

        /// <summary>
        /// Shows the first count sprites (one star per rarity point) and hides the rest.
        /// </summary>
        public static void SetSpriteListEnable(List<UISprite> sprites, int count)
        {
            for (int i = 0; i < sprites.Count; i++)
            {
                sprites[i].enabled = i < count;
            }
        }

        /// <summary>
        /// Tints a border (its glow texture and its frame sprite) in the rarity's colour. The shader
        /// would shift the texture's hue; without one the texture takes the colour itself.
        /// </summary>
        public static void SetBorderColor(Shader hsbShader, UITexture border, UISprite frame, byte rarity)
        {
            var color = SpriteTools.GetRarityColor(rarity);
            border.color = color;
            frame.color = color;
        }

        /// <summary>
        /// Colours an attribute icon by hue, saturation and brightness (each 0 to 1), as the HSB
        /// shader would.
        /// </summary>
        public static void SetTextureHSB(UITexture texture, Shader hsbShader, Vector3 hsb)
        {
            texture.color = HsbToColor(hsb.x, hsb.y, hsb.z);
        }

        /// <summary>
        /// The hue, saturation and brightness of an attribute's colour.
        /// </summary>
        public static Vector3 GetHSB(DaldedorAttributes attribute)
        {
            switch (attribute)
            {
                case DaldedorAttributes.Fire:
                    return new Vector3(0f, 0.8f, 1f);
                case DaldedorAttributes.Water:
                    return new Vector3(0.58f, 0.8f, 1f);
                case DaldedorAttributes.Grass:
                    return new Vector3(0.33f, 0.8f, 0.9f);
                case DaldedorAttributes.Light:
                    return new Vector3(0.15f, 0.7f, 1f);
                case DaldedorAttributes.Darkness:
                    return new Vector3(0.78f, 0.7f, 0.7f);
                default:
                    return new Vector3(0f, 0f, 0.8f);
            }
        }

        public static string GetDaldedorAttribName(DaldedorAttributes attribute)
        {
            switch (attribute)
            {
                case DaldedorAttributes.Fire:
                    return "火".@_();
                case DaldedorAttributes.Water:
                    return "水".@_();
                case DaldedorAttributes.Grass:
                    return "草".@_();
                case DaldedorAttributes.Light:
                    return "光".@_();
                case DaldedorAttributes.Darkness:
                    return "暗".@_();
                default:
                    return "无".@_();
            }
        }

        public static Color GetColorByDaldedorAttributes(DaldedorAttributes attribute)
        {
            var hsb = GetHSB(attribute);
            return HsbToColor(hsb.x, hsb.y, hsb.z);
        }

        public static string GetEquipPartName(PlayerEquipmentPart part)
        {
            switch (part)
            {
                case PlayerEquipmentPart.MainHand:
                    return "武器".@_();
                case PlayerEquipmentPart.Head:
                    return "头盔".@_();
                case PlayerEquipmentPart.Breast:
                    return "衣服".@_();
                case PlayerEquipmentPart.Waist:
                    return "腰带".@_();
                case PlayerEquipmentPart.Finger:
                    return "戒指".@_();
                case PlayerEquipmentPart.Shoes:
                    return "鞋子".@_();
                case PlayerEquipmentPart.Neck:
                    return "项链".@_();
                case PlayerEquipmentPart.SubHand:
                    return "玉佩".@_();
                case PlayerEquipmentPart.Hand:
                    return "手镯".@_();
                case PlayerEquipmentPart.Leg:
                    return "下摆".@_();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A disabled button ignores clicks.
        /// </summary>
        public static void SetUiButtonActive(UIButton button, bool active)
        {
            button.isEnabled = active;
        }

        /// <summary>
        /// Shows the evolution glow of a daldedor's place in its race: the first evolution (2)
        /// shows the first effect, the second (3) the second, a base form neither.
        /// </summary>
        public static void SetDaldedorEffect(byte raceSerialNumber, GameObject firstEffect, GameObject secondEffect)
        {
            firstEffect.SetActive(raceSerialNumber == 2);
            secondEffect.SetActive(raceSerialNumber >= 3);
        }

        /// <summary>
        /// Shows the jewel sockets of a piece of equipment under the diamond object: socket
        /// JewelN is shown when opened, and its sprite when a jewel is set in it. Nothing shows
        /// when show is false or the slot is empty.
        /// </summary>
        public static void SetEquipDiamondInfo(GameObject diamond, bool show, PlayerEquipment equipment)
        {
            diamond.SetActive(show && equipment != null);
            if (!diamond.activeSelf)
            {
                return;
            }

            foreach (var jewel in equipment.JewelList.Values)
            {
                var socket = diamond.transform.Find("Jewel" + jewel.Position);
                if (socket == null)
                {
                    continue;
                }

                socket.gameObject.SetActive(jewel.IsOpened);
                socket.GetComponent<UISprite>().enabled = !string.IsNullOrEmpty(jewel.JewelItemId);
            }
        }

        public static TweenPosition AddTweenPosition(GameObject go, Vector3 from, Vector3 to, float delay, float duration)
        {
            var tween = go.AddComponent<TweenPosition>();
            tween.from = from;
            tween.to = to;
            SetTween(tween, delay, duration, UITweener.Style.Once);
            return tween;
        }

        public static TweenAlpha AddTweenAlpha(GameObject go, float from, float to, float delay, float duration,
            UITweener.Style style = UITweener.Style.Once)
        {
            var tween = go.AddComponent<TweenAlpha>();
            tween.from = from;
            tween.to = to;
            SetTween(tween, delay, duration, style);
            return tween;
        }

        /// <summary>
        /// updateTable asks NGUI to lay out the table holding the object as it scales; nothing is
        /// laid out by size here, so it has no effect.
        /// </summary>
        public static TweenScale AddTweenScale(GameObject go, Vector3 from, Vector3 to, float delay, float duration,
            UITweener.Style style = UITweener.Style.Once, bool updateTable = false)
        {
            var tween = go.AddComponent<TweenScale>();
            tween.from = from;
            tween.to = to;
            SetTween(tween, delay, duration, style);
            return tween;
        }

        private static void SetTween(UITweener tween, float delay, float duration, UITweener.Style style)
        {
            tween.delay = delay;
            tween.duration = duration;
            tween.style = style;
        }

        private static Color HsbToColor(float hue, float saturation, float brightness)
        {
            float h = (hue % 1f) * 6f;
            int sector = (int)h;
            float f = h - sector;
            float p = brightness * (1f - saturation);
            float q = brightness * (1f - saturation * f);
            float t = brightness * (1f - saturation * (1f - f));
            switch (sector)
            {
                case 0:
                    return new Color(brightness, t, p);
                case 1:
                    return new Color(q, brightness, p);
                case 2:
                    return new Color(p, brightness, t);
                case 3:
                    return new Color(p, q, brightness);
                case 4:
                    return new Color(t, p, brightness);
                default:
                    return new Color(brightness, p, q);
            }
        }
    }
}
