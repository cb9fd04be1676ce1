using System;
using System.IO;
using System.Reflection;
using Android.App;
using Android.Content;
using Braneza.RecepcaoLeite.Droid.Dados;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    /// <summary>
    /// Each test starts from an empty database file (the app's one shared connection is closed
    /// and forgotten) and a stopped host, as a fresh install would.
    /// </summary>
    public abstract class TesteBase : IDisposable
    {
        protected static readonly Assembly App = typeof(MainApplication).Assembly;
        protected readonly string Pasta = Path.Combine(Path.GetTempPath(), "recepcaoleite-dispositivos-" + Guid.NewGuid().ToString("N"));

        protected TesteBase()
        {
            Host.Parar();
            var campo = typeof(CrudGeneric).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            ((CrudGeneric)campo.GetValue(null))?.Connection.Close();
            campo.SetValue(null, null);
            var pastaBanco = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            Directory.CreateDirectory(pastaBanco);
            File.Delete(Path.Combine(pastaBanco, $"RecepcaoLeite.v{CrudGeneric.BdVersion}.bd3"));
        }

        public virtual void Dispose()
        {
            Host.Parar();
            if (Directory.Exists(Pasta)) Directory.Delete(Pasta, true);
        }

        /// <summary>Starts the app and opens the activity as the calling screen would, for result.</summary>
        protected void Abrir(Type atividade, Action<Intent> extras)
        {
            var intent = new Intent(null, atividade);
            extras(intent);
            Host.Iniciar(App, Pasta, intent);
        }
    }
}
