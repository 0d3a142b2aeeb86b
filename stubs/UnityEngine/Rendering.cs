// Stand-in for the Unity engine (headless): sprites, textures, materials, shaders and renderers. Nothing
// is drawn; they keep what the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Image asset; a blank placeholder here.</summary>
    public class Sprite : Object { }

    /// <summary>Texture asset (cursor images); a blank placeholder here.</summary>
    public class Texture2D : Object { }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        /// <summary>A stable number for a property name, the same for every call with that name.</summary>
        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id))
                {
                    id = ids.Count + 1;
                    ids[name] = id;
                }
                return id;
            }
        }
    }

    /// <summary>Material asset keeping the float properties set on it.</summary>
    public class Material : Object
    {
        Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material() { }

        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { floats[nameID] = value; }

        // Host interface: the last value set for a property, 0 before.
        public float GetFloat(string name) =>
            floats.TryGetValue(Shader.PropertyToID(name), out float v) ? v : 0f;
    }

    public class Renderer : Component
    {
        Material _material;

        /// <summary>This renderer's material; a blank one is made on first use.</summary>
        public Material material
        {
            get
            {
                if (_material == null) _material = new Material { name = "Default-Material" };
                return _material;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
