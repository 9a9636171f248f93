// Stand-in for the Unity engine (UnityEngine assets): Material, Shader, Mesh, Texture, Sprite, TextAsset,
// AudioClip and TerrainData hold their values only; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>There are no shader files here: any name gives a shader of that name.</summary>
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    /// <summary>Keeps colours, textures and floats by property name; "_Color" is color and "_MainTex" is mainTexture.</summary>
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>The renderer that made this copy through Renderer.material (it keeps using it).</summary>
        internal Renderer instanceOwner;

        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            name = source.name;
            shader = source.shader;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        /// <summary>White for a colour never set.</summary>
        public Color GetColor(string name)
        {
            Color c;
            return colors.TryGetValue(name, out c) ? c : Color.white;
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture t;
            return textures.TryGetValue(name, out t) ? t : null;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float f;
            return floats.TryGetValue(name, out f) ? f : 0f;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds; 0 for the placeholder clips (their sound never ends by itself).</summary>
        public float length;
    }

    public class TextAsset : Object
    {
        byte[] data;
        string content;

        public TextAsset()
            : this("")
        {
        }

        public TextAsset(string text)
        {
            content = text ?? "";
        }

        /// <summary>Made from a file's raw bytes (a stand-in addition for Resources.Load); text is their UTF-8 reading.</summary>
        public TextAsset(byte[] bytes)
        {
            data = bytes ?? new byte[0];
        }

        public string text
        {
            get
            {
                if (content == null)
                {
                    content = new UTF8Encoding(false).GetString(data);
                    // A byte order mark is not part of the text.
                    if (content.Length > 0 && content[0] == '\uFEFF')
                    {
                        content = content.Substring(1);
                    }
                }
                return content;
            }
        }

        public byte[] bytes
        {
            get
            {
                if (data == null)
                {
                    data = Encoding.UTF8.GetBytes(content);
                }
                return (byte[])data.Clone();
            }
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>Vertices, normals and triangles, copied in and out as arrays as Unity does.</summary>
    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0];
        Vector3[] normalArray = new Vector3[0];
        int[] triangleArray = new int[0];
        Bounds meshBounds;

        /// <summary>The filter that made this copy through MeshFilter.mesh (it keeps using it).</summary>
        internal MeshFilter instanceOwner;

        public Mesh()
        {
        }

        internal Mesh(Mesh source)
        {
            name = source.name;
            vertexArray = (Vector3[])source.vertexArray.Clone();
            normalArray = (Vector3[])source.normalArray.Clone();
            triangleArray = (int[])source.triangleArray.Clone();
            meshBounds = source.meshBounds;
        }

        public Vector3[] vertices
        {
            get { return (Vector3[])vertexArray.Clone(); }
            set
            {
                vertexArray = value != null ? (Vector3[])value.Clone() : new Vector3[0];
                RecalculateBounds();
            }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])normalArray.Clone(); }
            set { normalArray = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
        }

        public int[] triangles
        {
            get { return (int[])triangleArray.Clone(); }
            set
            {
                triangleArray = value != null ? (int[])value.Clone() : new int[0];
                RecalculateBounds();
            }
        }

        public int vertexCount
        {
            get { return vertexArray.Length; }
        }

        public Bounds bounds
        {
            get { return meshBounds; }
            set { meshBounds = value; }
        }

        /// <summary>Each vertex normal is the normalised sum of the (area-weighted) normals of the triangles using it.</summary>
        public void RecalculateNormals()
        {
            Vector3[] sums = new Vector3[vertexArray.Length];
            for (int i = 0; i + 2 < triangleArray.Length; i += 3)
            {
                int a = triangleArray[i], b = triangleArray[i + 1], c = triangleArray[i + 2];
                Vector3 face = Vector3.Cross(vertexArray[b] - vertexArray[a], vertexArray[c] - vertexArray[a]);
                sums[a] += face;
                sums[b] += face;
                sums[c] += face;
            }
            for (int i = 0; i < sums.Length; i++)
            {
                sums[i] = sums[i].normalized;
            }
            normalArray = sums;
        }

        public void RecalculateBounds()
        {
            if (vertexArray.Length == 0)
            {
                meshBounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Vector3 min = vertexArray[0];
            Vector3 max = vertexArray[0];
            for (int i = 1; i < vertexArray.Length; i++)
            {
                min = Vector3.Min(min, vertexArray[i]);
                max = Vector3.Max(max, vertexArray[i]);
            }
            Bounds b = new Bounds();
            b.SetMinMax(min, max);
            meshBounds = b;
        }
    }

    [Serializable]
    public struct Bounds
    {
        Vector3 m_Center;
        Vector3 m_Extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Extents = size * 0.5f;
        }

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
        public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
        public Vector3 min { get { return m_Center - m_Extents; } }
        public Vector3 max { get { return m_Center + m_Extents; } }

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            m_Extents = (max - min) * 0.5f;
            m_Center = min + m_Extents;
        }

        public void Encapsulate(Vector3 point)
        {
            SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
        }

        public bool Contains(Vector3 point)
        {
            Vector3 lo = min, hi = max;
            return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
        }

        public override string ToString()
        {
            return "Center: " + m_Center + ", Extents: " + m_Extents;
        }
    }

    /// <summary>A flat terrain: every height is 0 and every normal points up.</summary>
    public class TerrainData : Object
    {
        public Vector3 size = new Vector3(1000f, 600f, 1000f);

        /// <summary>x and y are 0..1 across the terrain.</summary>
        public Vector3 GetInterpolatedNormal(float x, float y)
        {
            return Vector3.up;
        }

        public float GetInterpolatedHeight(float x, float y)
        {
            return 0f;
        }

        public float GetHeight(int x, int y)
        {
            return 0f;
        }
    }
}
