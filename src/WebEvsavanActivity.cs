/*
 * Sets the web layout and locks the screen to portrait; nothing else is loaded here, so the layout
 * alone decides what is shown.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Content.PM;

namespace CyleZa
{
    [Activity(Label = "WebEvsavanActivity")]
    public class WebEvsavanActivity : Activity
    {
        public WebEvsavanActivity()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
        	base.OnCreate(bundle);

            SetContentView (Resource.Layout.web);
            RequestedOrientation = ScreenOrientation.Portrait;
        }
    }
}
