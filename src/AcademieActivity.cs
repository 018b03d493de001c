/*
 * Shows a portrait-only screen whose WebView renders a bundled HTML page. OnCreate sets the
 * layout, locks the orientation and then calls LoadControls, which reads the whole asset into a
 * string and hands it to the WebView.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System.IO;
using Android.Content.PM;

namespace CyleZa
{
    [Activity(Label = "")]
	public class AcademieActivity : Activity
    {
        public AcademieActivity()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            SetContentView (Resource.Layout.Academie);
            RequestedOrientation = ScreenOrientation.Portrait;

            LoadControls();
		}

        public void LoadControls()
        {
            // The WebView is found only after SetContentView in OnCreate has set the layout;
            // before that, this lookup would return null.
            WebView c_webview = FindViewById<WebView>(Resource.Id.webView1);

            c_webview.Settings.JavaScriptEnabled = true;
            c_webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

            //read the html file into string
            string htmlTxt;
            // The reader disposes the asset stream once ReadToEnd has pulled in the full text.
            using (StreamReader reader = new StreamReader(Android.App.Application.Context.Assets.Open("academie.html")))
            {
                htmlTxt = reader.ReadToEnd();
            }

            //now just load the text
            c_webview.LoadDataWithBaseURL(null, htmlTxt, "text/html", "UTF-8", null);
        }
    }
}
