// Stand-in for Android's Android.App activities, application and services: plain in-memory objects driven by Host.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// Ok is 1 here, while on Android RESULT_OK is -1 and RESULT_CANCELED is 0.
    /// </summary>
    public enum Result { Canceled, Ok }
    public enum StartCommandResult { Sticky }
    public enum StartCommandFlags { }

    public class Activity : ContextWrapper
    {
        internal View Raiz;
        internal int CodigoPedido = -1;
        internal Activity Chamador;
        internal Result CodigoResultado = Result.Canceled;
        internal Intent DadosResultado;
        internal bool Destruida;
        readonly Dictionary<int, Dialog> dialogos = new Dictionary<int, Dialog>();

        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public MenuInflater MenuInflater => new MenuInflater();

        /// <summary>
        /// These lifecycle bodies are empty and nothing checks that overrides call base. On
        /// Android, skipping super.onCreate, onResume or onDestroy throws SuperNotCalledException.
        /// </summary>
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        /// <summary>Called after OnCreate and each time the screen comes back to the front.</summary>
        protected internal virtual void OnResume() { }
        protected internal virtual void OnDestroy() { }
        protected internal virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) => false;

        protected internal virtual Dialog OnCreateDialog(int id) => null;
        /// <summary>As on Android, the dialog of an id is created once and kept for later shows.</summary>
        public void ShowDialog(int id)
        {
            if (!dialogos.TryGetValue(id, out var d))
                dialogos[id] = d = OnCreateDialog(id) ?? throw new ArgumentException("no dialog for id " + id);
            d.Show();
        }

        public void SetContentView(int layoutResID) => Raiz = LayoutInflater.Inflate(layoutResID, null);
        public T FindViewById<T>(int id) where T : View => (T)Raiz?.Procurar(id);

        public void StartActivityForResult(Intent intent, int requestCode) => Host.IniciarAtividade(this, intent, requestCode);
        public void SetResult(Result resultCode, Intent data) { CodigoResultado = resultCode; DadosResultado = data; }
        /// <summary>Marks the activity finishing; the host pops it after the current UI work, as Android does.</summary>
        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Host.Postar(this, () => Host.Encerrar(this));
        }
        public void RunOnUiThread(Action action) => Host.NaUi(this, action);
    }

    public class Application : ContextWrapper
    {
        public static Context Context { get; internal set; }
        public virtual void OnCreate() { }
    }

    public abstract class Service : ContextWrapper
    {
        [return: GeneratedEnum]
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnDestroy() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { public bool Exported { get; set; } }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }
}
