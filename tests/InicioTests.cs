/*
 * Starts the app on a fresh database and drives the driver selection, import, route list and
 * configuration screens. The start opens the selection screen or the route list according to the
 * stored SituacaoFrete. An import from the server stores the branch, driver, chosen routes, shared
 * tanks and reference tables, then opens the stops. A server that is down during the search shows
 * an error and stays on selection. A server that drops during the import leaves the earlier
 * freight in place. Tests call Host.Processar after an action so that queued work finishes before
 * assertions read the screen or the database.
 */
using System.Linq;
using Android.App;
using Braneza.RecepcaoLeite.Droid.Activities;
using Braneza.RecepcaoLeite.Droid.Dados;
using Xunit;

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    public class InicioTests : TesteBase
    {
        [Fact]
        public void Inicio_AtualizaOBancoEAbreSelecaoOuRoteiroConformeOFrete()
        {
            Host.Iniciar(App, Pasta);

            // With no freight started, the start lands on driver selection.
            Assert.IsType<ActivitySelecaoFreteiro>(Host.AtividadeAtual);
            // Tables that only BdUpdater creates are there.
            Assert.Empty(new CrudRecepcaoNaoColetado().ListarParaEnvio());
            Assert.Empty(new CrudLocalizacao().Listar());

            // The setter stores the status, so the second start follows it to the route list.
            new CrudConfiguracoes().SituacaoFrete = ESituacaoFrete.FreteIniciado;
            Host.Iniciar(App, Pasta);
            // Processar lets the start finish opening the next activity.
            Host.Processar();

            Assert.IsType<ActivityRotaItens>(Host.AtividadeAtual);
        }

        /// <summary>The driver selection of a new start, searching the server 127.0.0.1 for branch 0001.</summary>
        void BuscarNoServidor()
        {
            // BuscarNoServidor shows the error dialog when no server was started.
            Host.Iniciar(App, Pasta);
            Host.Digitar("TxtServidor", "127.0.0.1");
            Host.Digitar("TxtFilial", "0001");
            Host.Clicar("ButBuscar");
            // Processar lets the search answer arrive before the caller inspects the screen.
            Host.Processar();
        }

        [Fact]
        public void IniciarFrete_BuscaNoServidorImportaGuardaOFreteiroEAbreORoteiro()
        {
            // The server must be running before the search.
            IniciarServidor();
            BuscarNoServidor();

            // Pressing start with no driver chosen only prompts and stays on the screen.
            Host.Clicar("ButIniciar");
            Assert.Equal("Selecione o freteiro", Host.DialogoAtual.Mensagem);
            Host.BotaoDialogo("OK");

            // The driver at position 2 and the routes at positions 0 and 2 follow the server's
            // data file. They yield the driver and the routes "101" and "301" asserted below.
            Host.Selecionar("SpinnerFreteiro", 2);
            Host.ClicarItem("ListViewRotas", 0);
            Host.ClicarItem("ListViewRotas", 2);
            Host.Clicar("ButIniciar");
            Host.Processar();

            // After importing, a dialog lists producers without a conventional route, and the
            // route list opens only after OK is pressed.
            Assert.Equal("Produtores sem rota convencional", Host.DialogoAtual.Titulo);
            Assert.Equal("56789012345 - Ana Lúcia Ferreira", Host.DialogoAtual.Mensagem);
            Host.BotaoDialogo("OK");
            Host.Processar();

            Assert.IsType<ActivityRotaItens>(Host.AtividadeAtual);
            var configuracoes = new CrudConfiguracoes();
            Assert.Equal(ESituacaoFrete.FreteIniciado, configuracoes.SituacaoFrete);
            Assert.Equal("0001", configuracoes.Filial);
            Assert.Equal("55566677788", configuracoes.FreteiroIdNumero);
            Assert.Equal("HJK4E56", configuracoes.FreteiroPlaca);
            // Only the two chosen routes are stored.
            Assert.Equal(new[] { "101", "301" }, new CrudRota().ListarRota().Select(t => t.Codigo).OrderBy(t => t));
            // What the server answers for the branch and the routes is stored.
            var rotaItens = new CrudRota().ListarRota().SelectMany(r => new CrudRotaItens().Listar(r.IdRota)).ToList();
            Assert.Equal(new[] { "1001", "1002", "1003", "1008" }, rotaItens.Select(t => t.Matricula).OrderBy(t => t));
            // Stop "1002" has a shared tank with two associated producers, while "1001" has none.
            var compartilhado = rotaItens.Single(t => t.Matricula == "1002");
            Assert.True(new CrudTanque().ExisteTanqueAssociado(compartilhado.IdTanque));
            Assert.Equal(new[] { "1004", "1005" }, new CrudTanque().ListarProdutoresAssociado(compartilhado.IdTanque).Select(t => t.Matricula));
            Assert.False(new CrudTanque().ExisteTanqueAssociado(rotaItens.Single(t => t.Matricula == "1001").IdTanque));
            // These counts, the five items of tank ruler 1 and the day limits all come from the
            // server's data file for the branch.
            Assert.Equal(3, new CrudProduto().Listar().Count);
            Assert.Equal(3, new CrudMotivoNaoColeta().Listar().Count);
            Assert.Equal(2, new CrudFilial().Listar().Count());
            Assert.Equal(5, new CrudReguaTanque().ListarReguaTanque(1).TblReguaTanqueItens.Length);
            Assert.Equal(2, new CrudRotasConvencionais().Listar("45678901234", null).Count);
            Assert.NotNull(new CrudControleQualidadeRecepcao().BuscarUltimaAnaliseNaoImpressa("12345678901", 1, 1));
            Assert.Equal(1, configuracoes.DiasLimiteColetaLeiteMaximo);
            Assert.Equal(3, configuracoes.DiasLimiteColetaLeiteMinimo);
        }

        [Fact]
        public void IniciarFrete_ServidorForaDoAr_MostraOErroESegueNaSelecao()
        {
            // No server was started, so the search fails.
            BuscarNoServidor();

            Assert.Equal("Erro ao buscar no servidor", Host.DialogoAtual.Titulo);
            Assert.IsType<ActivitySelecaoFreteiro>(Host.AtividadeAtual);
        }

        [Fact]
        public void IniciarFrete_ServidorCaiDuranteAImportacao_MantemOFreteAnterior()
        {
            DadosTeste.Base();
            var parada = DadosTeste.Parada("11111111111", "Ana Souza", "1001", 1);
            // The earlier freight: one stop, one collection and the one product from Base.
            new CrudColeta().SalvarColeta(parada.IdTanque, "LEI01", System.DateTime.Now, false, 900m, 4m, null, null, null, null, null, false, 0, 0, null, false, false, null, 0);
            IniciarServidor();
            BuscarNoServidor();
            Host.Selecionar("SpinnerFreteiro", 1);
            Host.ClicarItem("ListViewRotas", 0);
            // Stopping after the search but before start makes the import fail part way through.
            Servidor.Parar();

            Host.Clicar("ButIniciar");
            Host.Processar();

            Assert.Equal("Erro ao iniciar o frete", Host.DialogoAtual.Titulo);
            // The old stop, collection and single product are all still there after the failure.
            Assert.Equal(new[] { "1001" }, new CrudRotaItens().Listar(new CrudRota().ListarRota().Single().IdRota).Select(t => t.Matricula));
            Assert.Single(new CrudColeta().BuscarColeta(parada.IdTanque));
            Assert.Single(new CrudProduto().Listar());
        }

        [Fact]
        public void Roteiro_ParadaComumAbreAColetaEAssociadoAbreComoTanqueComunitario()
        {
            DadosTeste.Base();
            var comum = DadosTeste.Parada("11111111111", "Ana Souza", "1001", 1);
            var compartilhada = DadosTeste.Parada("33333333333", "Carla Dias", "1003", 2);
            // The shared stop gets an associated producer, and its own tank gets a collection of
            // 900.
            var tanqueAssociado = DadosTeste.Associado(compartilhada, "44444444444", "Davi Reis", "2001");
            new CrudColeta().SalvarColeta(compartilhada.IdTanque, "LEI01", System.DateTime.Now, false, 900m, 4m, null, null, null, null, null, false, 0, 0, null, false, false, null, 0);
            new CrudConfiguracoes().SituacaoFrete = ESituacaoFrete.FreteIniciado;
            Host.Iniciar(App, Pasta);
            Host.Processar();
            // Tela returns the screen text, where both stops appear and at least one is marked as
            // not collected.
            Assert.Contains("1003 Carla Dias", Host.Tela());
            Assert.Contains("NÃO COLETADO", Host.Tela());

            // Item 0 is the ordinary stop: it opens the collection for its own tank, not as a
            // shared tank.
            Host.ClicarItem("ListViewRotaItens", 0);
            Host.Processar();
            var coleta = Assert.IsType<ActivityColeta>(Host.AtividadeAtual);
            Assert.Equal(comum.IdTanque, coleta.Intent.GetIntExtra("IdTanque", 0));
            Assert.False(coleta.Intent.GetBooleanExtra("TanqueComunitario", false));
            // Voltar returns to the stop list before the second pick.
            Host.Voltar();
            Host.Processar();

            Host.ClicarItem("ListViewRotaItens", 1);
            // The shared stop first asks in a dialog which producer is meant, and choice 1 is the
            // associated one.
            Host.EscolherNoDialogo(1);
            Host.Processar();
            coleta = Assert.IsType<ActivityColeta>(Host.AtividadeAtual);
            Assert.Equal(tanqueAssociado, coleta.Intent.GetIntExtra("IdTanque", 0));
            Assert.True(coleta.Intent.GetBooleanExtra("TanqueComunitario", false));
            Assert.Equal(compartilhada.IdTanque, coleta.Intent.GetIntExtra("IdTanqueComunitario", 0));
            // The extras carry the shared tank's id and the 900 already collected on it.
            Assert.Equal(900, coleta.Intent.GetIntExtra("QuantidadeColetaTc", 0));
        }

        [Fact]
        public void Configuracoes_MostraESalvaImpressoraEBocas()
        {
            // The configuration menu is reached from the route list, and saving returns there.
            new CrudConfiguracoes().SituacaoFrete = ESituacaoFrete.FreteIniciado;
            Host.Iniciar(App, Pasta);
            Host.Processar();
            Host.Menu("Configuracoes");
            Host.Processar();

            Host.Marcar("CheckBoxUtilizaImpressora");
            Host.Digitar("TxtMacImpressora", "00:11:22:33:44:55");
            Host.Digitar("TxtNumeroViasTicket", "2");
            Host.Marcar("CheckBoxImprimirNoEnvioSegundaViaTicket");
            Host.Digitar("TxtQuantidadeBocas", "4");
            Host.Clicar("ButSalvar");
            // Processar lets the save finish and close the screen before the stored values are
            // read.
            Host.Processar();

            var configuracoes = new CrudConfiguracoes();
            Assert.True(configuracoes.UtilizaImpressora);
            Assert.Equal("00:11:22:33:44:55", configuracoes.MacImpressora);
            Assert.Equal(2, configuracoes.NumeroViasTicket);
            Assert.True(configuracoes.ImprimirNoEnvioSegundaViaTicket);
            Assert.Equal(4, configuracoes.QuantidadeBocas);
            Assert.IsType<ActivityRotaItens>(Host.AtividadeAtual);
        }
    }
}
