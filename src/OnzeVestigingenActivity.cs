/*
 * Loads the bundled asset vestigingen.html into a JavaScript-enabled, portrait-locked WebView when
 * the activity is created.
 */
using System.IO;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.OS;

namespace CyleZa
{
	[Activity(Label = "Onze Vestigingen")]
	public class OnzeVestigingenActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.OnzeVestigingenLayout);

			LoadControls();
		}

		public void LoadControls()
		{
			var wv = FindViewById<WebView>(Resource.Id.webView1);
			wv.Settings.JavaScriptEnabled = true;
			wv.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
			this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

			string strHTML;
			// The whole asset is read into one string, and the using block disposes the reader,
			// and with it the asset stream, once reading ends.
			using (StreamReader filereader = new StreamReader(Android.App.Application.Context.Assets.Open("vestigingen.html")))
				strHTML = filereader.ReadToEnd();

			wv.LoadDataWithBaseURL(null, strHTML, "text/html", "UTF-8", null);
		}
	}
}
