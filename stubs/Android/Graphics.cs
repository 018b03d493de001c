// Stand-in for Mono.Android's Android.Graphics, Android.Graphics.Drawables, Java.Lang and Java.Net:
// images are fetched over HTTP and kept as the bytes read; none is decoded or drawn.
namespace Android.Graphics
{
    public class Bitmap
    {
        internal byte[] Bytes;
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeStream(Stream stream)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            // Any non-empty stream gives a Bitmap, even bytes that form no image; Android's
            // DecodeStream gives null for data it cannot decode.
            return buffer.Length == 0 ? null : new Bitmap { Bytes = buffer.ToArray() };
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable { }

    public class BitmapDrawable : Drawable
    {
        internal readonly Bitmap Bitmap;
        public BitmapDrawable(Bitmap bitmap) => Bitmap = bitmap;
    }
}

namespace Java.Lang
{
    public class Object
    {
        internal int Value;
        public static implicit operator Object(int value) => new Object { Value = value };
        public static explicit operator int(Object value) => value.Value;
    }
}

namespace Java.Net
{
    public class URL
    {
        static readonly HttpClient http = new HttpClient();
        readonly string spec;

        public URL(string spec) => this.spec = spec;

        public Stream OpenStream()
        {
            var response = http.Send(new HttpRequestMessage(HttpMethod.Get, spec));
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStream();
        }
    }
}
