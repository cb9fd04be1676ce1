// Stand-in for Android's Android.Views: views, menus and inflaters as plain in-memory objects, only what the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates { Visible, Gone }
    public enum KeyEventActions { Down, Up }
    public enum Keycode { Enter }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action) { Action = action; }
        public KeyEventActions Action { get; }
    }

    public class View : Java.Lang.Object
    {
        ViewStates visibility;
        bool enabled = true;
        internal ViewGroup Pai;
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public int Id { get; set; } = -1;
        public ViewStates Visibility { get => visibility; set { Host.ChecarUi(); visibility = value; } }
        public bool Enabled { get => enabled; set { Host.ChecarUi(); enabled = value; } }
        public event EventHandler Click;
        public event EventHandler<KeyEventArgs> KeyPress;
        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
        public T FindViewById<T>(int id) where T : View => (T)Procurar(id);
        internal virtual View Procurar(int id) => Id == id ? this : null;
        /// <summary>A key press: KeyPress runs for the down and then the up event.</summary>
        internal void Tecla(Keycode code)
        {
            foreach (var acao in new[] { KeyEventActions.Down, KeyEventActions.Up })
                KeyPress?.Invoke(this, new KeyEventArgs(true, code, new KeyEvent(acao)));
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Filhos = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        /// <summary>
        /// The child's existing parent is not checked here, while Android throws an
        /// IllegalStateException when a view that already has a parent is added to another group.
        /// </summary>
        public void AddView(View child) { Host.ChecarUi(); child.Pai = this; Filhos.Add(child); }
        internal override View Procurar(int id) => base.Procurar(id) ?? Filhos.Select(f => f.Procurar(id)).FirstOrDefault(v => v != null);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetVisible(bool visible);
    }

    public interface IMenu
    {
        IMenuItem GetItem(int index);
    }

    sealed class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }
        public string Title;
        public bool Visivel = true;
        public IMenuItem SetVisible(bool visible) { Visivel = visible; return this; }
    }

    sealed class Menu : IMenu
    {
        internal readonly List<MenuItem> Itens = new List<MenuItem>();
        public IMenuItem GetItem(int index) => Itens[index];
    }

    public class MenuInflater : Java.Lang.Object
    {
        /// <summary>Reads the app's menu/&lt;Name&gt;.xml: each &lt;item&gt; with android:id and title.</summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var e in Host.LerXml("menu", Host.NomeRecurso("Menu", menuRes)).Descendants().Where(x => x.Name.LocalName == "item"))
                ((Menu)menu).Itens.Add(new MenuItem
                {
                    ItemId = Host.IdDe((string)e.Attribute(Inflador.A + "id")),
                    Title = (string)e.Attribute(Inflador.A + "title")
                });
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context contexto;
        LayoutInflater(Context context) { contexto = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // android.R.layout.* rows are a single TextView.
            var v = resource <= Resource.Layout.SimpleListItemMultipleChoice ? new TextView(contexto)
                : Inflador.Construir(contexto, Host.LerXml("layout", Host.NomeRecurso("Layout", resource)).Root);
            if (root == null || !attachToRoot) return v;
            root.AddView(v);
            return root;
        }
    }

    /// <summary>Builds views from layout XML: the element name gives the class, android:* attributes the state.</summary>
    static class Inflador
    {
        internal static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        internal static View Construir(Context ctx, XElement e)
        {
            View v;
            switch (e.Name.LocalName)
            {
                case "TextView": v = new TextView(ctx); break;
                case "EditText": v = new EditText(ctx); break;
                case "Button": v = new Button(ctx); break;
                case "CheckBox": v = new CheckBox(ctx); break;
                case "Spinner": v = new Spinner(ctx); break;
                case "ListView": v = new ListView(ctx); break;
                case "LinearLayout": v = new LinearLayout(ctx); break;
                // An element name with no case here becomes a plain View, whereas Android throws
                // an InflateException for a view class it cannot find.
                default: v = new View(ctx); break;
            }
            string At(string n) => (string)e.Attribute(A + n);
            if (At("id") != null) v.Id = Host.IdDe(At("id"));
            // Only id, text and hint are read from the XML. Other android attributes, such as
            // visibility or checked, keep their defaults here, while Android applies them when it
            // inflates the view.
            if (v is TextView tv) { tv.Text = At("text"); tv.Hint = At("hint"); }
            if (v is ViewGroup g) foreach (var filho in e.Elements()) g.AddView(Construir(ctx, filho));
            return v;
        }
    }
}
