using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Server;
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
            Directory.CreateDirectory(Pasta);
            Host.Parar();
            var campo = typeof(CrudGeneric).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            ((CrudGeneric)campo.GetValue(null))?.Connection.Close();
            campo.SetValue(null, null);
            var pastaBanco = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            Directory.CreateDirectory(pastaBanco);
            File.Delete(Path.Combine(pastaBanco, $"RecepcaoLeite.v{CrudGeneric.BdVersion}.bd3"));
        }

        protected Servidor Servidor;
        readonly CultureInfo cultura = Thread.CurrentThread.CurrentCulture;

        /// <summary>The device in Brazilian Portuguese, whose decimal separator is the comma, until the test ends.</summary>
        protected void EmPortugues() => CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");

        /// <summary>The stand-in server on 127.0.0.1:9000, answering from its data file and storing what it receives in a file of this test.</summary>
        protected Servidor IniciarServidor()
        {
            Servidor = new Servidor(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.xml"), Path.Combine(Pasta, "recebidos.xml")) { Log = TextWriter.Null };
            Servidor.Iniciar();
            return Servidor;
        }

        public virtual void Dispose()
        {
            Host.Parar();
            Servidor?.Parar();
            CultureInfo.DefaultThreadCurrentCulture = null;
            Thread.CurrentThread.CurrentCulture = cultura;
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
