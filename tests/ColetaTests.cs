using System.Linq;
using Android.App;
using Braneza.RecepcaoLeite.Droid.Activities;
using Braneza.RecepcaoLeite.Droid.Dados;
using Xunit;

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    public class ColetaTests : TesteBase
    {
        [Fact]
        public void SalvarColeta_TanqueComum_GravaCodigoDeBarrasETicketEFechaComOTanque()
        {
            DadosTeste.Base();
            var parada = DadosTeste.Parada("12345678901", "Maria Silva", "1001", 1);
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });

            Host.Digitar("TxtQuantidade", "1500.5");
            Host.Digitar("TxtTemperatura", "4.2");
            Host.Clicar("ButSalvar");

            Assert.True(Host.Esperar(() => Host.UltimoResultado != null));
            var coleta = new CrudColeta().BuscarColeta(parada.IdTanque).Single();
            Assert.Equal(1500.5m, coleta.Quantidade);
            Assert.Matches("^[0-9]{13}$", coleta.CodeBar);
            var (ticket, codigo) = new CrudColeta().BuscarTextoTicket(System.Guid.Parse(coleta.Guid));
            Assert.Contains("1001 MARIA SILVA", ticket);
            Assert.Contains("Qtd.:1500.5 Temp.:4.2", ticket);
            Assert.Equal(coleta.CodeBar, codigo);
            Assert.Equal(Result.Ok, Host.UltimoResultado.Value.Codigo);
            Assert.Equal(parada.IdTanque, Host.UltimoResultado.Value.Dados.GetIntExtra("IdTanque", 0));
        }
    }
}
