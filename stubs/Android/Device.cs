// Stand-in for an Android device: loads the app, starts its activities on one back stack and
// lets a person (on standard input) or a test (through the same public calls) use it.
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android
{
    public static class Device
    {
        // stands for the UI thread: each command and each RunOnUiThread runs under it
        internal static readonly object Ui = new object();
        static readonly List<Activity> backStack = new();
        static System.Type resource;
        internal static string AppDir;

        internal static string LayoutName(int id) => resource.GetNestedType("Layout").GetFields().First(f => (int)f.GetValue(null) == id).Name;
        internal static int IdOf(string name) => (int)resource.GetNestedType("Id").GetField(name).GetValue(null);

        // dotnet Mono.Android.dll PATH/TO/CyleZa.dll, then one command a line on standard input
        public static void Main(string[] args)
        {
            var app = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            Start(app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (words.FirstOrDefault())
                    {
                        case "show": Show(); break;
                        case "tap": Tap(words[1]); break;
                        case "type": Type(words[1], words.Length > 2 ? words[2] : ""); break;
                        case "pick": Pick(words[1], int.Parse(words[2])); break;
                        case "back": Back(); break;
                        default: Console.WriteLine("commands: show, tap ID, type ID TEXT, pick ID N, back"); break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
        }

        public static void Start(System.Type launcher)
        {
            lock (Ui)
            {
                AppDir = Path.GetDirectoryName(launcher.Assembly.Location);
                resource = launcher.Assembly.GetTypes().First(t => t.Name == "Resource");
                backStack.Clear();
                Open(new Intent(null, launcher));
            }
        }

        // an intent that names no activity of the app goes to "another app"
        internal static void Open(Intent intent)
        {
            if (intent.Component == null)
            {
                Console.WriteLine("intent: " + intent);
                return;
            }
            // Each activity gets only OnCreate here; Android follows it with OnStart and OnResume,
            // which this stub's Activity does not have.
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            backStack.Add(activity);
            activity.Create();
        }

        public static string Show()
        {
            lock (Ui)
            {
                var activity = backStack[^1];
                var screen = new StringBuilder($"== {activity.GetType().Name}: {activity.Title}\n");
                foreach (var view in WithId(activity.ContentView))
                {
                    screen.Append($"{view.IdName}: {Text(view)}\n");
                    if (view is ListView list)
                        for (int i = 0; i < list.Rows.Count; i++)
                            screen.Append($"  {i}: {string.Join(" | ", WithId(list.Rows[i]).Select(Text))}\n");
                }
                Console.Write(screen);
                return screen.ToString();
            }
        }

        public static void Tap(string id)
        {
            lock (Ui) Find(id).PerformClick();
        }

        public static void Type(string id, string text)
        {
            lock (Ui) ((EditText)Find(id)).Text = text;
        }

        public static void Pick(string id, int row)
        {
            lock (Ui) ((ListView)Find(id)).PerformItemClick(row);
        }

        public static void Back()
        {
            lock (Ui)
            {
                // The removed activity gets no callback, and the revealed one none of its own,
                // unlike Android's destroy, restart and resume calls.
                backStack.RemoveAt(backStack.Count - 1);
                if (backStack.Count > 0)
                {
                    backStack[^1].Fragment?.OnStart();   // the activity below starts again, and its fragment with it
                    Show();
                }
            }
        }

        static View Find(string id) => WithId(backStack[^1].ContentView).FirstOrDefault(v => v.IdName == id) ?? throw new ArgumentException("no view " + id);

        // the views with an id, in layout order; list rows stay inside their ListView
        static IEnumerable<View> WithId(View view)
        {
            var children = view is ViewGroup group && view is not ListView ? group.Children.SelectMany(WithId) : [];
            return view.IdName == null ? children : children.Prepend(view);
        }

        static string Text(View view) => view switch
        {
            CompoundButton button => (button.Checked ? "[x] " : "[ ] ") + button.Text,
            TextView text => text.Text,
            ImageView image => image.Drawable == null ? "[no image]" : "[image]",
            WebView web => web.Document,
            _ => ""
        };
    }
}
