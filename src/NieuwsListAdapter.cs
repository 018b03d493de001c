/*
 * Binds NieuwsItem entries to rows inflated from ListViewRowNieuws, showing only each item's
 * Titel. No background work is done, so GetView runs fully on the calling thread. Callers use
 * GetItemAtPosition to get the NieuwsItem for a position, because GetItem returns only the index.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace CyleZa
{
        class NieuwsListAdapter : BaseAdapter
        {
            /// <summary>
            /// This is the caller's list, read directly on every Count and GetView, so caller
            /// changes show up on the next refresh.
            /// </summary>
            List<NieuwsItem> Items;
            Activity context;
            List<int> listColors = new List<int>();

            //constructor
            public NieuwsListAdapter(Activity context, List<NieuwsItem> items) : base()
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
                NieuwsItem item = Items[position];
                // A recycled row is reused when one is passed in; otherwise a new one is inflated
                // without attaching it to parent.
                LinearLayout view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListViewRowNieuws, parent, false)) as LinearLayout;
                view.Tag = position;

                TextView lblFeedtekst = view.FindViewById(Resource.Id.feedtext) as TextView;

                // Only the title is bound here; every other NieuwsItem field stays on the object.
                lblFeedtekst.Text = item.Titel;

                return view;
            }

            //getitembyposition
            public NieuwsItem GetItemAtPosition(int position)
            {
                return Items[position];
            }
        }
}
