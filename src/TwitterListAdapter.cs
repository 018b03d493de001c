/*
 * Binds TwitterStatusItem entries to rows from ListViewRowTwitter: a labelled CreatedAt line, the
 * text, and an image fetched on a thread-pool worker. The ImageView's Tag records which position
 * its image belongs to. A download starts only when the view has no drawable or belongs to another
 * position, and the UI-thread callback sets the bitmap only if the Tag still matches. Items is the
 * caller's list, read on every Count and GetView.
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
        class TwitterListAdapter : BaseAdapter
        {
            List<TwitterStatusItem> Items;
            Activity context;
            List<int> listColors = new List<int>();

            //constructor
            public TwitterListAdapter(Activity context, List<TwitterStatusItem> items) : base()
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
                TwitterStatusItem item = Items[position];
                // A recycled row is reused when given; otherwise a fresh row is inflated and the
                // ListView attaches it.
                LinearLayout view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListViewRowTwitter, parent, false)) as LinearLayout;
                view.Tag = position;

                TextView lblCreatedAt = view.FindViewById(Resource.Id.lblCreatedAt) as TextView;
                TextView lblText = view.FindViewById(Resource.Id.lblText) as TextView;
                ImageView image = view.FindViewById(Resource.Id.image) as ImageView;

                // CreatedAt is shown exactly as stored, after a fixed label; no date formatting
                // happens here.
                lblCreatedAt.Text = @"Voorbeeldkantoor - " + item.CreatedAt;
                lblText.Text = item.Text;

                //load image if it hasn't been loaded previously for this position
                if (image.Drawable == null || (int)image.Tag != position)
                {
                    // This runs when the view has no image yet or holds another position's image.
                    // When Drawable is null, the || skips the Tag cast. A drawable only appears
                    // after Tag has been set below, so the cast then meets an int. Binding
                    // position 4 again to a row already showing 4 skips the download.
                    image.SetImageDrawable(null);
                    // Tag is set before the fetch is queued, so the callback can detect reuse. If
                    // the row is re-bound to 9 before the fetch for 2 finishes, Tag is 9 and the
                    // image for 2 is discarded.
                    image.Tag = position;
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        Bitmap bitmap = null;
                        try
                        {
                            // Any exception from opening or decoding leaves bitmap null, and the
                            // row stays without an image.
                            using (var stream = new Java.Net.URL(item.Image).OpenStream())
                                bitmap = BitmapFactory.DecodeStream(stream);
                        }
                        catch (Exception)
                        { 
                            //could not get the image
                        }
                        // The ImageView may only be changed on the UI thread, so the result is
                        // posted back there.
                        context.RunOnUiThread(() =>
                        {
                            if(bitmap != null && (int)image.Tag == position)
                            {
                                image.SetImageDrawable(new BitmapDrawable(bitmap));
                            }
                        });
                    });
                }

                return view;
            }

            //getitembyposition
            public TwitterStatusItem GetItemAtPosition(int position)
            {
                return Items[position];
            }
        }
}
