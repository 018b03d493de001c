// Stand-in for Mono.Android's Android.App: activities, fragments and the application context,
// created and run by the stand-in device.
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }

    public class Activity : Context
    {
        string title;
        internal View ContentView;
        internal Fragment Fragment;

        public Intent Intent { get; set; }
        public ScreenOrientation RequestedOrientation { get; set; }
        public LayoutInflater LayoutInflater { get; } = new LayoutInflater();
        public FragmentManager FragmentManager => new FragmentManager(this);
        public string Title
        {
            get => title ?? GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
            set => title = value;
        }

        internal void Create() => OnCreate(null);
        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null, false);
        public View FindViewById(int id) => ContentView.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>
        /// Runs the new activity's OnCreate before returning; Android only queues the launch.
        /// </summary>
        public void StartActivity(Intent intent) => Device.Open(intent);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public void RunOnUiThread(Action action)
        {
            // Runs the action at once on the calling thread under the Ui lock. Android queues it
            // for the main thread when it is called from another thread.
            lock (Device.Ui) action();
        }
    }

    public class Fragment
    {
        public Activity Activity { get; internal set; }
        public View View { get; internal set; }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnStart() { }
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
    }

    public class FragmentManager
    {
        readonly Activity activity;
        internal FragmentManager(Activity activity) => this.activity = activity;
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(activity);
    }

    public class FragmentTransaction
    {
        readonly Activity activity;
        int containerId;
        Fragment fragment;

        internal FragmentTransaction(Activity activity) => this.activity = activity;

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            containerId = containerViewId;
            this.fragment = fragment;
            return this;
        }

        /// <summary>
        /// Builds and starts the fragment before returning; Android's Commit only schedules the
        /// transaction.
        /// </summary>
        public int Commit()
        {
            var container = (ViewGroup)activity.FindViewById(containerId);
            if (activity.Fragment != null)
                activity.Fragment.Activity = null;   // the replaced fragment is detached
            activity.Fragment = fragment;
            fragment.Activity = activity;
            fragment.View = fragment.OnCreateView(activity.LayoutInflater, container, null);
            container.Children.Clear();
            container.AddView(fragment.View);
            fragment.OnStart();
            return 0;
        }
    }
}
