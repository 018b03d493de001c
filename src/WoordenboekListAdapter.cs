/*
 * Binds Woord entries to rows inflated from WoordenboekListItem, showing only each title. The
 * adapter reads the list it was given on every Count and GetView, so the dictionary screen can
 * clear and refill that same list and then call NotifyDataSetChanged. GetItemAtPosition returns
 * the Woord for a clicked position, while GetItem returns only the index.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Webkit;

namespace CyleZa
{
    class WoordenboekListAdapter : BaseAdapter
    {
        /// <summary>
        /// This is shared with the activity's listSearchWords, so any filtering done there changes
        /// what this adapter shows.
        /// </summary>
        List<Woord> Items;
        Activity context;
        List<int> listColors = new List<int>();

        //constructor
        public WoordenboekListAdapter(Activity context, List<Woord> items) : base()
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
            Woord item = Items[position];
            // A recycled row is reused when the ListView supplies one; otherwise a new one is
            // inflated without attaching it.
            LinearLayout view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.WoordenboekListItem, parent, false)) as LinearLayout;
            view.Tag = position;

            TextView lblTitle = view.FindViewById(Resource.Id.lblWoord) as TextView;

            lblTitle.Text = item.Title;

            return view;
        }

        //getitembyposition
        public Woord GetItemAtPosition(int position)
        {
            // The position refers to the current filtered list, so this must be called before the
            // list changes again.
            return Items[position];
        }
    }
}
