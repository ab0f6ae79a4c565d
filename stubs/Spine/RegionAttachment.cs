// Stand-in for the Spine runtime (spine-csharp): a textured quad attached to a bone; computes its corners and UVs.
using System;

namespace Spine
{
    public abstract class Attachment
    {
        protected Attachment(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            Name = name;
        }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    /// <summary>Corners are kept in the order bottom-left, upper-left, upper-right, bottom-right.</summary>
    public class RegionAttachment : Attachment
    {
        public const int BLX = 0, BLY = 1, ULX = 2, ULY = 3, URX = 4, URY = 5, BRX = 6, BRY = 7;

        readonly float[] offset = new float[8], uvs = new float[8];

        public RegionAttachment(string name) : base(name)
        {
            ScaleX = ScaleY = 1;
            R = G = B = A = 1;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Rotation { get; set; }
        public float ScaleX { get; set; }
        public float ScaleY { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float R { get; set; }
        public float G { get; set; }
        public float B { get; set; }
        public float A { get; set; }
        public string Path { get; set; }
        public object RendererObject { get; set; }
        public float RegionOffsetX { get; set; }
        public float RegionOffsetY { get; set; }
        public float RegionWidth { get; set; }
        public float RegionHeight { get; set; }
        public float RegionOriginalWidth { get; set; }
        public float RegionOriginalHeight { get; set; }
        public float[] Offset { get { return offset; } }
        public float[] UVs { get { return uvs; } }

        /// <summary>Places the packed region inside the attachment's Width x Height box (centred on X, Y),
        /// then scales and rotates it. Without region sizes the region fills the whole box.</summary>
        public void UpdateOffset()
        {
            float sx = RegionOriginalWidth > 0 ? Width / RegionOriginalWidth : 0;
            float sy = RegionOriginalHeight > 0 ? Height / RegionOriginalHeight : 0;
            float left = -Width / 2 + RegionOffsetX * sx;
            float bottom = -Height / 2 + RegionOffsetY * sy;
            float right = sx > 0 ? left + RegionWidth * sx : Width / 2;
            float top = sy > 0 ? bottom + RegionHeight * sy : Height / 2;
            left *= ScaleX; right *= ScaleX; bottom *= ScaleY; top *= ScaleY;
            double radians = Rotation * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            Corner(BLX, left, bottom, cos, sin);
            Corner(ULX, left, top, cos, sin);
            Corner(URX, right, top, cos, sin);
            Corner(BRX, right, bottom, cos, sin);
        }

        void Corner(int i, float x, float y, float cos, float sin)
        {
            offset[i] = x * cos - y * sin + X;
            offset[i + 1] = x * sin + y * cos + Y;
        }

        /// <summary>(u, v) is the region's top-left in the atlas and (u2, v2) its bottom-right. A rotated
        /// region is stored turned a quarter clockwise, so the image's top-left sits at the atlas top-right.</summary>
        public void SetUVs(float u, float v, float u2, float v2, bool rotate)
        {
            if (rotate)
            {
                Uv(BLX, u, v); Uv(ULX, u2, v); Uv(URX, u2, v2); Uv(BRX, u, v2);
            }
            else
            {
                Uv(BLX, u, v2); Uv(ULX, u, v); Uv(URX, u2, v); Uv(BRX, u2, v2);
            }
        }

        void Uv(int i, float u, float v)
        {
            uvs[i] = u;
            uvs[i + 1] = v;
        }

        /// <summary>Writes the four corners through the bone's world transform, stride floats apart from offset.</summary>
        public void ComputeWorldVertices(Bone bone, float[] worldVertices, int offset, int stride)
        {
            for (int i = 0; i < 4; i++)
            {
                float x = this.offset[i * 2], y = this.offset[i * 2 + 1];
                worldVertices[offset + i * stride] = x * bone.A + y * bone.B + bone.WorldX;
                worldVertices[offset + i * stride + 1] = x * bone.C + y * bone.D + bone.WorldY;
            }
        }
    }
}
