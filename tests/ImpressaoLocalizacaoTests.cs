/*
 * Covers two device paths: ticket printing and location storage. The host writes whatever is sent
 * to a paired printer into a file named after the printer, and Impresso reads that file back. With
 * a paired printer set to two copies, the ticket appears twice, followed by the barcode block and
 * the footer. With no paired printer, saving still succeeds and nothing is written. Called
 * directly, PrinterHelper sends nothing while printing is off, and omits the barcode block when
 * that option is off. After boot, the one running service stores each GPS fix together with the
 * device's serial.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Braneza.RecepcaoLeite.Droid.Activities;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Util;
using Xunit;

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    /// <summary>
    /// The ticket to the Bluetooth printer through PrinterHelper and .Printer, and the boot
    /// receiver with LocationService storing each GPS fix.
    /// </summary>
    public class ImpressaoLocalizacaoTests : TesteBase
    {
        /// <summary>
        /// This value goes into the configuration and also names the host's output file, so
        /// Impressora, Parear and Impresso must all use it.
        /// </summary>
        internal const string Mac = "00:11:22:AA:BB:CC";

        /// <summary>
        /// Each setter stores its value, so the object itself can be dropped.
        /// </summary>
        internal static void Impressora(int vias) => new CrudConfiguracoes { UtilizaImpressora = true, MacImpressora = Mac, NumeroViasTicket = vias };

        /// <summary>What reached the printer, as its Latin-1 text; null when nothing did.</summary>
        internal static string Impresso()
        {
            var arquivo = Host.ArquivoDispositivo(Mac);
            // Latin-1 maps each byte to one char, so control bytes and accented letters compare
            // one to one with the expected string.
            return File.Exists(arquivo) ? Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(arquivo)) : null;
        }

        [Fact]
        public void SalvarColeta_ImpressoraPareada_EnviaAsViasOCodigoDeBarrasEORodapeEmEscPos()
        {
            DadosTeste.Base();
            // With two copies, the expected output holds the ticket text twice, back to back.
            Impressora(2);
            var parada = DadosTeste.Parada("12345678901", "Maria Silva", "1001", 1);
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });
            // Pairing after the screen opens is enough, as long as it happens before saving.
            Host.Parear(Mac);

            Host.Digitar("TxtQuantidade", "410");
            Host.Digitar("TxtTemperatura", "4");
            Host.Clicar("ButSalvar");

            Assert.True(Host.Esperar(() => Host.UltimoResultado != null));
            var coleta = new CrudColeta().BuscarColeta(parada.IdTanque).Single();
            var ticket = new CrudColeta().BuscarTextoTicket(Guid.Parse(coleta.Guid)).DadosTicket;
            // The expected text is: a fixed header, then the ticket once per copy, then a block
            // ending in the barcode, a NUL and a newline, then the footer label. The +12 is the
            // length of "Impresso em:", so the compared prefix stops right after it and what
            // follows is left out.
            Assert.Equal("\x1B@\x1Bt\x10\x1B!\0" + ticket + ticket + "\x1B!\0\x1Dh\x50\x1Dw\x02\x1DH\x02\x1Dk\x04" + coleta.CodeBar + "\0\n\x1B!\0Impresso em:",
                Impresso().Substring(0, Impresso().IndexOf("Impresso em:") + 12));
            // The footer ends with a line of asterisks and two newlines.
            Assert.EndsWith("\n************************\n\n", Impresso());
            Assert.Contains("MARIA SILVA", ticket);
        }

        [Fact]
        public void SalvarColeta_ImpressoraNaoPareada_GravaEFechaMesmoAssim()
        {
            DadosTeste.Base();
            Impressora(1);
            var parada = DadosTeste.Parada("12345678901", "Maria Silva", "1001", 1);
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });

            Host.Digitar("TxtQuantidade", "410");
            Host.Digitar("TxtTemperatura", "4");
            Host.Clicar("ButSalvar");

            Assert.True(Host.Esperar(() => Host.UltimoResultado != null));
            Assert.Equal(Result.Ok, Host.UltimoResultado.Value.Codigo);
            var coleta = new CrudColeta().BuscarColeta(parada.IdTanque).Single();
            Assert.Contains("MARIA SILVA", new CrudColeta().BuscarTextoTicket(Guid.Parse(coleta.Guid)).DadosTicket);
            // Null means no file exists, so nothing reached the printer.
            Assert.Null(Impresso());
        }

        [Fact]
        public void ImprimirTicket_ImpressoraDesligadaOuSemCodigoDeBarras_NaoEnviaOQueNaoFoiPedido()
        {
            DadosTeste.Base();
            // The app is started with no activity intent, so PrinterHelper is used on its own.
            Host.Iniciar(App, Pasta);
            Host.Parear(Mac);
            // The printer is paired but printing is off, so nothing may be sent.
            new CrudConfiguracoes { UtilizaImpressora = false, MacImpressora = Mac };
            using (var impressora = new PrinterHelper()) impressora.ImprimirTicket("TICKET", "0011412269497");
            Assert.Null(Impresso());

            // Only these two flags change; the printer stays stored from before, which is why
            // output appears.
            new CrudConfiguracoes { UtilizaImpressora = true, ImprimirCodigoBarrasTicket = false };
            using (var impressora = new PrinterHelper()) impressora.ImprimirTicket("TICKET", "0011412269497");
            // Without the barcode block, the ticket, its newline and the footer run straight on.
            Assert.StartsWith("\x1B@\x1Bt\x10\x1B!\0TICKET\n\x1B!\0Impresso em:", Impresso());
        }

        [Fact]
        public void Boot_IniciaOServicoQueGravaCadaPosicaoComOSerial()
        {
            DadosTeste.Base();
            Host.Iniciar(App, Pasta);

            // Processar runs the work the boot queued, so the service is running before the check.
            Host.Boot();
            Host.Processar();
            // Single also proves that exactly one service was started.
            Assert.IsType<LocationService>(Host.Servicos.Single());
            Host.Gps(-21.5, -45.25);
            Host.Gps(-21.6, -45.3);

            var posicoes = new CrudLocalizacao().Listar();
            // Both fixes are stored in the order sent, each with the same equipment id.
            Assert.Equal(new[] { (-21.5, -45.25, "STANDIN0001"), (-21.6, -45.3, "STANDIN0001") },
                posicoes.Select(p => (p.Latitude, p.Longitude, p.IdEquipamento)));
        }
    }
}
