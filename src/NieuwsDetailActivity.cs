/*
 * Renders a news item's title, date and HTML content in a JavaScript-enabled WebView locked to
 * portrait.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.OS;


using System.Text.RegularExpressions;

namespace CyleZa
{
	[Activity(Label = "Nieuws")]
	public class NieuwsDetailActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            SetContentView(Resource.Layout.NieuwsDetailLayout);

			this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

			var wv = FindViewById<WebView>(Resource.Id.webView);
			wv.Settings.JavaScriptEnabled = true;
			wv.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

			string title = this.Intent.GetStringExtra("title");
			string content = this.Intent.GetStringExtra("content");
			string date = this.Intent.GetStringExtra("date");
			// Removes every img tag, together with an optional closing </img> after it, so the
			// page shows no images.
			content = Regex.Replace(content, @"<img\s[^>]*>(?:\s*?</img>)?", String.Empty);
			// Title and date are HTML-encoded and shown as text, while the content is inserted as
			// raw markup inside the styled body.
			content = "<body style=\"font-family: Arial; font-size: 12px;\">" + "<h2>" + System.Net.WebUtility.HtmlEncode(title) + "</h2>" + "<b>" + System.Net.WebUtility.HtmlEncode(date) + "</b><br/><br/>" + content + "</body>";

			wv.LoadDataWithBaseURL(null, content, "text/html", "UTF-8", null);
		}
	}
}
