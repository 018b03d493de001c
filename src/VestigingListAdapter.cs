/*
 * Binds Vestiging entries to rows from ListViewRowVestiging: the name at once and the photo from a
 * thread-pool download. The ImageView's Tag holds the position its picture belongs to, so the
 * download is skipped when the row already shows that position's image. The UI-thread callback
 * applies the bitmap only if the Tag is unchanged. GetItemAtPosition gives the Vestiging itself,
 * while GetItem returns only the index.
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
        class VestigingListAdapter : BaseAdapter
        {
            /// <summary>
            /// This is the caller's list, so edits the caller makes appear on the next Count or
            /// GetView.
            /// </summary>
            List<Vestiging> Items;
            Activity context;
            List<int> listColors = new List<int>();

            //constructor
            public VestigingListAdapter(Activity context, List<Vestiging> items) : base()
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
                Vestiging item = Items[position];
                // A recycled row is reused when the ListView passes one; otherwise a new one is
                // inflated without attaching it.
                LinearLayout view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListViewRowVestiging, parent, false)) as LinearLayout;
                view.Tag = position;

                TextView lblName = view.FindViewById(Resource.Id.lblName) as TextView;
                ImageView image = view.FindViewById(Resource.Id.photo) as ImageView;

                lblName.Text = item.Naam;
                // The || means Tag is cast only once a drawable exists, and a drawable is set only
                // after Tag. A row still holding position 5's photo and asked for 5 keeps it
                // without a new fetch.
                if (image.Drawable == null || (int)image.Tag != position)
                {
                    image.SetImageDrawable(null);
                    // Tag is set before queueing, so the callback can tell whether the row was
                    // re-bound meanwhile.
                    image.Tag = position;
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        Bitmap bitmap = null;
                        try
                        {
                            // Foto is used as the URL unchanged. A failure to open or decode
                            // leaves bitmap null, and the row shows no photo.
                            using (var stream = new Java.Net.URL(item.Foto).OpenStream())
                                bitmap = BitmapFactory.DecodeStream(stream);
                        }
                        catch (Exception)
                        {
                            //could not get the image
                        }
                        context.RunOnUiThread(() =>
                        {
                            // A finished download for position 1 is dropped if the view has since
                            // been given, say, position 8.
                            if (bitmap != null && (int)image.Tag == position)
                            {
                            image.SetImageDrawable(new BitmapDrawable(bitmap));
                            }
                        });
                    });
                }

                return view;
            }

            //getitembyposition
            public Vestiging GetItemAtPosition(int position)
            {
                return Items[position];
            }
        }
}
