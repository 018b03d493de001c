/*
 * Follows the news fragment's pattern for a tweet timeline. On each start, a background thread
 * fetches the XML, maps every status to a TwitterStatusItem with its author's profile image URL,
 * and the UI thread sets a new TwitterListAdapter on listView1.
 */
using System;
using System.Linq;

using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;

using System.Threading;
using System.Xml.Linq;

namespace CyleZa
{
	[Activity(Label = "TwitterActivity")]
	public class TwitterActivity : Fragment
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.TwitterLayout, container, false);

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
				doc = XDocument.Load("http://api.twitter.com/1/statuses/user_timeline.xml?screen_name=Voorbeeldkantoor");
			}
			catch (Exception) { }
			Activity activity = this.Activity;
			if (doc == null || activity == null)
				return;
			var statussen =
				 (from l in doc.Descendants("status")
				 select new TwitterStatusItem
				 {
					 // created_at is kept as the feed's raw text; it is not parsed into a date.
					 CreatedAt = l.Element("created_at").Value,
					 Text = l.Element("text").Value,
					 Image = l.Element("user").Element("profile_image_url").Value
				 }).ToList();

			activity.RunOnUiThread(() =>
			{
				// These rows take no clicks, so no handler needs replacing on reload.
				ListView listview = View.FindViewById<ListView>(Resource.Id.listView1);
				listview.Adapter = new TwitterListAdapter(activity, statussen);
			});
		}
	}
}
