/*
 * Launcher screen. Four buttons swap a new fragment into fragmentContainer, the other buttons each
 * start a separate activity, and the news fragment is shown first.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace CyleZa
{
	[Activity(Label = "Evsavan", MainLauncher = true)]
	public class MainActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.Main);
			RequestedOrientation = ScreenOrientation.Portrait;

			// These four types are Fragment subclasses, as ToonFragment's parameter requires. Each
			// tap creates a fresh instance, so its OnStart runs again.
			FindViewById<Button>(Resource.Id.btnNieuws).Click += (sender, e) => ToonFragment(new NieuwsActivity());
			FindViewById<Button>(Resource.Id.btnTwitter).Click += (sender, e) => ToonFragment(new TwitterActivity());
			FindViewById<Button>(Resource.Id.btnVestigingen).Click += (sender, e) => ToonFragment(new VestigingenActivity());
			FindViewById<Button>(Resource.Id.btnVraag).Click += (sender, e) => ToonFragment(new VraagActivity());

			// Each of these starts its own activity on top of this one, with no extras.
			FindViewById<Button>(Resource.Id.btnWoordenboek).Click += (sender, e) => StartActivity(typeof(WoordenboekActivity));
			FindViewById<Button>(Resource.Id.btnNieuwsbrief).Click += (sender, e) => StartActivity(typeof(NieuwsbriefActivity));
			FindViewById<Button>(Resource.Id.btnAcademie).Click += (sender, e) => StartActivity(typeof(AcademieActivity));
			FindViewById<Button>(Resource.Id.btnDienstverlening).Click += (sender, e) => StartActivity(typeof(DienstverleningActivity));
			FindViewById<Button>(Resource.Id.btnNetwerkBijeenkomsten).Click += (sender, e) => StartActivity(typeof(NetwerkBijeenkomstenActivity));
			FindViewById<Button>(Resource.Id.btnOnzeVestigingen).Click += (sender, e) => StartActivity(typeof(OnzeVestigingenActivity));
			FindViewById<Button>(Resource.Id.btnOverApp).Click += (sender, e) => StartActivity(typeof(OverAppActivity));
			FindViewById<Button>(Resource.Id.btnOverEvsavan).Click += (sender, e) => StartActivity(typeof(OverEvsavanActivity));
			FindViewById<Button>(Resource.Id.btnWeb).Click += (sender, e) => StartActivity(typeof(WebEvsavanActivity));

			// Must come after SetContentView, because the container it fills belongs to the Main
			// layout.
			ToonFragment(new NieuwsActivity());
		}

		void ToonFragment(Fragment fragment)
		{
			// Replace removes whatever fragment the container holds. The transaction is not added
			// to the back stack, so Back leaves this activity instead of returning to the previous
			// section.
			FragmentManager.BeginTransaction().Replace(Resource.Id.fragmentContainer, fragment).Commit();
		}
	}
}
