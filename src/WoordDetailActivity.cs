/*
 * Shows a word's title and HTML content, both read from intent extras, in a portrait-locked
 * WebView.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.OS;



namespace CyleZa
{
	[Activity(Label = "WoordDetailActivity")]
	public class WoordDetailActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			this.Title = "Woord detail";

			SetContentView(Resource.Layout.WoordDetailLayout);

			string title = this.Intent.GetStringExtra("title");
			string content = this.Intent.GetStringExtra("content");

			LoadControls(title, content);

			this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
		}

		public void LoadControls(string title, string content)
		{
			var wv = FindViewById<WebView>(Resource.Id.webView);
			wv.Settings.JavaScriptEnabled = true;
			wv.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

			var strMetaUtf8 = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>";
			// The title is HTML-encoded but the content is passed as raw markup after an XML
			// declaration naming UTF-8, and LoadData is used with no base URL.
			wv.LoadData(strMetaUtf8 + "<body style=\"font-family: Arial; font-size:15;\">" + "<h2>" + System.Net.WebUtility.HtmlEncode(title) + "</h2>" + content + "</body>", "text/html", "UTF-8");
		}
	}
}
