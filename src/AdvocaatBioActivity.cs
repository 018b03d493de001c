/*
 * Shows a lawyer's biography, taken from the "bio" intent extra, as plain text on a
 * portrait-locked screen that the detail screen's biography button opens.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace CyleZa
{
	[Activity(Label = "Biografie")]
	public class AdvocaatBioActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.AdvocaatBioLayout);

			string bio = this.Intent.GetStringExtra("bio");
			this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
			var textView = FindViewById<TextView>(Resource.Id.textView1);
			textView.Text = bio;
		}
	}
}
