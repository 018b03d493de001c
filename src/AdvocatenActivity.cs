/*
 * Shows the Advocaten of the DataHelper.I.Vestigingen entry whose Naam matches the "vestiging"
 * extra. The activity's title is set to that entry's Naam. Picking a row opens
 * AdvocaatDetailActivity, with that Advocaat's fields passed as string extras.
 */
using System.Linq;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;

namespace CyleZa
{
	[Activity(Label = "Advocaten")]
	public class AdvocatenActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.AdvocatenLayout);
			this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

			string naam = this.Intent.GetStringExtra("vestiging");
			// First throws InvalidOperationException when no entry's Naam equals the extra, so the
			// caller must pass an existing Naam.
			var vestiging = DataHelper.I.Vestigingen.First(v => v.Naam == naam);
			this.Title = vestiging.Naam;

			var listAdapter = new AdvocaatListAdapter(this, vestiging.Advocaten);
			var listview = FindViewById<ListView>(Resource.Id.listView1);
			listview.Adapter = listAdapter;

			listview.ItemClick += (sender, e) =>
			{
				var advocaat = listAdapter.GetItemAtPosition(e.Position);

				Intent intent = new Intent(this, typeof(AdvocaatDetailActivity));
				intent.PutExtra("title", advocaat.Naam);
				intent.PutExtra("function", advocaat.Title);
				intent.PutExtra("image", advocaat.FotoGroot);
				intent.PutExtra("tel", advocaat.Telefoon);
				intent.PutExtra("mail", advocaat.Email);
				intent.PutExtra("bio", advocaat.Biografie);
				this.StartActivity(intent);
			};
		}
	}
}
