// Stand-in for Mono.Android's Android.Views, Android.Widget, Android.Webkit and Android.Text:
// views inflated from the app's layout files, lists filled through their adapters. Nothing is drawn.
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Android.Views
{
    public enum ScrollbarStyles { InsideOverlay = 0 }

    public class View
    {
        internal string IdName;
        internal ViewGroup Parent;

        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public event EventHandler Click;

        internal virtual void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new();

        public void AddView(View child)
        {
            Children.Add(child);
            child.Parent = this;
        }

        public override View FindViewById(int id) => base.FindViewById(id) ?? Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
    }

    public class LayoutInflater
    {
        static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Create(XElement.Load(Path.Combine(Device.AppDir, "Resources", "layout", Device.LayoutName(resource) + ".axml")));
            if (attachToRoot)
                root.AddView(view);
            // Returns the inflated view even when it was attached to root; Android returns root in
            // that case.
            return view;
        }

        static View Create(XElement element)
        {
            var type = typeof(View).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t));
            var view = (View)Activator.CreateInstance(type);
            // Only the id and text attributes are read. Sizes, layout and every other attribute
            // are ignored.
            string id = (string)element.Attribute(Android + "id");
            if (id != null)
            {
                view.IdName = id.Substring(id.IndexOf('/') + 1);
                view.Id = Device.IdOf(view.IdName);
            }
            if (view is TextView text)
                text.Text = (string)element.Attribute(Android + "text");
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Create(child));
            return view;
        }
    }
}

namespace Android.Widget
{
    public class LinearLayout : ViewGroup { }
    public class RadioGroup : LinearLayout { }

    public class TextView : View
    {
        string text;
        public virtual string Text { get => text ?? ""; set => text = value; }
    }

    public class EditText : TextView
    {
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }
    }

    public class Button : TextView { }

    public class CompoundButton : Button
    {
        bool isChecked;

        // a checked RadioButton unchecks the others of its RadioGroup
        public bool Checked
        {
            get => isChecked;
            set
            {
                isChecked = value;
                if (value && this is RadioButton && Parent is RadioGroup group)
                    foreach (var other in group.Children.OfType<RadioButton>().Where(r => r != this))
                        other.isChecked = false;
            }
        }

        internal override void PerformClick()
        {
            Checked = this is RadioButton || !Checked;
            base.PerformClick();
        }
    }

    public class CheckBox : CompoundButton { }
    public class RadioButton : CompoundButton { }

    public class ImageView : View
    {
        public Drawable Drawable { get; private set; }
        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;
    }

    public interface IListAdapter
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : IListAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            /// <summary>
            /// Only Position is set; the View and Id that the Android event also carries are
            /// absent.
            /// </summary>
            public int Position { get; internal set; }
        }
    }

    public class ListView : AdapterView
    {
        IListAdapter adapter;
        internal readonly List<View> Rows = new();

        public bool TextFilterEnabled { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                if (value is BaseAdapter baseAdapter)
                    baseAdapter.Changed += Fill;
                Fill();
            }
        }

        // builds each row again, handing the old one back as convertView
        void Fill()
        {
            var old = Rows.ToList();
            Rows.Clear();
            // Builds a row for every item at once, unlike Android's ListView, which creates only
            // the rows that fit on screen and recycles them while scrolling.
            for (int i = 0; i < adapter.Count; i++)
                Rows.Add(adapter.GetView(i, i < old.Count ? old[i] : null, this));
        }

        internal void PerformItemClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });
    }

    public enum ToastLength { Short }

    public class Toast
    {
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public void Show() => Console.WriteLine("toast: " + text);
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebView : View
    {
        internal string Document;

        public WebSettings Settings { get; } = new WebSettings();
        public ScrollbarStyles ScrollBarStyle { get; set; }

        /// <summary>
        /// Only the given data is kept. No page is loaded or run, so JavaScriptEnabled and the base
        /// URL have no effect.
        /// </summary>
        public void LoadData(string data, string mimeType, string encoding) => Document = data;
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Document = data;
    }
}

namespace Android.Text
{
    public class AfterTextChangedEventArgs : EventArgs { }
}
