/*
 * Inflates a question form into a Fragment's view and submits it as a GET request. The send
 * handler checks, in order: all six text fields filled, the phone exactly 10 characters, the
 * e-mail containing @, and a werkgever name when Werknemer is chosen. The first failure shows a
 * toast and stops. It then maps the radio buttons to a type word and the checkbox to ja or nee,
 * builds the query and starts an asynchronous download. The completion handler returns to the UI
 * thread through the Activity captured before the request.
 */
using System;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Net;

namespace CyleZa
{
    [Activity(Label = "VraagActivity")]
    public class VraagActivity : Fragment
    {
        public VraagActivity()
		{

		}

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated without attaching to container; the fragment system attaches the returned
            // view.
            View view = inflater.Inflate(Resource.Layout.VraagLayout, container, false);

            EditText txtNaam = view.FindViewById(Resource.Id.txtNaam) as EditText;
            EditText txtAdres = view.FindViewById(Resource.Id.txtAdres) as EditText;
            EditText txtPlaats = view.FindViewById(Resource.Id.txtPlaats) as EditText;
            EditText txtMail = view.FindViewById(Resource.Id.txtmail) as EditText;
            EditText txtTelefoon = view.FindViewById(Resource.Id.txtTelefoon) as EditText;
            EditText txtVraag = view.FindViewById(Resource.Id.txtVraag) as EditText;
            RadioButton radWerkgever = view.FindViewById(Resource.Id.radWerkgever) as RadioButton;
            RadioButton radWerknemer = view.FindViewById(Resource.Id.radWerknemer) as RadioButton;
            EditText txtWerkgever = view.FindViewById(Resource.Id.txtWerkgever) as EditText;
            CheckBox isKlant = view.FindViewById(Resource.Id.isKlant) as CheckBox;

            Button btnVerstuur = view.FindViewById(Resource.Id.btnVerstuur) as Button;
            btnVerstuur.Click += (sender, e) =>
            {
                // Null or empty counts as missing; a value of only spaces passes this check.
                if (string.IsNullOrEmpty(txtNaam.Text) || string.IsNullOrEmpty(txtAdres.Text) || string.IsNullOrEmpty(txtPlaats.Text) || string.IsNullOrEmpty(txtMail.Text) || string.IsNullOrEmpty(txtTelefoon.Text) || string.IsNullOrEmpty(txtVraag.Text))
                {
                    Toast.MakeText(this.Activity, "Het is verplicht om alle velden in te vullen", ToastLength.Short).Show();
                    return;
                }

                //controle telefoon ingegeven
                if (txtTelefoon.Text.Length != 10)
                {
                    // Only the length is checked: "0201234567" passes, while nine digits such as
                    // "020123456" fail.
                    Toast.MakeText(this.Activity, "Vul aub een correct telefoon nummer in bijv. 0201234567", ToastLength.Short).Show();
                    return;
                }

                // Any text containing @ passes this check.
                if (!txtMail.Text.Contains("@"))
                {
                    Toast.MakeText(this.Activity, "Vul aub een correct email adres in", ToastLength.Short).Show();
                    return;
                }

                //controle als werknemer is gekozen dan moet de naam van de werkgever verplicht ingevuld zijn
                if (radWerknemer.Checked && string.IsNullOrEmpty(txtWerkgever.Text))
                {
                    // A werkgever name is required only for Werknemer; with Werkgever or no
                    // choice, it may stay empty.
                    Toast.MakeText(this.Activity, "U heeft gekozen voor werknemer, het is in dat geval verplicht om naam werkgever in te vullen", ToastLength.Short).Show();
                    return;
                }

                WebClient client = new WebClient();
                // The Activity is captured now because the completion handler runs later, when
                // this.Activity returns null if the fragment has been detached.
                var activity = this.Activity;
                client.DownloadStringCompleted += (sender_, e_) =>
                {
                    if (e_.Error != null)
                    {
                        activity.RunOnUiThread(() =>
                        {
                            Toast.MakeText(activity, "Versturen van vraag is mislukt", ToastLength.Short).Show();
                        });

                        return;
                    }

                    activity.RunOnUiThread(() =>
                    {
                        Toast.MakeText(activity, "Uw vraag is succesvol verzonden", ToastLength.Short).Show();

                        // Only the text fields are cleared; the radio buttons and the checkbox
                        // keep their state.
                        txtNaam.Text = string.Empty;
                        txtAdres.Text = string.Empty;
                        txtPlaats.Text = string.Empty;
                        txtMail.Text = string.Empty;
                        txtTelefoon.Text = string.Empty;
                        txtVraag.Text = string.Empty;
                        txtWerkgever.Text = string.Empty;
                    });
                };

                // Stays empty when neither radio button is checked. If both were checked,
                // Werknemer would win because it is tested last.
                string type = string.Empty;
                if(radWerkgever.Checked)
                {
                    type = "Werkgever";
                }

                if (radWerknemer.Checked)
                {
                    type = "Werknemer";
                }

                // Always ends as either ja or nee.
                string klant = string.Empty;
                if (isKlant.Checked)
                {
                    klant = "ja";
                }
                else
                {
                    klant = "nee";
                }

                // type and klant are appended without escaping because they only ever hold fixed
                // words. The user values are escaped, so a vraag of "Ontslag?" is sent as
                // "Ontslag%3F".
                Uri uriVraag = new Uri("http://www.lawoffice.example/app_contactformulier.aspx?naam=" + Uri.EscapeDataString(txtNaam.Text ?? string.Empty) +
                                        "&adres=" + Uri.EscapeDataString(txtAdres.Text ?? string.Empty) +
                                        "&woonplaats=" + Uri.EscapeDataString(txtPlaats.Text ?? string.Empty) +
                                        "&email=" + Uri.EscapeDataString(txtMail.Text ?? string.Empty) +
                                        "&telefoon=" + Uri.EscapeDataString(txtTelefoon.Text ?? string.Empty) +
                                        "&type=" + type +
                                        "&werkgever=" + Uri.EscapeDataString(txtWerkgever.Text ?? string.Empty) +
                                        "&klant=" + klant +
                                        "&vraag=" + Uri.EscapeDataString(txtVraag.Text ?? string.Empty));

                // Returns at once; the outcome arrives through DownloadStringCompleted.
                client.DownloadStringAsync(uriVraag);
            };

            return view;
        }
    }
}
