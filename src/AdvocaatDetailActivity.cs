/*
 * Shows one lawyer's name, function and photo from intent extras, and wires three buttons that
 * dial the phone number, compose an email and open the biography screen with the bio text. The
 * photo is downloaded on a thread-pool thread and set on the UI thread, and only when the image
 * view has no drawable yet.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

using System.Threading;

using Android.Net;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace CyleZa
{
	[Activity(Label = "Advocaat")]
	public class AdvocaatDetailActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.AdvocaatDetailLayout);

			string title = this.Intent.GetStringExtra("title");
			string function = this.Intent.GetStringExtra("function");
			string img = this.Intent.GetStringExtra("image");
			string tel = this.Intent.GetStringExtra("tel");
			string mail = this.Intent.GetStringExtra("mail");
			string bio = this.Intent.GetStringExtra("bio");

			TextView lblName = FindViewById(Resource.Id.textView1) as TextView;
			TextView lblFunction = FindViewById(Resource.Id.textView2) as TextView;
			ImageView image = FindViewById(Resource.Id.imageView1) as ImageView;
			this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

			var btnTel = FindViewById(Resource.Id.button1) as Button;
			btnTel.Click += (sender, e) =>
			{
				// Any failure here, such as no app being able to place the call, ends in a short
				// toast instead of a crash.
				try
				{
					// Spaces and hyphens are stripped so the tel: URI holds only digits, e.g. "012
					// 345-67" becomes "tel:01234567"; ActionCall places the call directly.
					var callIntent = new Intent(Intent.ActionCall, Android.Net.Uri.Parse("tel:" + tel.Replace(" ", string.Empty).Replace("-", string.Empty)));
					this.StartActivity(callIntent);
				}
				catch(Exception)
				{
					Toast.MakeText(this, "Bellen is niet gelukt", ToastLength.Short).Show();
				}
			};

			var btnMail = FindViewById(Resource.Id.button2) as Button;
			btnMail.Click += (sender, e) =>
			{
				try
				{
					var email = new Intent(Android.Content.Intent.ActionSend);
					// ExtraEmail expects an array of recipients, so the single address is wrapped
					// in one.
					email.PutExtra(Android.Content.Intent.ExtraEmail, new string[] { mail });
					email.PutExtra(Android.Content.Intent.ExtraSubject, "Email contact vanuit Evsavan app");
					email.SetType("plain/text");
					email.PutExtra(Android.Content.Intent.ExtraText, "");
					this.StartActivity(email);
				}
				catch(Exception)
				{
					Toast.MakeText(this, "De app kan het E-mail scherm niet aanmaken. Is E-mail geconfigureerd?", ToastLength.Short).Show();
				}
			};

			var btnBio = FindViewById(Resource.Id.button3) as Button;
			btnBio.Click += (sender, e) =>
			{
				Intent intent = new Intent(this, typeof(AdvocaatBioActivity));
				intent.PutExtra("bio", bio);
				this.StartActivity(intent);
			};


			lblName.Text = title;
			lblFunction.Text = function;

			if (image.Drawable == null)
			{
				//Fetch image in separate thread
				ThreadPool.QueueUserWorkItem(o =>
				{
					Bitmap bitmap = null;
					try
					{
						// Any download or decode error is swallowed, which leaves bitmap null so
						// the UI callback below changes nothing.
						using (var stream = new Java.Net.URL(img).OpenStream())
							bitmap = BitmapFactory.DecodeStream(stream);
					}
					catch (Exception) { }
					//Set imageview content in main thread
					this.RunOnUiThread(() =>
					{
						if (bitmap != null)
						{
							// Views may only be touched on the UI thread, which is why the bitmap
							// is handed back through RunOnUiThread before being set.
							image.SetImageDrawable(new BitmapDrawable(bitmap));
						}
					});
				});
			}
		}
	}
}
