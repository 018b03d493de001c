/*
 * Shows a searchable word list. OnCreate starts a background thread that loads the XML from the
 * network, falling back to the bundled woordenlijst.xml on any exception. Each item element
 * becomes a Woord, the words are sorted by title, and two lists are kept: all words and the
 * currently shown subset. Back on the UI thread, the subset is bound to the ListView, a click
 * opens WoordDetailActivity with the title and content, and every search edit refilters the
 * subset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Text;
using Android.Graphics;
using Android.Content.PM;
using System.Threading;
using System.Xml.Linq;

namespace CyleZa
{
    [Activity(Label = "Woordenboek")]
    public class WoordenboekActivity : Activity
    {
        #region Properties

        /// <summary>
        /// This is the same list instance the adapter holds; the search clears and refills it in
        /// place, so NotifyDataSetChanged picks up the change.
        /// </summary>
        public List<Woord> listSearchWords { get; set; }
        public List<Woord> listAllWords { get; set; }

        #endregion

        #region Private

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView (Resource.Layout.WoordenboekOverview);
            RequestedOrientation = ScreenOrientation.Portrait;

            // XDocument.Load with a URL blocks on the network, so loading runs on its own thread
            // and views are touched only inside RunOnUiThread.
            new Thread(LoadData).Start();
        }

        public void LoadData()
        {
            XDocument xmlDoc = null;

            try
            {
                xmlDoc = XDocument.Load("http://data.lawoffice.example/woordenlijst_2016.xml");
            }
            catch (Exception ex)
            {
                //if something goes wrong reading the external file, load the cached xml file
                using (var fileStream = this.Assets.Open("woordenlijst.xml"))
                    xmlDoc = XDocument.Load(fileStream);

                // Only the stack trace is written to the console; the screen gives no sign that
                // the bundled copy was used.
                System.Console.WriteLine(ex.StackTrace);
            }

            // Each item element must have title and content children, because .Value is read on
            // both when the query runs at ToList.
            var words = from l in xmlDoc.Descendants("item")
                        select new Woord
                        {
                            Title = l.Element("title").Value,
                            Content = l.Element("content").Value
                        };

            // Words are sorted by title using the default string comparison before they are copied
            // into both lists.
            List<Woord> list = words.OrderBy(m => m.Title).ToList();

            listAllWords = new List<Woord>();
            listAllWords.AddRange(list);

            // This is a separate list with the same Woord objects, so filtering it never shrinks
            // listAllWords.
            listSearchWords = new List<Woord>();
            listSearchWords.AddRange(listAllWords);

            RunOnUiThread(() =>
            {
                // The adapter, click handler and search handler are set up only after loading
                // finishes; until then the list is empty and typing does nothing.
                var listAdapter = new WoordenboekListAdapter(this, listSearchWords);
                var listview = FindViewById<ListView>(Resource.Id.listView);

                listview.Adapter = listAdapter;
                listview.TextFilterEnabled = true;
                listview.ItemClick += ((sender, e) =>
                {
                    // e.Position indexes the filtered list, so after a search it points to the
                    // shown word, not to its place in the full list.
                    var item = listAdapter.GetItemAtPosition(e.Position);

                    Intent intent = new Intent(this, typeof(WoordDetailActivity));
                    intent.PutExtra("title", item.Title);
                    intent.PutExtra("content", item.Content);

                    this.StartActivity(intent);
                });

                EditText etSearch = FindViewById<EditText>(Resource.Id.etSearch);

                etSearch.AfterTextChanged += (sender, e) =>
                {
                    // Guards against the list not being set when the text-change handler fires.
                    if (listSearchWords == null)
                        return;

                    RunOnUiThread(() =>
                    {
                        string searchText = etSearch.Text;

                        listSearchWords.Clear();

                        foreach (Woord w in listAllWords)
                        {
                            // The match ignores case and checks the title, then the content. For
                            // example, "huur" matches a title "Huurrecht". Thanks to the else-if,
                            // a word that matches both is added only once. An empty search matches
                            // every word, because Contains("") is true.
                            if (w.Title.ToLower().Contains(searchText.ToLower()))
                            {
                                listSearchWords.Add(w);
                            }
                            else if (w.Content.ToLower().Contains(searchText.ToLower()))
                            {
                                listSearchWords.Add(w);
                            }
                        }

                        // Makes the ListView re-read Count and redraw from the refilled list.
                        listAdapter.NotifyDataSetChanged();
                    });
                };
            });
        }

        #endregion
    }
}
