/*
 * Binds a list of Advocaat to rows inflated from ListViewRowAdvocaat. Name and title are filled at
 * once, and the small photo is fetched on a thread-pool worker. The row's Tag records the position
 * it currently shows, and the UI-thread callback compares it before setting the bitmap, so a
 * recycled row never shows another entry's photo. Callers use GetItemAtPosition to get the
 * Advocaat for a clicked row, because GetItem returns only the index.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace CyleZa
{
        class AdvocaatListAdapter : BaseAdapter
        {
            /// <summary>
            /// This is the caller's own list reference, so changes the caller makes to that list
            /// show up on the next Count or GetView.
            /// </summary>
            List<Advocaat> Items;
            Activity context;
            List<int> listColors = new List<int>();

            //constructor
            public AdvocaatListAdapter(Activity context, List<Advocaat> items) : base()
            {
                this.context = context;
                this.Items = items;
            }

            //count
            public override int Count
            {
                get
                {
                    return Items.Count;
                }
            }

            //getItem
            public override Java.Lang.Object GetItem(int position)
            {
                // Returns the index, boxed to a Java object, not the Advocaat itself.
                return position;
            }

            //getitemid
            public override long GetItemId(int position)
            {
                return position;
            }

            //getview
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                Advocaat item = Items[position];
                // A recycled convertView is reused when the list supplies one. Otherwise a new row
                // is inflated without attaching it to parent, since the ListView attaches it
                // itself.
                LinearLayout view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListViewRowAdvocaat, parent, false)) as LinearLayout;
                view.Tag = position;

                TextView lblNaam = view.FindViewById(Resource.Id.lblNaam) as TextView;
                TextView lblTitle = view.FindViewById(Resource.Id.lblTitle) as TextView;
                ImageView image = view.FindViewById(Resource.Id.photo) as ImageView;

                lblNaam.Text = item.Naam;
                lblTitle.Text = item.Title;
                // Clears the image first, so a reused row does not keep showing the previous
                // entry's photo while the new one loads.
                image.SetImageDrawable(null);
                ThreadPool.QueueUserWorkItem(o =>
                {
                    Bitmap bitmap = null;
                    try
                    {
                        // Spaces are replaced with %20, so a name such as "my photo.jpg" gives a
                        // valid URL. Any network or decoding exception leaves bitmap null, and the
                        // image stays empty.
                        using (var stream = new Java.Net.URL(item.FotoKlein.Replace(" ", "%20")).OpenStream())
                            bitmap = BitmapFactory.DecodeStream(stream);
                    }
                    catch (Exception)
                    { 
                        //could not get the image
                    }
                    // The ImageView may only be changed on the UI thread, so setting the bitmap is
                    // posted there.
                    context.RunOnUiThread(() =>
                    {
                        // If the row was re-bound while downloading, its Tag no longer matches and
                        // the bitmap is dropped. For example, a fetch for position 3 finishes
                        // after the row now shows 12.
                        if (bitmap != null && (int)view.Tag == position)
                        {
                            image.SetImageDrawable(new BitmapDrawable(bitmap));
                        }
                    });
                });

                return view;
            }

            //getitembyposition
            public Advocaat GetItemAtPosition(int position)
            {
                return Items[position];
            }
        }
}
