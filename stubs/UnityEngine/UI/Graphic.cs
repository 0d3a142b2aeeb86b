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

        Material _material;

        /// <summary>A blank material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (_material == null) _material = new Material { name = "Default UI Material" };
                return _material;
            }
        }

        public RectTransform rectTransform => transform as RectTransform ?? GetComponent<RectTransform>();
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float _fillAmount = 1f;

        public Sprite overrideSprite;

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
