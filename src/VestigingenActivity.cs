/*
 * Fragment that downloads the office list as XML on a background thread each time it starts. It
 * builds offices with their lawyers and drops lawyers without a name. On the UI thread it then
 * stores the list in DataHelper.I.Vestigingen and binds it to the list view. Tapping an office
 * opens AdvocatenActivity with that office's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.OS;

using System.Threading;
using System.Xml.Linq;

namespace CyleZa
{
	[Activity(Label = "VestigingenActivity")]
	public class VestigingenActivity : Fragment
	{
		/// <summary>
		/// Kept so that the previous click handler can be detached before a new one is attached on
		/// a later load.
		/// </summary>
		EventHandler<AdapterView.ItemClickEventArgs> itemClick;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.VestigingenLayout, container, false);

			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
			// Each start spawns a new thread, so returning to the fragment downloads and binds the
			// data again.
			new Thread(LoadData).Start();
		}

		public void LoadData()
		{
			XDocument doc = null;
			try
			{
				doc = XDocument.Load("http://www.evsavan.example/app_advocaten.aspx");
			}
			catch (Exception) { }
			// A failed download leaves doc null, and a fragment no longer attached has no
			// Activity; in both cases the load ends silently.
			Activity activity = this.Activity;
			if (doc == null || activity == null)
				return;
			var vestigingen =
				 from l in doc.Descendants("vestiging")
				 select new Vestiging
				 {
					 Foto = l.Element("foto").Value,
					 Naam = l.Element("locatie").Value,
					 Advocaten = (from a in l.Descendants("advocaat")
								  select new Advocaat
								  {
									  Naam = a.Element("naam") != null ? a.Element("naam").Value : string.Empty,
									  Title = a.Element("titel") != null ? a.Element("titel").Value : string.Empty,
									  Telefoon = a.Element("telefoonnummer") != null ? a.Element("telefoonnummer").Value : string.Empty,
									  Email = a.Element("email") != null ? a.Element("email").Value : string.Empty,
									  FotoKlein = a.Element("foto_klein") != null ? a.Element("foto_klein").Value : string.Empty,
									  FotoGroot = a.Element("foto_groot") != null ? a.Element("foto_groot").Value : string.Empty,
									  Biografie = a.Element("content") != null ? a.Element("content").Value : string.Empty
								  }).ToList()
				 };

			// The query is lazy, so it is materialised once here so that the removals below and
			// the UI binding work on the same objects.
			var lcVestigingen = vestigingen.ToList();

			foreach (var vestiging in lcVestigingen)
			{
				// Walking backward keeps the indexes still to be visited valid while items are
				// removed.
				for (int i = vestiging.Advocaten.Count - 1; i >= 0; i--)
				{
					var advocaat = vestiging.Advocaten[i];
					if (String.IsNullOrEmpty(advocaat.Naam))
						vestiging.Advocaten.Remove(advocaat);
				}
			}

			activity.RunOnUiThread(() =>
			{
				DataHelper.I.Vestigingen = lcVestigingen;

				var listAdapter = new VestigingListAdapter(activity, lcVestigingen);

				ListView listview = View.FindViewById<ListView>(Resource.Id.listView1);
				listview.Adapter = listAdapter;
				listview.TextFilterEnabled = true;

				listview.ItemClick -= itemClick;
				listview.ItemClick += itemClick = (sender, e) =>
				{
					var selVestiging = listAdapter.GetItemAtPosition(e.Position);

					Intent intent = new Intent(this.Activity, typeof(AdvocatenActivity));
					intent.PutExtra("vestiging", selVestiging.Naam);
					this.StartActivity(intent);
				};
			});
		}
	}
}
