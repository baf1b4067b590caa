/*
 * Spinner adapter over an array of enum values that labels each value with the text from
 * clsHelpersAndroid.obtenerDescripciones rather than its plain name, using the platform's simple
 * spinner item layout for the closed spinner and the drop-down item layout for the open list.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Mandarina_POS.dirLibrerias;
using System;

namespace Mandarina_POS.Clases
{
    public class adaptadorEnums : ArrayAdapter<Enum>
    {
        private Enum[] items;
        private LayoutInflater inflater;

        public adaptadorEnums(Activity context, Enum[] values) : base(context, Android.Resource.Layout.SimpleSpinnerItem, values)
        {
            items = values;
            inflater = context.LayoutInflater;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled view is reused as it is, and only its Text1 label is rewritten for the
            // new position.
            View view = convertView ?? inflater.Inflate(Android.Resource.Layout.SimpleSpinnerItem, parent, false);
            Enum item = items[position];
            view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = clsHelpersAndroid.obtenerDescripciones(item);
            return view;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? inflater.Inflate(Android.Resource.Layout.SimpleSpinnerDropDownItem, parent, false);
            Enum item = items[position];
            view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = clsHelpersAndroid.obtenerDescripciones(item);
            return view;
        }
    }
}
