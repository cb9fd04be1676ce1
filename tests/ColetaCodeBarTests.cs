/*
 * Drives ActivityColetaCodeBar through the test Host. A code is typed into TxtInputString and
 * looked up with Enter or ButtonBuscarCodeBar, and the tests then check which form rows show, what
 * CrudColeta and CrudDadosRecepcaoColeta hold and what reached the paired printer. Each test
 * builds its stops with DadosTeste, and the code typed matches a stop's third argument.
 */
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Activities;
using Braneza.RecepcaoLeite.Droid.Dados;
using Xunit;

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    public class ColetaCodeBarTests : TesteBase
    {
        const string Impressora = "00:11:22:33:44:55";

        [Fact]
        public void Leitura_MatriculaDeParadaComum_SalvaColetaEImprimeTicket()
        {
            DadosTeste.Base();
            // Two stops are made, so typing 1002 must pick the second by its code rather than the
            // first in the list.
            DadosTeste.Parada("11111111111", "Ana Souza", "1001", 1);
            var parada = DadosTeste.Parada("22222222222", "Bruno Lima", "1002", 2);
            // Only the initializer's setters matter here: they turn printing on for the address
            // that Host.Parear pairs below, and the ticket is read from that device's file.
            new CrudConfiguracoes { UtilizaImpressora = true, MacImpressora = Impressora };
            Abrir(typeof(ActivityColetaCodeBar), i => { });
            Host.Parear(Impressora);

            Host.Digitar("TxtInputString", "1002");
            // Enter in the input field runs the lookup, the same as ButtonBuscarCodeBar in the
            // other two tests.
            Host.Tecla("TxtInputString", Keycode.Enter);
            Assert.Equal("Bruno Lima", Host.Achar<TextView>("TxtProdutorNome").Text);
            // A stop without associates keeps the date and time row hidden; the next test expects
            // it visible for a tank with an associate.
            Assert.Equal(ViewStates.Gone, Host.Achar<LinearLayout>("LinearLayoutDataHora").Visibility);
            // A comma or text is refused, not read as a thousands separator or thrown.
            foreach (var quantidade in new[] { "82,0", "oitenta" })
            {
                Host.Digitar("TxtQuantidade", quantidade);
                Host.Digitar("TxtTemperatura", "3.9");
                Host.Clicar("ButSalvar");
                // Both refused values give the same message, and the check after the loop shows
                // neither was saved.
                Assert.Equal("Informe a quantidade", Host.DialogoAtual.Mensagem);
                Host.BotaoDialogo("OK");
            }
            Assert.Empty(new CrudColeta().BuscarColeta(parada.IdTanque));
            Host.Digitar("TxtQuantidade", "820");
            Host.Digitar("TxtTemperatura", "3.9");
            Host.Clicar("ButSalvar");

            var coleta = new CrudColeta().BuscarColeta(parada.IdTanque).Single();
            Assert.Equal(820m, coleta.Quantidade);
            Assert.Equal(Result.Ok, Host.UltimoResultado.Value.Codigo);
            // The printer output is decoded as ISO-8859-1; the name appears upper-cased after the
            // typed code, and Ponto:2 is the stop's last argument.
            var impresso = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(Host.ArquivoDispositivo(Impressora)));
            Assert.Contains("1002 BRUNO LIMA", impresso);
            Assert.Contains("Rota:101 Ponto:2", impresso);
            Assert.Contains(coleta.CodeBar, impresso);
        }

        [Fact]
        public void Leitura_TanqueComAssociados_SalvaTotalEDadosDaRecepcaoJuntos()
        {
            EmPortugues();
            DadosTeste.Base();
            var parada = DadosTeste.Parada("33333333333", "Carla Dias", "1003", 3);
            // With an associate the stop becomes a totalized tank: the saved row has
            // TotalizadoTanque set and is tied to a new reception row by its Guid.
            DadosTeste.Associado(parada, "44444444444", "Davi Reis", "2001");
            Abrir(typeof(ActivityColetaCodeBar), i => { });

            Host.Digitar("TxtInputString", "1003");
            Host.Clicar("ButtonBuscarCodeBar");
            Assert.Equal(ViewStates.Visible, Host.Achar<LinearLayout>("LinearLayoutDataHora").Visibility);
            Host.Digitar("TxtQuantidade", "2500");
            Host.Digitar("TxtTemperatura", "4.5");
            Host.Clicar("ButSalvar");

            var total = new CrudColeta().BuscarColeta(parada.IdTanque).Single();
            Assert.True(total.TotalizadoTanque);
            Assert.Equal(2500m, total.Quantidade);
            var recepcao = new CrudDadosRecepcaoColeta().Listar().Single();
            Assert.Equal(parada.IdTanque, recepcao.IdTanque);
            Assert.Equal(2500m, recepcao.VolumeColeta);
            Assert.Equal(recepcao.Guid, total.DadosRecepcaoColetaGuid);
            Assert.Equal(Result.Ok, Host.UltimoResultado.Value.Codigo);

            // A second reading of the tank adds its volume to the reception once and keeps the
            // locked temperature.
            Abrir(typeof(ActivityColetaCodeBar), i => { });
            Host.Digitar("TxtInputString", "1003");
            Host.Clicar("ButtonBuscarCodeBar");
            Assert.False(Host.Achar<EditText>("TxtTemperatura").Enabled);
            Host.Digitar("TxtQuantidade", "300");
            Host.Clicar("ButSalvar");
            // Worked: 2500 from the first save plus the 300 typed here gives the 2800 checked.
            Assert.Equal(2800m, new CrudDadosRecepcaoColeta().Listar().Single().VolumeColeta);
            Assert.Equal(4.5m, new CrudColeta().BuscarColeta(parada.IdTanque).Single().Temperatura);
        }

        [Fact]
        public void Leitura_MatriculaForaDoFreteOuVazia_NaoMostraOFormulario()
        {
            DadosTeste.Base();
            DadosTeste.Parada("11111111111", "Ana Souza", "1001", 1);
            Abrir(typeof(ActivityColetaCodeBar), i => { });
            // Opening the screen alone shows no dialog, so the one checked below comes from the
            // lookup.
            Assert.Empty(Host.Dialogos);

            // 9999 matches no stop made above; the message quotes it and the general form stays
            // hidden.
            Host.Digitar("TxtInputString", "9999");
            Host.Clicar("ButtonBuscarCodeBar");

            Assert.Contains("9999", Host.DialogoAtual.Mensagem);
            Assert.Equal(ViewStates.Gone, Host.Achar<LinearLayout>("LinearLayoutGeral").Visibility);
        }
    }
}
