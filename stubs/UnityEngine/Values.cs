// Stand-in for UnityEngine's value types: Vector2, Vector3, Quaternion, Color, Color32.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Quaternion
    {
        public float w;

        public static Quaternion identity
        {
            get { return new Quaternion { w = 1f }; }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1f;
        }

        public static Color red
        {
            get { return new Color(1f, 0f, 0f); }
        }

        public static Color green
        {
            get { return new Color(0f, 1f, 0f); }
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f); }
        }

        public static Color black
        {
            get { return new Color(0f, 0f, 0f); }
        }

        public static Color gray
        {
            get { return new Color(0.5f, 0.5f, 0.5f); }
        }
    }

    /// <summary>
    /// Unlike Unity's Color32, which also has an alpha byte, this stub has no a field.
    /// </summary>
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
    }
}
