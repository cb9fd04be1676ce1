// Stand-in for Android's Android.Widget views and adapters: plain in-memory objects, only what the app calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            /// <summary>
            /// Android's android.R.layout ids are large framework values. Here they are 1 to 3, so
            /// that LayoutInflater can treat any resource id up to 3 as a built-in single-TextView
            /// row.
            /// </summary>
            public const int SimpleListItem1 = 1;
            public const int SimpleSpinnerItem = 2;
            public const int SimpleListItemMultipleChoice = 3;
        }
    }
}

namespace Android.Widget
{
    public enum ChoiceMode { None, Single, Multiple }
    public enum ToastLength { Long }

    /// <summary>Shown toasts go to Host.Toasts.</summary>
    public class Toast : Java.Lang.Object
    {
        readonly string texto;
        Toast(string text) { texto = text; }
        /// <summary>
        /// The context and the duration are ignored, and nothing is displayed. The text is only
        /// kept so that Show can add it to Host.Toasts.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public void Show() { Host.ChecarUi(); Host.Toasts.Add(texto); }
    }

    public class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }
        /// <summary>Never null, as on Android.</summary>
        public string Text { get => text; set { Host.ChecarUi(); text = value ?? ""; } }
        public string Hint { get; set; }
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }
    public class Button : TextView { public Button(Context context) : base(context) { } }
    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }

    public class CompoundButton : Button
    {
        bool marcado;
        public CompoundButton(Context context) : base(context) { }
        /// <summary>A new value raises CheckedChange, as on Android.</summary>
        public bool Checked
        {
            get => marcado;
            set
            {
                Host.ChecarUi();
                if (marcado == value) return;
                marcado = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs());
            }
        }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        /// <summary>A tap toggles, then runs the Click handlers.</summary>
        public override bool PerformClick() { Checked = !Checked; return base.PerformClick(); }

        public class CheckedChangeEventArgs : EventArgs { }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class DatePicker : View
    {
        public DatePicker(Context context) : base(context) { }
        public int Year { get; internal set; }
        /// <summary>Zero-based, as on Android.</summary>
        public int Month { get; internal set; }
        public int DayOfMonth { get; internal set; }
    }

    /// <summary>Hour and minute are plain ints here (Java.Lang.Integer on Xamarin), so "{0:00}" pads them.</summary>
    public class TimePicker : View
    {
        public TimePicker(Context context) : base(context) { }
        public int CurrentHour { get; internal set; }
        public int CurrentMinute { get; internal set; }
    }

    public interface IAdapter
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    /// <summary>Each row is a TextView with the item's ToString().</summary>
    public class ArrayAdapter : BaseAdapter
    {
        readonly Context contexto;
        readonly int recurso;
        readonly IList lista;
        public ArrayAdapter(Context context, int textViewResourceId, IList objects) { contexto = context; recurso = textViewResourceId; lista = objects; }
        public override int Count => lista.Count;
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var v = convertView ?? LayoutInflater.From(contexto).Inflate(recurso, parent, false);
            var tv = v as TextView ?? throw new InvalidOperationException("the row is not a TextView");
            // A null item gives an empty row here, because the Text setter turns null into an
            // empty string, whereas Android's ArrayAdapter calls toString on the item and fails.
            tv.Text = lista[position]?.ToString();
            return v;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, objects.ToList()) { }
    }

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        protected AdapterView(Context context) : base(context) { }
        internal abstract IAdapter Adaptador { get; }
        internal int Count => Adaptador?.Count ?? 0;
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        internal View Linha(int position) => Adaptador.GetView(position, null, this);
        /// <summary>A tap on row <paramref name="position"/>: runs the ItemClick handlers (a ListView first updates its checks).</summary>
        public virtual void PerformItemClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs(position));
        /// <summary>A long press on row <paramref name="position"/>.</summary>
        public void PerformItemLongClick(int position) => ItemLongClick?.Invoke(this, new ItemLongClickEventArgs(position));

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(int position) : base(position) { }
        }
    }

    public class ListView : AdapterView
    {
        IListAdapter adapter;
        ChoiceMode modo;
        SparseBooleanArray marcas;
        public ListView(Context context) : base(context) { }
        internal override IAdapter Adaptador => adapter;
        public IListAdapter Adapter { get => adapter; set { Host.ChecarUi(); adapter = value; marcas?.Valores.Clear(); } }
        public ChoiceMode ChoiceMode
        {
            get => modo;
            set { modo = value; marcas = value == ChoiceMode.None ? null : marcas ?? new SparseBooleanArray(); }
        }
        /// <summary>Null unless a choice mode is set; unchecked rows stay with false, as on Android.</summary>
        public SparseBooleanArray CheckedItemPositions => marcas;
        internal bool Marcado(int position) => marcas != null && marcas.Valores.TryGetValue(position, out var v) && v;
        public void SetItemChecked(int position, bool value)
        {
            if (modo == ChoiceMode.None) return;
            // In single mode every check is cleared, even when a different row is being unchecked.
            // Android clears only when checking, or when unchecking the row that is currently
            // checked, so there another row's check would survive.
            if (modo == ChoiceMode.Single) marcas.Valores.Clear();
            if (modo == ChoiceMode.Multiple || value) marcas.Valores[position] = value;
        }
        public override void PerformItemClick(int position)
        {
            if (modo != ChoiceMode.None) SetItemChecked(position, modo == ChoiceMode.Single || !Marcado(position));
            base.PerformItemClick(position);
        }
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter adapter;
        public Spinner(Context context) : base(context) { }
        internal override IAdapter Adaptador => adapter;
        /// <summary>Setting an adapter selects its first item, as on Android.</summary>
        public ISpinnerAdapter Adapter { get => adapter; set { Host.ChecarUi(); adapter = value; SelectedItemPosition = Count > 0 ? 0 : InvalidPosition; } }
        public int SelectedItemPosition { get; private set; } = InvalidPosition;
        public void SetSelection(int position) { Host.ChecarUi(); SelectedItemPosition = position; }
    }
}
