// Stand-in for the Unity engine (not available here): renderers, materials, textures, fonts and text meshes. Nothing is drawn; they keep their state.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader here, never null; Unity returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Shader shader { get; set; }

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            shader = source.shader;
        }

        /// <summary>
        /// Only "_Color" has an effect in this stub; Unity sets whatever colour property the name
        /// picks.
        /// </summary>
        public void SetColor(string name, Color color)
        {
            if (name == "_Color")
            {
                this.color = color;
            }
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        /// <summary>
        /// Bytes are read as RGBA whatever the format, and short data just leaves the remaining
        /// pixels; Unity throws when the array is too small.
        /// </summary>
        public void LoadRawTextureData(byte[] data)
        {
            for (int i = 0; i < pixels.Length && i * 4 + 3 < data.Length; i++)
            {
                pixels[i] = new Color(data[i * 4] / 255f, data[i * 4 + 1] / 255f, data[i * 4 + 2] / 255f, data[i * 4 + 3] / 255f);
            }
        }

        /// <summary>
        /// Empty: nothing is uploaded, unlike Unity, which sends the pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot is dropped here; in Unity it sets the sprite's origin.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class Font : Object
    {
        private Material fontMaterial;

        public Material material
        {
            get { return fontMaterial ?? (fontMaterial = new Material { name = name }); }
        }
    }

    public class Renderer : Component
    {
        private Material instanceMaterial;

        public bool enabled { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public bool useLightProbes { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        private Material shared;

        public Material sharedMaterial
        {
            get { return shared; }
            set
            {
                shared = value;
                instanceMaterial = null;
            }
        }

        // Reading it gives this renderer its own copy, as in Unity.
        public Material material
        {
            get
            {
                if (instanceMaterial == null)
                {
                    shared = instanceMaterial = shared == null ? new Material() : new Material(shared);
                }
                return instanceMaterial;
            }
            set { sharedMaterial = value; }
        }

        // The world box around the mesh: a text's size from its characters, else a unit square.
        public Bounds bounds
        {
            get
            {
                TextMesh text = GetComponent<TextMesh>();
                Bounds local = text != null ? text.LocalBounds() : new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f));
                Transform t = transform;
                Bounds world = new Bounds(t.TransformPoint(local.min), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    world.Encapsulate(t.TransformPoint(new Vector3((i & 1) == 0 ? local.min.x : local.max.x, (i & 2) == 0 ? local.min.y : local.max.y, (i & 4) == 0 ? local.min.z : local.max.z)));
                }
                return world;
            }
        }

        internal override Component CloneComponent()
        {
            Renderer copy = (Renderer)base.CloneComponent();
            copy.instanceMaterial = null;
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class GUITexture : Behaviour
    {
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture { get; set; }
    }

    public class TextMesh : Component
    {
        // A line is this many local units high and a character about half as wide.
        internal const float LineHeight = 10f;

        public string text { get; set; } = "";
        public Font font { get; set; }
        public Color color { get; set; } = Color.white;
        public TextAnchor anchor { get; set; } = TextAnchor.UpperLeft;
        public TextAlignment alignment { get; set; } = TextAlignment.Left;

        internal Bounds LocalBounds()
        {
            string[] lines = (text ?? "").Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                longest = System.Math.Max(longest, line.Length);
            }
            Vector3 size = new Vector3(longest * LineHeight * 0.5f, lines.Length * LineHeight, 0f);
            int column = (int)anchor % 3;
            int row = (int)anchor / 3;
            Vector3 center = new Vector3(size.x * (0.5f - column * 0.5f), size.y * (row * 0.5f - 0.5f), 0f);
            return new Bounds(center, size);
        }
    }
}
