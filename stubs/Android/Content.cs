// Stand-in for Android's Android.Content: contexts, intents and receivers as plain in-memory objects, only what the app calls.
using System;
using System.Collections.Generic;
using Android.App;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LocationService = "location";
        internal readonly int Sessao = Host.Sessao;
        public virtual void StartActivity(Intent intent) => Host.IniciarAtividade(this, intent, -1);
        /// <summary>Creates the service once and calls its OnStartCommand, on the UI thread after the current work.</summary>
        public void StartService(Intent service) => Host.Postar(this, () => Host.IniciarServico(service));
        public Java.Lang.Object GetSystemService(string name) => name == LocationService ? Host.Localizacao : null;
    }

    public class ContextWrapper : Context { }

    public enum ActivityFlags { NewTask }

    public class Intent : Java.Lang.Object
    {
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type) { Componente = type; }
        public string Action { get; }
        /// <summary>The class this intent starts (stand-in for the component name).</summary>
        public Type Componente { get; }
        /// <summary>The host keeps one stack of screens, so task flags change nothing.</summary>
        public Intent SetFlags(ActivityFlags flags) => this;
        Intent Put(string name, object value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        // As on Android, a missing extra or one of another type reads as the default.
        T Get<T>(string name, T def) => extras.TryGetValue(name, out var v) && v is T t ? t : def;
        public string GetStringExtra(string name) => Get<string>(name, null);
        public int GetIntExtra(string name, int defaultValue) => Get(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => Get(name, defaultValue);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }

    public class DialogClickEventArgs : EventArgs { }
}
