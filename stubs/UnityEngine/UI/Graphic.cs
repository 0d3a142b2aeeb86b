// Stand-in for the Unity engine (headless): UI graphics (Graphic, Image, Text). Nothing is
// drawn; they keep what the game sets.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        Material _material;

        /// <summary>The material set, or a blank one made on first use.</summary>
        public Material material
        {
            get
            {
                if (_material == null) _material = new Material { name = "Default UI Material" };
                return _material;
            }
            set => _material = value;
        }

        public RectTransform rectTransform => transform as RectTransform ?? GetComponent<RectTransform>();
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float _fillAmount = 1f;
        Sprite _overrideSprite;

        public Sprite sprite;

        /// <summary>Shown instead of sprite when set; reading it gives the sprite shown.</summary>
        public Sprite overrideSprite
        {
            get => _overrideSprite != null ? _overrideSprite : sprite;
            set => _overrideSprite = value;
        }

        /// <summary>0..1; values outside are clamped.</summary>
        public float fillAmount
        {
            get => _fillAmount;
            set => _fillAmount = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }
}
