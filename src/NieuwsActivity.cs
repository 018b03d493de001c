/*
 * A fragment listing news items. On each start, a background thread downloads an XML feed and maps
 * every item element to a NieuwsItem. The UI thread then fills listView1 and wires row clicks to
 * NieuwsDetailActivity. A failed download, or a fragment detached by then, leaves the list
 * unchanged.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

using System.Threading;
using System.Xml.Linq;

namespace CyleZa
{
	[Activity(Label = "NieuwsActivity")]
	public class NieuwsActivity : Fragment
	{
		/// <summary>
		/// Kept so that the handler added by the previous load can be removed first. Without this,
		/// every restart would add another handler, and one tap would open several detail screens.
		/// </summary>
		EventHandler<AdapterView.ItemClickEventArgs> itemClick;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.NieuwsLayout, container, false);

			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
			new Thread(LoadData).Start();
		}

		public void LoadData()
		{
			XDocument doc = null;
			try
			{
				doc = XDocument.Load("http://www.lawoffice.example/app_nieuws.aspx");
			}
			catch (Exception) { }
			// Read once and kept, because Activity turns null if the fragment is detached while
			// the download runs.
			Activity activity = this.Activity;
			if (doc == null || activity == null)
				return;
			var nieuwsItems =
				 (from l in doc.Descendants("item")
				 select new NieuwsItem
				 {
					 Titel = l.Element("title").Value,
					 Inhoud = l.Element("description").Value,
					 Datum = l.Element("pubDate").Value
				 }).ToList();

			activity.RunOnUiThread(() =>
			{
				var listAdapter = new NieuwsListAdapter(activity, nieuwsItems);

				ListView listview = View.FindViewById<ListView>(Resource.Id.listView1);
				listview.Adapter = listAdapter;

				listview.ItemClick -= itemClick;
				listview.ItemClick += itemClick = (sender, e) =>
				{
					var item = listAdapter.GetItemAtPosition(e.Position);

					Intent intent = new Intent(this.Activity, typeof(NieuwsDetailActivity));
					intent.PutExtra("title", item.Titel);
					intent.PutExtra("content", item.Inhoud);
					intent.PutExtra("date", item.Datum);
					this.StartActivity(intent);
				};
			});
		}
	}
}
