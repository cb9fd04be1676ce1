/*
 * Drives the collection screen for one stop's tank through the host. Each test types a quantity
 * and a temperature, presses save, and then reads back what the app's Crud classes stored. The
 * first test shows that a refused entry stores nothing. A corrected entry stores the quantity, a
 * 13-digit barcode and a ticket whose code equals that barcode, then returns Ok with the tank id.
 * The second test runs under pt-BR with a Covos route. It checks that saving also creates a
 * reception record, linked to the collection by its Guid and carrying the same volume and
 * temperature.
 */
using System.Linq;
using Android.App;
using Braneza.RecepcaoLeite.Droid.Activities;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using Xunit;

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    public class ColetaTests : TesteBase
    {
        [Fact]
        public void SalvarColeta_TanqueComum_GravaCodigoDeBarrasETicketEFechaComOTanque()
        {
            // Base must run first: it brings the schema up to date and inserts route "101", which
            // Parada's stop uses by default.
            DadosTeste.Base();
            var parada = DadosTeste.Parada("12345678901", "Maria Silva", "1001", 1);
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });

            // A comma is refused, not read as a thousands separator.
            Host.Digitar("TxtQuantidade", "1500,5");
            Host.Digitar("TxtTemperatura", "4.2");
            Host.Clicar("ButSalvar");
            // Esperar keeps checking until the condition holds, so the dialog's title is the sign
            // that the save was refused.
            Assert.True(Host.Esperar(() => Host.DialogoAtual?.Titulo == "Erro ao salvar a coleta"));
            Assert.Equal("Informe a quantidade", Host.DialogoAtual.Mensagem);
            // A refused entry leaves the tank with no collection at all.
            Assert.Empty(new CrudColeta().BuscarColeta(parada.IdTanque));
            // The dialog is dismissed so the screen takes input again.
            Host.BotaoDialogo("OK");

            // The same quantity with a dot is accepted under the test's default culture.
            Host.Digitar("TxtQuantidade", "1500.5");
            Host.Digitar("TxtTemperatura", "4.2");
            Host.Clicar("ButSalvar");

            // A result being set means the activity finished, so saving is complete.
            Assert.True(Host.Esperar(() => Host.UltimoResultado != null));
            var coleta = new CrudColeta().BuscarColeta(parada.IdTanque).Single();
            Assert.Equal(1500.5m, coleta.Quantidade);
            Assert.Matches("^[0-9]{13}$", coleta.CodeBar);
            // BuscarTextoTicket returns the stored ticket text and its code for the collection's
            // Guid.
            var (ticket, codigo) = new CrudColeta().BuscarTextoTicket(System.Guid.Parse(coleta.Guid));
            Assert.Contains("1001 MARIA SILVA", ticket);
            Assert.Contains("Qtd.:1500.5 Temp.:4.2", ticket);
            Assert.Equal(coleta.CodeBar, codigo);
            Assert.Equal(Result.Ok, Host.UltimoResultado.Value.Codigo);
            // The result Intent hands the tank id back to the calling screen.
            Assert.Equal(parada.IdTanque, Host.UltimoResultado.Value.Dados.GetIntExtra("IdTanque", 0));
        }

        [Fact]
        public void SalvarColeta_RotaCovos_CriaARecepcaoComQuantidadeETemperaturaDaColeta()
        {
            // The culture set here is put back in Dispose.
            EmPortugues();
            DadosTeste.Base();
            // Route "301" must exist as Covos before the stop is added, because Parada is given
            // only its code.
            new CrudRota().Inserir(new[] { new Rota { Codigo = "301", Nome = "Linha Várzea", Tipo = ERota.Covos } });
            var parada = DadosTeste.Parada("89012345678", "Geraldo Antunes", "1008", 1, ERota.Covos, "301");
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", "301"); });

            Host.Digitar("TxtQuantidade", "1500");
            Host.Digitar("TxtTemperatura", "4.2");
            Host.Clicar("ButSalvar");

            Assert.True(Host.Esperar(() => Host.UltimoResultado != null));
            var recepcao = new CrudDadosRecepcaoColeta().Listar().Single();
            // Volume of collection and of reception both start from the typed 1500.
            Assert.Equal((parada.IdTanque, "301", 1500m, 1500m), (recepcao.IdTanque, recepcao.Rota, recepcao.VolumeColeta, recepcao.VolumeRecepcao));
            Assert.Equal(recepcao.Guid, new CrudColeta().BuscarColeta(parada.IdTanque).Single().DadosRecepcaoColetaGuid);
            // The temperature is read straight from the table with a single-row query.
            Assert.Equal(4.2m, CrudGeneric.Instance.ExecutarConsultaLinhaUnica<object>("SELECT Temperatura FROM DadosRecepcaoColeta", r => r.GetDecimal(0)));
        }
    }
}
