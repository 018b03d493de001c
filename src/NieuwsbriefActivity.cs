/*
 * Shows a newsletter sign-up form and sends it as a GET request. The button handler requires only
 * the e-mail, builds a query string from all eight fields with each value percent-escaped, and
 * starts an asynchronous download. The completion handler uses RunOnUiThread to show a result
 * toast and, on success, to clear every field. The response body is not read; only whether an
 * error occurred decides the outcome.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using System.Net;
using Android.Content.PM;

namespace CyleZa
{
	[Activity(Label = "")]
	public class NieuwsbriefActivity : Activity
    {
        public NieuwsbriefActivity()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            SetContentView (Resource.Layout.AanmeldLayout);
            RequestedOrientation = ScreenOrientation.Portrait;

            // The fields are found after SetContentView, and the click handler closes over these
            // locals, so it always works on this layout's views.
            EditText txtMail = FindViewById(Resource.Id.txtMail) as EditText;
            EditText txtTelefoon = FindViewById(Resource.Id.txtTelefoon) as EditText;
            EditText txtVoorletters = FindViewById(Resource.Id.txtVoorletters) as EditText;
            EditText txtVoornaam = FindViewById(Resource.Id.txtVoornaam) as EditText;
            EditText txtAchternaam = FindViewById(Resource.Id.txtAchternaam) as EditText;
            EditText txtOrganisatie = FindViewById(Resource.Id.txtOrganisatie) as EditText;
            EditText txtAfdeling = FindViewById(Resource.Id.txtAfdeling) as EditText;
            EditText txtFunctie = FindViewById(Resource.Id.txtFunctie) as EditText;
            Button btnAanmelden = FindViewById(Resource.Id.btnAanmelden) as Button;

            btnAanmelden.Click += (sender, e) =>
            {
                // The e-mail is the only required field; null or empty shows a toast and nothing
                // is sent.
                if (string.IsNullOrEmpty(txtMail.Text))
                {
                    Toast.MakeText(this, "Het is verplicht om uw E-mail in te vullen", ToastLength.Short).Show();
                    return;
                }

                // A new WebClient is created on each click, so two quick clicks send two requests.
                WebClient client = new WebClient();
                client.DownloadStringCompleted += (sender_, e_) =>
                {
                    // A transport or HTTP error arrives here; the fields are left filled so the
                    // user can send again.
                    if (e_.Error != null)
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Versturen van aanvraag is mislukt", ToastLength.Short).Show();
                        });

                        return;
                    }

                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Uw aanmelding voor de nieuwsbrief is gelukt", ToastLength.Short).Show();

                        txtAchternaam.Text = string.Empty;
                        txtAfdeling.Text = string.Empty;
                        txtFunctie.Text = string.Empty;
                        txtMail.Text = string.Empty;
                        txtOrganisatie.Text = string.Empty;
                        txtTelefoon.Text = string.Empty;
                        txtVoorletters.Text = string.Empty;
                        txtVoornaam.Text = string.Empty;
                    });
                };

                // EscapeDataString encodes characters such as & and @, so a value like "a&b"
                // becomes "a%26b" and cannot split the query. The ?? guards pass an empty string,
                // because EscapeDataString throws on null.
                Uri uriAanmelden = new Uri("http://www.lawoffice.example/app_aanmelden.aspx?email=" + Uri.EscapeDataString(txtMail.Text ?? string.Empty) +
                                            "&telefoon=" + Uri.EscapeDataString(txtTelefoon.Text ?? string.Empty) +
                                            "&voorletters=" + Uri.EscapeDataString(txtVoorletters.Text ?? string.Empty) +
                                            "&voornaam=" + Uri.EscapeDataString(txtVoornaam.Text ?? string.Empty) +
                                            "&achternaam=" + Uri.EscapeDataString(txtAchternaam.Text ?? string.Empty) +
                                            "&organisatie=" + Uri.EscapeDataString(txtOrganisatie.Text ?? string.Empty) +
                                            "&afdeling=" + Uri.EscapeDataString(txtAfdeling.Text ?? string.Empty) +
                                            "&functie=" + Uri.EscapeDataString(txtFunctie.Text ?? string.Empty));

                // Returns at once; the result comes later through DownloadStringCompleted.
                client.DownloadStringAsync(uriAanmelden);
            };
		}
    }
}
