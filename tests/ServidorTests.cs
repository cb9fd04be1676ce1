/*
 * Exercises sending one freight's data to the server. Importar loads the chosen routes through the
 * service proxy. ColetasDoFrete stores one record of each kind and restarts the app with the
 * freight on. It then boots so that one GPS fix is stored. Enviar opens the send screen, checks
 * the server field and starts the verification. When the send succeeds, the server records three
 * operations and the app clears its local data and resets the freight status. When the server is
 * down, every local record and the status stay as they were.
 */
using System;
using System.Linq;
using Android.App;
using Braneza.RecepcaoLeite.Droid.Activities;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using Braneza.RecepcaoLeite.Droid.Util;
using Xunit;

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    public class ServidorTests : TesteBase
    {
        /// <summary>
        /// Only routes whose code is listed are passed to Importacao, so a test can import a
        /// subset.
        /// </summary>
        void Importar(params string[] codigos)
        {
            IniciarServidor();
            Host.Iniciar(App, Pasta);
            // These settings are stored before the import, and the send screen later shows the
            // server from them.
            new CrudConfiguracoes { NomeServidor = "127.0.0.1", Filial = "0001", FreteiroIdNumero = "11122233344", FreteiroPlaca = "ABC1D23", FreteiroNome = "José Carlos Pereira" };
            using (var proxy = RecepcaoLeiteServiceCreator.Create())
            {
                // The using block disposes the proxy once the import returns.
                Importacao.Importar("0001", proxy.ListarRotas("0001").Where(t => codigos.Contains(t.Codigo)).ToList(), proxy);
            }
        }

        /// <summary>An ordinary collection, a Covos collection with its reception record, a
        /// non-collection and a GPS fix, stored as the screens store them.</summary>
        int[] ColetasDoFrete()
        {
            Importar("101", "301");
            var itens = new CrudRota().ListarRota().SelectMany(r => new CrudRotaItens().Listar(r.IdRota)).ToList();
            var comum = itens.Single(t => t.Matricula == "1001").IdTanque;
            var covos = itens.Single(t => t.Matricula == "1008").IdTanque;
            var crudColeta = new CrudColeta();
            var crudRecepcao = new CrudDadosRecepcaoColeta();
            // The ordinary collection is 1000 with its own barcode.
            crudColeta.SalvarColeta(comum, "001", DateTime.Now, false, 1000m, 4m, null, null, "0010000000001", null, null, false, 0, 0, null, false, false, null, 0);
            // The Covos reception is saved first so that its Guid can link the 400 collection.
            var guid = crudRecepcao.Salvar("301", DateTime.Now, DateTime.Now, 1, "11122233344", "ABC1D23", 400m, DateTime.Now, DateTime.Now, 5m, 0, covos, 0);
            crudColeta.SalvarColeta(covos, "001", DateTime.Now, false, 400m, 5m, null, null, "0020000000002", null, null, false, 0, 0, null, false, false, guid, 0);
            // The reception volume is set to 400, the value the send must carry.
            crudRecepcao.AtualizarVolumeRecepcao(crudRecepcao.Listar().Single(), 400m);
            // The non-collection for stop "1003" uses reason 2, which the server must receive as
            // MotivoNaoColeta.
            new CrudRecepcaoNaoColetado().Inserir("0001", DateTime.Today, DateTime.Now, (int)ERota.Resfriado, "101", "34567890000112", "Agropecuária Três Irmãos Ltda", "1003", 1, "11122233344", 3, "ABC1D23", 2, itens.Single(t => t.Matricula == "1003").IdTanque);
            // Started again with the freight on, the app opens its stops.
            new CrudConfiguracoes().SituacaoFrete = ESituacaoFrete.FreteIniciado;
            Host.Iniciar(App, Pasta);
            Host.Processar();
            // Boot starts the location service, so the single fix below is stored.
            Host.Boot();
            Host.Gps(-21.5, -45.4);
            return new[] { comum, covos };
        }

        void Enviar()
        {
            Host.Menu("EnviarColeta");
            // The send screen fills the server field from the stored configuration.
            Assert.Equal("127.0.0.1", Host.Achar<Android.Widget.EditText>("txtEnderecoServidor").Text);
            Host.Clicar("butVerificarServidor");
            // The larger argument gives the send more time to complete.
            Host.Processar(30000);
        }

        [Fact]
        public void Enviar_ServidorGravaColetasRecepcaoLocalizacoesENaoColetasELimpaOLocal()
        {
            ColetasDoFrete();

            Enviar();

            Assert.Equal("Concluído", Host.DialogoAtual.Titulo);
            var gravados = Servidor.LerGravados();
            // The server receives the collections with the reception first, then the locations,
            // then the non-collections.
            Assert.Equal(new[] { "SalvarColetaRecepcao2", "SalvarLocalizacao2", "SalvarRecepcaoNaoColeta2" }, gravados.Select(t => t.Operacao));
            var envio = gravados[0];
            // Both collections go in one call, sorted here so the check does not depend on their
            // order.
            Assert.Equal(new[] { 400m, 1000m }, envio.Coletas.Select(t => t.Quantidade).OrderBy(t => t));
            Assert.All(envio.Coletas, t => Assert.Equal("ABC1D23", t.VeiculoPlaca));
            var recepcao = envio.DadosRecepcaoColeta.Single();
            Assert.Equal("301", recepcao.Rota);
            Assert.Equal(400m, recepcao.VolumeRecepcao);
            // UnidadeDeposito comes from the branch "0001" stored at import.
            Assert.Equal("0001", recepcao.UnidadeDeposito);
            Assert.Equal(-21.5, gravados[1].Localizacoes.Single().Latitude);
            Assert.Equal(2, gravados[2].RecepcoesNaoColetado.Single().MotivoNaoColeta);

            // A successful send empties every local table and sets the freight back to not
            // started.
            Assert.Empty(new CrudColeta().ListarColetas());
            Assert.Empty(new CrudProduto().Listar());
            Assert.Empty(new CrudDadosRecepcaoColeta().Listar());
            Assert.Empty(new CrudLocalizacao().Listar());
            Assert.Empty(new CrudRecepcaoNaoColetado().ListarParaEnvio());
            Assert.Equal(ESituacaoFrete.FreteNaoIniciado, new CrudConfiguracoes().SituacaoFrete);

            Host.BotaoDialogo("OK");
            Host.Processar();
            Assert.IsType<ActivitySelecaoFreteiro>(Host.AtividadeAtual);
            // The sent freight's stops do not come back.
            Host.Voltar();
            Host.Processar();
            // No activity remains after Voltar, so the app closes instead of reopening the stop
            // list.
            Assert.Null(Host.AtividadeAtual);
        }

        [Fact]
        public void Enviar_ServidorForaDoAr_MantemTudoLocalEMostraOErro()
        {
            ColetasDoFrete();
            // Stopping the server before the send makes it fail.
            Servidor.Parar();

            Enviar();

            Assert.Equal("Erro no envio da coleta", Host.DialogoAtual.Titulo);
            // Nothing is removed: both collections, the reception, the fix and the non-collection
            // all remain.
            Assert.Equal(2, new CrudColeta().ListarColetas().Count);
            Assert.Single(new CrudDadosRecepcaoColeta().Listar());
            Assert.Single(new CrudLocalizacao().Listar());
            Assert.Single(new CrudRecepcaoNaoColetado().ListarParaEnvio());
            Assert.Equal(ESituacaoFrete.FreteIniciado, new CrudConfiguracoes().SituacaoFrete);
            Host.BotaoDialogo("OK");
            Host.Voltar();
            Host.Processar();
            // The freight is still on, so going back returns to the stop list.
            Assert.IsType<ActivityRotaItens>(Host.AtividadeAtual);
        }
    }
}
