// Stand-in for the Unity engine (UnityEngine assets): Shader, Material, Mesh, Texture, Sprite, TextAsset, AudioClip
// and TerrainData hold their values only; nothing is drawn or played.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Shader : Object
    {
        // Any name gives a shader of that name.
        public static Shader Find(string name) => new Shader { name = name };
    }

    // Colours and textures by property name; color is "_Color". An unset colour reads white.
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        // The renderer whose own copy this is (see Renderer.material).
        internal Renderer instanceOwner;

        public Material(Shader shader)
        {
        }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public void SetColor(string name, Color value) => colors[name] = value;

        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;

        public void SetTexture(string name, Texture value) => textures[name] = value;

        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        // The text of a file's UTF-8 bytes, without a byte order mark.
        public TextAsset(byte[] bytes)
        {
            text = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        }

        public string text { get; }
    }

    // Keeps only its vertices, copied in and out as arrays as Unity does; nothing reads normals or bounds.
    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0];

        // The filter whose own copy this is (see MeshFilter.mesh).
        internal MeshFilter instanceOwner;

        public Mesh()
        {
        }

        internal Mesh(Mesh source)
        {
            name = source.name;
            vertexArray = source.vertices;
        }

        public Vector3[] vertices
        {
            get => (Vector3[])vertexArray.Clone();
            set => vertexArray = (Vector3[])value.Clone();
        }

        public void RecalculateNormals()
        {
        }

        public void RecalculateBounds()
        {
        }
    }

    // A flat terrain.
    public class TerrainData : Object
    {
        public Vector3 size = new Vector3(1000f, 600f, 1000f);

        public Vector3 GetInterpolatedNormal(float x, float y) => Vector3.up;
    }
}
