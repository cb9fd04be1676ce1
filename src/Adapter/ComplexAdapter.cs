/*
 * Serves items from an enumerable to an Android list and fills each row through a caller-supplied
 * action; GetView reuses a recycled view or inflates the layout, then passes view and item to that
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Android.Views;
using Java.Lang;
using Android.Content;
using Android.App;

namespace Braneza.RecepcaoLeite.Droid.Adapter
{
	public class ComplexAdapter<T> : BaseAdapter<T>
	{
		Activity context;
		IEnumerable<T> items;
		Action<View, T> _createViewAction;
		int _layout;

		public ComplexAdapter(Android.App.Activity context, int layout, IEnumerable<T> items, Action<View, T> createViewAction)
		{
			this.context = context;
			this.items = items;
			this._createViewAction = createViewAction;
			this._layout = layout;
		}

		public override Int32 Count
		{
			// The sequence is counted again on every call, so a lazy query is re-run each time.
			get { return items.Count(); }
		}

		public override T this[int position]
		{
			get { return items.ElementAt(position); }
		}

		public override long GetItemId(int position)
		{
			// The item's position doubles as its id.
			return position;
		}

		public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			var item = items.ElementAt(position);
			// A recycled view still holds the previous row's content, so the action must set every
			// field it uses.
			var view = convertView ?? this.context.LayoutInflater.Inflate(_layout, null);
			_createViewAction(view, item);

			return view;

		}
	}
}
