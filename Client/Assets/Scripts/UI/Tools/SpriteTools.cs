using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

namespace Assets.Scripts.UI.Tools
{
    /// <summary>
    /// Tints item frames and icon backgrounds by rarity: 1 green, 2 blue, 3 purple, 4 orange,
    /// 5 gold, and white for 0 (no rarity, e.g. money or experience).
    /// </summary>
    public class SpriteTools : SingletonBase<SpriteTools>
    {
        private SpriteTools()
        {
        }

        public void SetTextureColorByRarity(UITexture frame, byte rarity, UISprite frameColor)
        {
            var color = GetRarityColor(rarity);
            frame.color = color;
            frameColor.color = color;
        }

        public void SetIconBGByRarity(UISprite iconBg, byte rarity)
        {
            iconBg.color = GetRarityColor(rarity);
        }

        /// <summary>
        /// The same colours the sea war writes into its texts ([32FF00], [0ea8ef], [810081],
        /// [FF6600], [FAEB45]).
        /// </summary>
        internal static Color GetRarityColor(byte rarity)
        {
            switch (rarity)
            {
                case 1:
                    return new Color(0x32 / 255f, 1f, 0f);
                case 2:
                    return new Color(0x0e / 255f, 0xa8 / 255f, 0xef / 255f);
                case 3:
                    return new Color(0x81 / 255f, 0f, 0x81 / 255f);
                case 4:
                    return new Color(1f, 0x66 / 255f, 0f);
                case 5:
                    return new Color(0xfa / 255f, 0xeb / 255f, 0x45 / 255f);
                default:
                    return Color.white;
            }
        }
    }
}
