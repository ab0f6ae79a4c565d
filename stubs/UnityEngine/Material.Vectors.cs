// Stand-in for UnityEngine.Material (Unity engine), part 3: vector and int properties. As in Unity, a vector
// shares its slot with the colour of the same name, and an int is stored as a float.
namespace UnityEngine
{
    public partial class Material
    {
        public void SetVector(string name, Vector4 value) => SetColor(name, new Color(value.x, value.y, value.z, value.w));
        public Vector4 GetVector(string name) { Color c = GetColor(name); return new Vector4(c.r, c.g, c.b, c.a); }
        public void SetInt(string name, int value) => SetFloat(name, value);
        public int GetInt(string name) => (int)GetFloat(name);
    }
}
