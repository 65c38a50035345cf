// Stand-in for Unity's asset types: Texture, Texture2D (blank; no art ships) and Shader (UIBase.HSBShader's type).
namespace UnityEngine
{
    public class Texture : Object
    {
        internal Texture()
        {
        }
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D()
        {
        }
    }

    public sealed class Shader : Object
    {
        internal Shader()
        {
        }
    }
}
