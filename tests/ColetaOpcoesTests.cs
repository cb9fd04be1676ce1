/*
 * Drives ActivityColeta through the test Host for four groups of behaviour: an associate's
 * collection in a shared tank, the non-collection menu, compartment (bocas) choice, and the
 * long-press list for delete and reprint. Tests seed records through DadosTeste and the Crud
 * classes, open the activity with Intent extras, act on views by their ids and then check the
 * stored rows, the dialog shown or the activity result. The helpers at the end build the
 * shared-tank data (stop, associate and conventional route 201 rows), open the activity either as
 * that associate or as a plain stop, and seed earlier collections, non-collections and reasons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Activities;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Dados.Entidades;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using Xunit;

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    /// <summary>
    /// ActivityColeta's shared tank, non-collection, compartments, delete and reprint.
    /// </summary>
    public class ColetaOpcoesTests : TesteBase
    {
        /// <summary>
        /// Pedro is the associated producer's id and DonoLinha the ProprietarioLinha put on every
        /// route 201 row; the tests expect DonoLinha in FreteiroRotaConvencional with calculation
        /// Percentual100 and null with calculation 0.
        /// </summary>
        const string Pedro = "45678901234", DonoLinha = "55566677788";

        // ---- shared tank ----

        [Fact]
        public void TanqueComunitario_DataHoraERotaEscolhidas_GravaColetaComDonoDaLinhaEMantemOTotal()
        {
            EmPortugues();
            // Route 201 gets rows at points 1 and 2. Spinner position 0 is refused as "Selecione
            // uma rota válida" in the theory below, so positions 1 and 2 are these two rows, and
            // choosing 2 is expected to store point 2.
            var (parada, idPedro) = Comunitario((int)PercentualLinha.Percentual100, 1, 2);
            // The shared tank's own collection fixes the temperature of its producers.
            new CrudColeta().SalvarColeta(parada.IdTanque, "LEI01", DateTime.Now, false, 180m, 4.5m, null, null, null, null, null, false, 0, 0, null, false, false, null, 0m);
            AbrirComunitario(parada, idPedro, 300);
            // Tomorrow is still allowed because Comunitario sets DiasLimiteColetaLeiteMaximo to 1.
            var amanha = DateTime.Today.AddDays(1);

            Host.Clicar("TxtData");
            Host.Data(amanha);
            Host.Clicar("TxtHora");
            Host.Hora(6, 30);
            Assert.Equal(1, Host.Achar<Spinner>("SpinnerRotaConvencional").SelectedItemPosition);
            Host.Selecionar("SpinnerRotaConvencional", 2);
            Host.Digitar("TxtQuantidade", "120");
            Assert.False(Host.Achar<EditText>("TxtTemperatura").Enabled);
            Host.Clicar("ButSalvar");

            Assert.True(Host.Esperar(() => Host.UltimoResultado != null));
            Assert.Equal(Result.Ok, Host.UltimoResultado.Value.Codigo);
            var coleta = new CrudColeta().BuscarColeta(idPedro).Single();
            // Compared as text to the minute, so the seconds of the stored time do not matter.
            Assert.Equal(amanha.ToString("dd/MM/yyyy") + " 06:30", coleta.DataHora.ToString("dd/MM/yyyy HH:mm"));
            Assert.Equal(("201", 2, DonoLinha, 120m, 4.5m), (coleta.CodigoRotaConvencional, coleta.PontoDeColetaCovencional, coleta.FreteiroRotaConvencional, coleta.Quantidade, coleta.Temperatura));
            // After the save the tank has a single totalized row holding the 300 passed as
            // QuantidadeColetaTc, not the 180 seeded above.
            var total = new CrudColeta().BuscarColeta(parada.IdTanque).Single();
            Assert.True(total.TotalizadoTanque);
            Assert.Equal(300m, total.Quantidade);
        }

        /// <summary>
        /// Worked cases with the limits of 1 day ahead and 3 days back: +2 days is over the upper
        /// limit, -4 over the lower, -1 meets the collection seeded for yesterday at 07:00, -2
        /// meets the non-collection seeded for that day, and spinner position 0 is no route.
        /// </summary>
        [Theory]
        [InlineData(2, 1, "A data da coleta deve ser no máximo 1 dia superior a data atual")]
        [InlineData(-4, 1, "A data da coleta deve ser no máximo 3 dias inferior a data atual")]
        [InlineData(-1, 1, "Já efetuada uma coleta nessa data")]
        [InlineData(-2, 1, "Já existe lançamento de não coleta para esse dia")]
        [InlineData(0, 0, "Selecione uma rota válida")]
        public void TanqueComunitario_ForaDasRegras_MostraOErroENaoGrava(int dias, int rota, string erro)
        {
            var (parada, idPedro) = Comunitario(1, 1, 2);
            Coletado(idPedro, DateTime.Today.AddDays(-1).AddHours(7), true, 90m);
            NaoColetado(parada, DateTime.Today.AddDays(-2));
            AbrirComunitario(parada, idPedro, 0);

            Host.Clicar("TxtData");
            Host.Data(DateTime.Today.AddDays(dias));
            Host.Selecionar("SpinnerRotaConvencional", rota);
            Host.Digitar("TxtQuantidade", "50");
            Host.Clicar("ButSalvar");

            Assert.True(Host.Esperar(() => Host.DialogoAtual?.Titulo == "Erro ao salvar a coleta"));
            Assert.Equal(erro, Host.DialogoAtual.Mensagem);
            // Only the collection seeded for yesterday remains, so the refused save wrote nothing.
            Assert.Single(new CrudColeta().BuscarColeta(idPedro));
        }

        [Fact]
        public void TanqueComunitario_RotaUnica_GuardaODonoDaLinhaSoNosCalculosDe100E50()
        {
            // A single route row leaves the spinner disabled with that row taken; calculation 0,
            // unlike the Percentual100 case above, leaves FreteiroRotaConvencional null.
            var (parada, idPedro) = Comunitario(0, 2);
            AbrirComunitario(parada, idPedro, 0);

            Assert.False(Host.Achar<Spinner>("SpinnerRotaConvencional").Enabled);
            Host.Digitar("TxtQuantidade", "75");
            Host.Digitar("TxtTemperatura", "4");
            Host.Clicar("ButSalvar");

            Assert.True(Host.Esperar(() => Host.UltimoResultado != null));
            var coleta = new CrudColeta().BuscarColeta(idPedro).Single();
            Assert.Equal(("201", (string)null), (coleta.CodigoRotaConvencional, coleta.FreteiroRotaConvencional));
        }

        // ---- non-collection ----

        [Fact]
        public void NaoColetar_MotivoImportado_GravaParaEnvioEFecha()
        {
            DadosTeste.Base();
            Motivos();
            var parada = DadosTeste.Parada("12345678901", "João Silva", "1001", 1);
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });

            Host.Menu("NaoColetar");
            // The reasons are listed by position from 0, so position 1 picked below is the second
            // reason, whose code 2 is what gets stored.
            Assert.Contains("0: Estrada intransitável", Host.Tela());
            Host.EscolherNoDialogo(1);
            Host.Processar();

            var envio = new CrudRecepcaoNaoColetado().ListarParaEnvio().Single();
            // Filial, freteiro and placa are expected to be the same literals that NaoColetado
            // uses for its seeded records, and the date is today's with no time.
            Assert.Equal((2, "12345678901", "1001", DadosTeste.CodigoRota, (int)ERota.Resfriado, "0001", "11122233344", "ABC1D23", DateTime.Today),
                (envio.MotivoNaoColeta, envio.Produtor, envio.Matricula, envio.CodigoRota, envio.TipoRota, envio.Filial, envio.Freteiro, envio.Placa, envio.Data));
            Assert.Equal(Result.Ok, Host.UltimoResultado.Value.Codigo);
            // The result hands back the tank id so the caller knows which stop was closed.
            Assert.Equal(parada.IdTanque, Host.UltimoResultado.Value.Dados.GetIntExtra("IdTanque", 0));
        }

        [Theory]
        [InlineData(true, "Se tanque comunitário informar a não coleta no Tanque e não no Produtor")]
        [InlineData(false, "Já existe lançamento de não coleta para esse dia")]
        public void NaoColetar_TanqueComunitarioOuSegundaNoDia_Recusa(bool comunitario, string erro)
        {
            var (parada, idPedro) = Comunitario(1, 1);
            Motivos();
            // A non-collection for today already exists on the shared tank: opened as the
            // associate, the save is refused asking for the tank instead; opened as the tank, it
            // is refused as a second one that day.
            NaoColetado(parada, DateTime.Today);
            if (comunitario) AbrirComunitario(parada, idPedro, 0);
            else Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });

            Host.Menu("NaoColetar");
            Host.EscolherNoDialogo(0);

            Assert.Equal(("Erro!", erro), (Host.DialogoAtual.Titulo, Host.DialogoAtual.Mensagem));
            Assert.Single(new CrudRecepcaoNaoColetado().ListarParaEnvio());
            // No result is set, so the activity was not closed.
            Assert.Null(Host.UltimoResultado);
        }

        // ---- compartments ----

        [Fact]
        public void Bocas_PedidasAoSalvarEEditadasPeloMenu_GravaEImprimeNoTicket()
        {
            DadosTeste.Base();
            new CrudConfiguracoes { QuantidadeBocas = 4 };
            var parada = AbrirComum();

            Host.Digitar("TxtQuantidade", "300");
            Host.Digitar("TxtTemperatura", "3.5");
            Host.Clicar("ButSalvar");
            // Worked example: positions 2 and 0 are ticked, stored as "1;3" (position plus one,
            // ascending, joined by semicolons) and printed as "Bocas:1,3".
            Host.EscolherNoDialogo(2);
            Host.EscolherNoDialogo(0);
            Host.BotaoDialogo("Ok");

            Assert.True(Host.Esperar(() => Host.UltimoResultado != null));
            var coleta = new CrudColeta().BuscarColeta(parada.IdTanque).Single();
            Assert.Equal("1;3", coleta.BocasColeta);
            Assert.Contains("\nBocas:1,3\n", new CrudColeta().BuscarTextoTicket(Guid.Parse(coleta.Guid)).DadosTicket);

            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });
            Host.Menu("AdicionarBocas");
            // Ticking position 1 through the menu adds to the compartments already stored, giving
            // "1;2;3".
            Host.EscolherNoDialogo(1);
            Host.BotaoDialogo("Ok");
            Assert.Equal("1;2;3", new CrudColeta().BuscarColeta(parada.IdTanque).Single().BocasColeta);
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(4, true)]
        public void Bocas_VeiculoSemBocasOuTanqueComunitario_MenuNaoOferece(int bocas, bool comunitario)
        {
            var (parada, idPedro) = Comunitario(1, 1);
            new CrudConfiguracoes { QuantidadeBocas = bocas };
            if (comunitario) AbrirComunitario(parada, idPedro, 0);
            else Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });

            // With no compartments configured, or in a shared tank even with 4, the menu offers
            // only non-collection.
            Assert.Equal(new[] { "NaoColetar: Não coletar" }, Host.ItensMenu());
        }

        [Fact]
        public void Bocas_NenhumaMarcadaOuSemColeta_RecusaENaoGrava()
        {
            DadosTeste.Base();
            new CrudConfiguracoes { QuantidadeBocas = 2 };
            var parada = AbrirComum();

            // Order of refusals: nothing ticked is refused first; with one ticked but no
            // collection saved yet, the edit is refused; then a save with nothing ticked fails and
            // stores nothing.
            Host.Menu("AdicionarBocas");
            Host.BotaoDialogo("Ok");
            Assert.Equal("Informe a(s) boca(s) da coleta!", Host.DialogoAtual.Mensagem);
            Host.BotaoDialogo("OK");
            Host.Menu("AdicionarBocas");
            Host.EscolherNoDialogo(0);
            Host.BotaoDialogo("Ok");
            Assert.Equal("Efetue a coleta antes de editar as bocas!", Host.DialogoAtual.Mensagem);
            Host.BotaoDialogo("OK");

            Host.Digitar("TxtQuantidade", "300");
            Host.Digitar("TxtTemperatura", "3.5");
            Host.Clicar("ButSalvar");
            Host.BotaoDialogo("Ok");
            Assert.True(Host.Esperar(() => Host.DialogoAtual?.Titulo == "Erro ao salvar a coleta"));
            Assert.Equal("Informe a(s) boca(s) da coleta!", Host.DialogoAtual.Mensagem);
            Assert.Empty(new CrudColeta().BuscarColeta(parada.IdTanque));
        }

        // ---- delete and reprint ----

        [Fact]
        public void ToqueLongo_ReimprimeOTextoGravadoEExcluiDevolvendoOVolumeDaRecepcao()
        {
            DadosTeste.Base();
            ImpressaoLocalizacaoTests.Impressora(1);
            var parada = DadosTeste.Parada("12345678901", "João Silva", "1001", 1);
            // The reception starts at 500 and the collection tied to it holds 200, so deleting the
            // collection leaves 300 on VolumeRecepcao.
            var recepcao = new CrudDadosRecepcaoColeta().Salvar(DadosTeste.CodigoRota, DateTime.Now, DateTime.Now, 1, "11122233344", "ABC1D23", 500m, DateTime.Now, DateTime.Now, 4m, 500m, parada.IdTanque, 150m);
            new CrudColeta().SalvarTicket(Coletado(parada.IdTanque, DateTime.Now, false, 200m, recepcao), "TICKET GRAVADO\n");
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });
            Host.Parear(ImpressaoLocalizacaoTests.Mac);
            // The entry form stays hidden while the tank has a collection and shows again once it
            // is deleted.
            Assert.Equal(ViewStates.Gone, Host.Achar<LinearLayout>("ColetaForm").Visibility);

            // A long press on a row opens a choice list in which position 0 deletes and position 1
            // reprints.
            Host.PressionarItem("ListViewColeta", 0);
            Host.EscolherNoDialogo(1);
            // Reprint sends the text saved by SalvarTicket, after the escape-sequence prefix the
            // printer receives first.
            Assert.StartsWith("\x1B@\x1Bt\x10\x1B!\0TICKET GRAVADO\n", ImpressaoLocalizacaoTests.Impresso());

            Host.PressionarItem("ListViewColeta", 0);
            Host.EscolherNoDialogo(0);
            Assert.Equal("Confirma a exclusão da coleta?", Host.DialogoAtual.Mensagem);
            Host.BotaoDialogo("Sim");

            Assert.Empty(new CrudColeta().BuscarColeta(parada.IdTanque));
            Assert.Equal(300m, new CrudDadosRecepcaoColeta().Listar().Single().VolumeRecepcao);
            Assert.Equal(ViewStates.Visible, Host.Achar<LinearLayout>("ColetaForm").Visibility);
            Assert.Equal(0, Host.Achar<ListView>("ListViewColeta").Adapter.Count);
        }

        [Fact]
        public void ToqueLongo_ExclusaoNegadaOuTicketSemTexto_NadaMuda()
        {
            DadosTeste.Base();
            var parada = DadosTeste.Parada("12345678901", "João Silva", "1001", 1);
            Coletado(parada.IdTanque, DateTime.Now, false, 200m);
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });

            Host.PressionarItem("ListViewColeta", 0);
            Host.EscolherNoDialogo(0);
            // Answering "Não" keeps the row; the reprint then fails because this collection was
            // saved without a ticket text.
            Host.BotaoDialogo("Não");
            Assert.Single(new CrudColeta().BuscarColeta(parada.IdTanque));

            Host.PressionarItem("ListViewColeta", 0);
            Host.EscolherNoDialogo(1);
            Assert.Equal(("Erro", "Sem texto para imprimir!"), (Host.DialogoAtual.Titulo, Host.DialogoAtual.Mensagem));
        }

        // ---- data ----

        /// <summary>Stop of Maria with the shared tank, Pedro associated, Pedro's conventional route 201 at the given points.</summary>
        static (RotaItens parada, int idPedro) Comunitario(int calculo, params int[] pontos)
        {
            DadosTeste.Base();
            new CrudConfiguracoes { DiasLimiteColetaLeiteMaximo = 1, DiasLimiteColetaLeiteMinimo = 3 };
            var parada = DadosTeste.Parada("23456789012", "Maria Souza", "1002", 1);
            var idPedro = DadosTeste.Associado(parada, Pedro, "Pedro Costa", "1004");
            new CrudRotasConvencionais().Inserir(pontos.Select(p => new RotasConvencionais
            { CodigoRota = "201", Produtor = Pedro, NomeRota = "Linha Ribeirão", PontoDeColeta = p, CalculoPagtProdutores = calculo, ProprietarioLinha = DonoLinha }));
            return (parada, idPedro);
        }

        /// <summary>
        /// Opens the activity as the associate: IdTanque is the associate's tank,
        /// IdTanqueComunitario the shared stop's tank, and QuantidadeColetaTc the shared tank's
        /// quantity.
        /// </summary>
        void AbrirComunitario(RotaItens parada, int idTanque, int quantidadeTc) => Abrir(typeof(ActivityColeta), i =>
        {
            i.PutExtra("TanqueComunitario", true);
            i.PutExtra("IdTanque", idTanque);
            i.PutExtra("IdTanqueComunitario", parada.IdTanque);
            i.PutExtra("QuantidadeColetaTc", quantidadeTc);
            i.PutExtra("CodigoRota", DadosTeste.CodigoRota);
        });

        /// <summary>
        /// A stop with no associate and no conventional routes, opened as a plain tank.
        /// </summary>
        RotaItens AbrirComum()
        {
            var parada = DadosTeste.Parada("34567890000112", "Três Irmãos", "1003", 1);
            Abrir(typeof(ActivityColeta), i => { i.PutExtra("IdTanque", parada.IdTanque); i.PutExtra("CodigoRota", DadosTeste.CodigoRota); });
            return parada;
        }

        /// <summary>
        /// Seeds a collection at 4 degrees with a fixed bar code, optionally tied to a reception by
        /// its Guid text, and returns the Guid SalvarColeta gives.
        /// </summary>
        static Guid Coletado(int idTanque, DateTime dataHora, bool comunitario, decimal quantidade, string recepcao = null)
            => new CrudColeta().SalvarColeta(idTanque, "LEI01", dataHora, comunitario, quantidade, 4m, null, null, "0011412269497", null, 0m,
                false, 0, 0, null, false, false, recepcao, 0m);

        /// <summary>
        /// Seeds a non-collection on the stop's tank for the given day, with filial "0001" and a
        /// chilled-route type.
        /// </summary>
        static void NaoColetado(RotaItens parada, DateTime dia) => new CrudRecepcaoNaoColetado().Inserir("0001", dia, dia, (int)ERota.Resfriado,
            DadosTeste.CodigoRota, parada.IdNumero, parada.NomeRazaoSocial, parada.Matricula, 1, "11122233344", parada.PontoDeColeta, "ABC1D23", 1, parada.IdTanque);

        /// <summary>
        /// Reasons with codes 1 and 2; screens list them by position, so the position chosen and
        /// the code stored differ by one.
        /// </summary>
        static void Motivos() => new CrudMotivoNaoColeta().Inserir(new List<RecepcaoLeiteService.MotivoNaoColeta>
        {
            new RecepcaoLeiteService.MotivoNaoColeta { Codigo = 1, Descricao = "Estrada intransitável" },
            new RecepcaoLeiteService.MotivoNaoColeta { Codigo = 2, Descricao = "Leite ácido" }
        });
    }
}
