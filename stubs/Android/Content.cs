// Stand-in for Mono.Android's Android.Content (with .PM and .Res), Android.OS and Android.Net:
// intents, assets read from the app's Assets folder, and the few values the app names.
namespace Android.Content
{
    public class Context
    {
        public Res.AssetManager Assets { get; } = new Res.AssetManager();
    }

    public class Intent
    {
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        internal readonly Type Component;
        readonly string action;
        readonly Net.Uri data;
        string type;
        readonly Dictionary<string, object> extras = new();

        /// <summary>
        /// The context argument is ignored. Android uses it to name the package of the component.
        /// </summary>
        public Intent(Context packageContext, Type type) => Component = type;
        public Intent(string action, Net.Uri uri = null)
        {
            this.action = action;
            data = uri;
        }

        public Intent PutExtra(string name, string value) => PutExtra(name, (object)value);
        public Intent PutExtra(string name, string[] value) => PutExtra(name, (object)value);
        Intent PutExtra(string name, object value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.GetValueOrDefault(name) as string;

        public Intent SetType(string type)
        {
            this.type = type;
            return this;
        }

        public override string ToString() => $"{action} {data}" + (type == null ? "" : " type=" + type)
            + string.Concat(extras.Select(e => $" {e.Key}={(e.Value is string[] list ? string.Join(",", list) : e.Value)}"));
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Device.AppDir, "Assets", fileName));
    }
}

namespace Android.OS
{
    /// <summary>
    /// Holds nothing, unlike Android's Bundle, which carries key-value state.
    /// </summary>
    public class Bundle { }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uriString;
        Uri(string uriString) => this.uriString = uriString;
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => uriString;
    }
}
