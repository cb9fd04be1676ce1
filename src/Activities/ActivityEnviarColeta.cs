/*
 * Sends the truck's recorded milk collections to the server from an Android screen. A click stores
 * the typed server address and then, on a pool thread, reads the collections and export data. Back
 * on the UI thread it swaps the spinner for a horizontal progress dialog and queues the send on
 * another pool thread. The send stamps each collection, builds the reception rows, optionally
 * prints tickets, and posts collections and reception rows. It then clears local freight data and
 * posts locations and non-collection records, with every dialog change and result message going
 * through RunOnUiThread.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Erros;
using Braneza.RecepcaoLeite.Droid.Extender;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using Braneza.RecepcaoLeite.Droid.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braneza.RecepcaoLeite.Droid.Activities
{
    /// <summary>
    /// Exported, so other apps can start this screen directly; it holds the state shared by the
    /// click handler and the two worker threads.
    /// </summary>
    [Activity(Label = "Envio da Coleta", Icon = "@drawable/app", Theme = "@android:style/Theme.Holo", Exported = true)]
    public class ActivityEnviarColeta : Activity
    {
        /// <summary>
        /// The view is looked up again on each access, so this is only usable after SetContentView
        /// in OnCreate.
        /// </summary>
        Button ButConectarServidor => FindViewById<Button>(Resource.Id.butVerificarServidor);
        CrudConfiguracoes crudConfiguracoes;
        /// <summary>
        /// Creates one CrudConfiguracoes on first use and reuses it afterwards.
        /// </summary>
        CrudConfiguracoes Configuracoes => crudConfiguracoes ?? (crudConfiguracoes = new CrudConfiguracoes());
        EditText TxtEnderecoServidor => FindViewById<EditText>(Resource.Id.txtEnderecoServidor);
        /// <summary>
        /// The horizontal dialog of the send; ListarColetas assigns it on the UI thread, and
        /// EnviarColetas then updates and closes it.
        /// </summary>
        ProgressDialog progressDialog;
        /// <summary>
        /// Set only once every enabled print has finished, so repeating the send on this screen
        /// after a network failure doesn't print again; a print failure leaves it false, and the
        /// retry prints everything again.
        /// </summary>
        bool ticketImpresso;

        /// <summary>
        /// Clears the freight session, up to three attempts five seconds apart; the third failure
        /// is thrown, so the send reports it instead of success.
        /// </summary>
        public static void FinalizarFreteiro()
        {
            int counterError = 3;
            while (counterError > 0)
            {
                try
                {
                    // The four clears run in order and the whole group is retried, so a retry
                    // repeats clears that already succeeded.
                    new CrudColeta().Limpar();

                    new CrudProdutor().Limpar();

                    new CrudProduto().Limpar();

                    new CrudDadosRecepcaoColeta().Limpar();
                    new CrudConfiguracoes()
                    {
                        SituacaoFrete = ESituacaoFrete.FreteNaoIniciado
                    };

                    // Zero ends the loop after a pass with no exception.
                    counterError = 0;
                }
                catch
                {
                    counterError--;
                    // The third failure brings the counter to zero and rethrows the caught
                    // exception; fail, fail, fail means three passes with two 5 s waits.
                    if (counterError == 0) throw;
                    System.Threading.Thread.Sleep((int)TimeSpan.FromSeconds(5).TotalMilliseconds);
                }
            }
        }

        private void ButVerificarServidor_Click(object sender, EventArgs e)
        {
            // A spinner the user may cancel; it is passed to ListarColetas, which closes it.
            var progressDialog = ProgressDialog.Show(this, "Aguarde!", "Buscando coletas...", true, true);

            // Writes through the field directly, which depends on OnCreate having already created
            // it through Configuracoes.
            crudConfiguracoes.NomeServidor = TxtEnderecoServidor.Text.Trim();

            // Reading the lists runs off the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ListarColetas), progressDialog);
        }
        /// <summary>
        /// Builds the reception rows to send from the stored ones, using the edited collections for
        /// times and community routes; null input yields an empty list.
        /// </summary>
        List<DadosRecepcaoColeta> DadosRecepcaoColeta(List<ColetaEnvio> listColetasEditadas)
        {
            if (listColetasEditadas == null) return new List<DadosRecepcaoColeta>();

            Helper helper = new Helper();
            var crudTanque = new CrudTanque();
            var crudColeta = new CrudColeta();

            var crudDadosRecepcaoColeta = new CrudDadosRecepcaoColeta();
            var listDadosRecepcaoColeta = crudDadosRecepcaoColeta.Listar();

            var listParaEnvio = new List<DadosRecepcaoColeta>();

            foreach (var row in listDadosRecepcaoColeta)
            {
                // Temperature comes from the first collection found for the row's tank; no
                // collection gives 0, and 999 also becomes 0, as EnviarColetas does for the
                // collections.
                var temperatura = crudColeta.BuscarColeta(row.IdTanque).FirstOrDefault()?.Temperatura ?? 0;
                if (temperatura == 999) temperatura = 0;

                // Rows with no received volume are left out entirely, along with any community
                // copies they would have produced.
                if (row.VolumeRecepcao != 0)
                {
                    row.UnidadeDeposito = Configuracoes.Filial;
                    row.Temperatura = temperatura;
                    // Collection start and end are the earliest and latest DataHora among edited
                    // collections linked to this row by Guid.
                    row.ColetaInicio = listColetasEditadas.Where(t => t.DadosRecepcaoColetaGuid == row.Guid).Min(t => t.DataHora);
                    row.ColetaFinal = listColetasEditadas.Where(t => t.DadosRecepcaoColetaGuid == row.Guid).Max(t => t.DataHora);
                    // Both reception times are the moment of sending.
                    row.RecepcaoInicio = DateTime.Now;
                    row.RecepcaoFinal = DateTime.Now;

                    listParaEnvio.Add(helper.Clone(row));

                    var produtores = crudTanque.ListarProdutoresAssociado(row.IdTanque).Select(t => t.IdNumero);
                    // Community collections are those from producers tied to this tank that carry
                    // TanqueComunitario.
                    var coletasComunitario = listColetasEditadas.Where(t => produtores.Contains(t.IdNumero) && t.TanqueComunitario).ToList();
                    if (coletasComunitario.Any())
                    {
                        // One extra row for each distinct route among them, typed 2 and given a
                        // fresh Guid.
                        foreach (var rotaCom in coletasComunitario.Select(t => t.CodigoRota).Distinct())
                        {
                            var newRow = helper.Clone(row);
                            newRow.Rota = rotaCom;
                            newRow.TipoRota = 2;
                            newRow.Guid = Guid.NewGuid().ToString();

                            var volumeColetaTemp = newRow.VolumeColeta;

                            // Volumes trade places in the copy: 1000 collected and 980 received on
                            // the tank row become 980 collected and 1000 received on each route
                            // copy.
                            newRow.VolumeColeta = newRow.VolumeRecepcao;
                            newRow.VolumeRecepcao = volumeColetaTemp;

                            listParaEnvio.Add(newRow);
                        }
                    }
                }
            }
            // Rows typed 1 are removed and replaced by one summed row per route, type, driver,
            // vehicle and depot, appended at the end.
            var FreteiroComunitario = listParaEnvio.Where(t => t.TipoRota == 1).ToList();

            if (FreteiroComunitario.Any())
            {
                FreteiroComunitario.ForEach(item => listParaEnvio.Remove(item));

                // Two rows of one group receiving 500 and 300 at temperatures 4 and 6 merge into
                // one row with 800 received at temperature 5. The Guid is the smallest by string
                // order, the times span the group, and the tank-specific fields are zeroed.
                var infoFreteiro = FreteiroComunitario.GroupBy(item => new { item.Rota, item.TipoRota, item.Freteiro, item.Veiculo, item.UnidadeDeposito })
                     .Select(g => new DadosRecepcaoColeta
                     {
                         ColetaFinal = g.Max(t => t.ColetaFinal),
                         ColetaInicio = g.Min(t => t.ColetaInicio),
                         Freteiro = g.Key.Freteiro,
                         Guid = g.Min(t => t.Guid),
                         Id = 0,
                         IdTanque = 0,
                         RecepcaoFinal = g.Max(t => t.RecepcaoFinal),
                         RecepcaoInicio = g.Min(t => t.RecepcaoInicio),
                         Rota = g.Key.Rota,
                         Temperatura = g.Average(t => t.Temperatura),
                         TipoRota = g.Key.TipoRota,
                         Veiculo = g.Key.Veiculo,
                         VolumeColeta = g.Sum(t => t.VolumeColeta),
                         VolumeRecepcao = g.Sum(t => t.VolumeRecepcao),
                         UnidadeDeposito = g.Key.UnidadeDeposito,
                         ReguaFrente = 0,
                         ReguaTras = 0,
                         RegistroExportado = false,
                         Observacao = null,
                         Regua = g.Average(t => t.Regua),
                         Data = g.Max(t => t.Data)
                     }).ToList();
                listParaEnvio.AddRange(infoFreteiro);
            }

            return listParaEnvio;
        }
        #region EnviarColeta

        void AtualizarMensagemProgresso(string mensagem)
        {
            // Worker threads call this, so the dialog change is posted to the UI thread.
            RunOnUiThread(() =>
            {
                progressDialog.SetMessage(mensagem);
            });
        }
        /// <summary>
        /// Runs on a pool thread; o must be an array holding the collection list first and the
        /// export data second, as ListarColetas builds it.
        /// </summary>
        void EnviarColetas(object o)
        {
            AtualizarMensagemProgresso("Preparando dados...");

            var lstEnvioOriginal = (List<ColetaEnvio>)((Array)o).GetValue(0);
            var dadosExportacao = (CrudConfiguracoes.DadosExportacao)((Array)o).GetValue(1);
            var lstEnvio = new List<ColetaEnvio>();

            try
            {
                // The service client is disposed when this block ends, before the result message
                // is shown.
                using (var service = RecepcaoLeiteServiceCreator.Create(""))
                {
                    int count = 1;
                    foreach (var coleta in lstEnvioOriginal)
                    {
                        coleta.Filial = dadosExportacao.Filial;
                        coleta.VeiculoPlaca = dadosExportacao.FreteiroPlaca;
                        // A driver set on the collection's conventional route wins over the
                        // exporting driver's CPF.
                        coleta.Freteiro = !string.IsNullOrEmpty(coleta.FreteiroRotaConvencional) ?
                                             coleta.FreteiroRotaConvencional :
                                             dadosExportacao.FreteiroCpf;
                        // A community-route collection at a community tank is sent as
                        // conventional.
                        if (coleta.TanqueComunitario && coleta.Rota == ERota.Comunitario)
                        {
                            coleta.Rota = ERota.Convencional;
                        }

                        if (coleta.Temperatura == 999) coleta.Temperatura = 0;
                        lstEnvio.Add(coleta);

                        // Integer percent: with 4 collections it goes 25, 50, 75, 100, because
                        // count is read before it is incremented; an empty list skips the loop, so
                        // there is no division by zero.
                        progressDialog.Progress = 100 * count++ / lstEnvioOriginal.Count;
                    }
                    // Reception rows are built after stamping, from the same list that is
                    // uploaded.
                    var lstDadosRecepcaoColeta = DadosRecepcaoColeta(lstEnvio);

                    lstEnvio.SetPropertySpecifiedToTrue();
                    lstDadosRecepcaoColeta.SetPropertySpecifiedToTrue();

                    // Printing happens before anything is posted, so a printer error leaves the
                    // server untouched and the user is asked to repeat the send.
                    ImprimirTicket();

                    AtualizarMensagemProgresso("Enviando coletas...");

                    service.SalvarColetaRecepcao2(lstEnvio.ToArray(), lstDadosRecepcaoColeta.ToArray(), out var result, out var error);
                    // A refusal throws, so local data is kept and none of the later posts run.
                    if (!result)
                    {
                        throw new Exception("Não foi possível enviar as coletas, verifique a rede");
                    }

                    // Local freight data is cleared only after the server accepted the
                    // collections.
                    FinalizarFreteiro();

                    var crudLocalizacao = new CrudLocalizacao();
                    var lstEnvioLocalizacao = crudLocalizacao.Listar();
                    if (lstEnvioLocalizacao.Any())
                    {
                        lstEnvioLocalizacao.SetPropertySpecifiedToTrue();
                        // Local locations are cleared only when the server accepted them, so
                        // refused ones go again with the next send.
                        service.SalvarLocalizacao2(lstEnvioLocalizacao.ToArray(), out var resultLoc, out error);
                        if (resultLoc) crudLocalizacao.Limpar();
                    }

                    var crudRecepcaoNaoColeta = new CrudRecepcaoNaoColetado();
                    var lstEnvioRecepcaoNaoColeta = crudRecepcaoNaoColeta.ListarParaEnvio();
                    // Non-collection records are posted even when none are pending.
                    lstEnvioRecepcaoNaoColeta.SetPropertySpecifiedToTrue();
                    service.SalvarRecepcaoNaoColeta2(lstEnvioRecepcaoNaoColeta.ToArray(), out var resultRecNaoColeta, out error);
                    // Non-collection records are marked as exported only when the server
                    // accepted them, so refused ones go again with the next send.
                    if (resultRecNaoColeta) crudRecepcaoNaoColeta.RegistroExportado(lstEnvioRecepcaoNaoColeta);
                }
                // Reached only when nothing was thrown; confirming the message opens driver
                // selection and closes this screen.
                RunOnUiThread(() =>
                {
                    progressDialog.Hide();
                    progressDialog.Dispose();
                    MessageBox.Show(this, "Concluído", "Todas as coletas foram envidas com sucesso",
                                    MessageBoxButton.Ok, (press) =>
                                    {
                                        AbrirSelecaoFreteiro();
                                    }, false);
                });
            }
            catch (PrinterException ex)
            {
                // Caught before the general handler, so printer problems get their own title.
                RunOnUiThread(() =>
                {
                    progressDialog.Hide();
                    progressDialog.Dispose();
                    MessageBox.Show(this, "Erro na impressora, refaça o envio", ex.Message, false);
                });

            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    progressDialog.Hide();
                    progressDialog.Dispose();
                    MessageBox.Show(this, "Erro no envio da coleta", ex.Message, false);
                });
            }
        }

        /// <summary>
        /// Starts driver selection as a new task, then finishes this screen so it is replaced.
        /// </summary>
        private void AbrirSelecaoFreteiro()
        {
            var activitySelecaoFreteiro = new Intent(this, typeof(ActivitySelecaoFreteiro));
            activitySelecaoFreteiro.SetFlags(ActivityFlags.NewTask);
            StartActivity(activitySelecaoFreteiro);

            Finish();
        }

        /// <summary>
        /// When a printer is in use, prints the route totals, the producer detail and a second copy
        /// of each ticket, in that order. Any failure, including one while building the texts,
        /// becomes a PrinterException that carries only the message.
        /// </summary>
        void ImprimirTicket()
        {
            try
            {
                if (ticketImpresso) return;

                // Reads a fresh settings object here instead of the cached Configuracoes.
                var crudConfiguracoes = new CrudConfiguracoes();

                if (!crudConfiguracoes.UtilizaImpressora) return;

                // All the texts are built before the printer is opened.
                var textoTotal = TextoTotalizacaoPorRota();
                var textoDetalhes = TextoDetalhesColetaPorProdutor();
                var segundaVia = TextoSegundaViaTicket();

                using (var printer = new PrinterHelper())
                {
                    // Route totals print only when the text isn't blank.
                    if (crudConfiguracoes.ImprimirNoEnvioTotalPorRota && !string.IsNullOrWhiteSpace(textoTotal))
                    {
                        AtualizarMensagemProgresso("Imprimindo totalização da rota...");
                        printer.Print(new Printer.DataToPrint(textoTotal, Printer.FontSize.Small));
                        // The pauses space out the jobs sent to the printer: 3 s after the totals,
                        // 10 s after the detail, then 3 s per ticket over Bluetooth or 0.3 s
                        // otherwise.
                        System.Threading.Thread.Sleep(3_000);
                    }

                    if (crudConfiguracoes.ImprimirNoEnvioTotalPorProdutor)
                    {
                        AtualizarMensagemProgresso("Imprimindo detalhes do produtor...");
                        printer.Print(new Printer.DataToPrint(textoDetalhes, Printer.FontSize.Small));
                        System.Threading.Thread.Sleep(10_000);
                    }

                    if (crudConfiguracoes.ImprimirNoEnvioSegundaViaTicket)
                    {
                        int count = 0;
                        foreach (var ticket in segundaVia)
                        {
                            AtualizarMensagemProgresso($"Imprimindo segunda via {++count} de {segundaVia.Count}...");
                            printer.ImprimirTicket(ticket.cabecalho, ticket.corpo);
                            System.Threading.Thread.Sleep(crudConfiguracoes.TipoImpressora == Printer.PrinterType.Bluetooth ? 3_000 : 300);
                        }
                    }
                }
                ticketImpresso = true;
            }
            catch (Exception ex)
            {
                throw new PrinterException(ex.Message);
            }
        }
        /// <summary>
        /// One header and body pair for each stored ticket, as CrudColeta returns them.
        /// </summary>
        List<(string cabecalho, string corpo)> TextoSegundaViaTicket()
        {
            var crudColeta = new CrudColeta();
            return crudColeta.BuscarTodosTextoTicket();
        }
        /// <summary>
        /// Builds the detail text: for each route, the producers with positive quantity in time
        /// order and a route total, then a grand total and the current time.
        /// </summary>
        string TextoDetalhesColetaPorProdutor()
        {
            string texto = "***************************\n    DETALHE DAS COLETAS\n";

            var crudRota = new CrudRota();
            var crudColeta = new CrudColeta();
            var coletas = crudColeta.ListarColetasDetalhesRelatorio();

            foreach (var rota in coletas.Select(t => t.CodigoRota).Distinct())
            {
                // First throws when the code isn't in ListarRota, and ImprimirTicket reports that
                // as a printer error; the route list is read again for each route.
                var detRota = crudRota.ListarRota().First(t => t.Codigo == rota);

                var coletasRota = coletas.Where(t => t.CodigoRota == detRota.Codigo && t.Quantidade > 0)
                                         .OrderBy(t => t.DataHora).ToList();

                // Routes with no positive quantity get no section.
                if (coletasRota.Any())
                {
                    texto += "\nROTA: " + rota + "-" + detRota.Nome.ToUpper() + "\n";

                    foreach (var item in coletasRota)
                    {
                        texto += string.Format("{0} - {1:F2}\n", item.NomeProdutor, item.Quantidade);
                    }
                    texto += string.Format("*TOTAL DA ROTA: {0:F2}\n", coletasRota.Sum(t => t.Quantidade));
                }
            }
            // Sums every detail line, not only the positive ones listed, so it can differ from the
            // sum of the route totals when a quantity is negative.
            texto += string.Format("\n*TOTAL GERAL: {0:F2}\n", coletas.Sum(t => t.Quantidade));
            texto += string.Format("{0:dd/MM/yyyy HH:mm:ss}\n", DateTime.Now);
            texto += "***************************\n\n";

            return texto;
        }
        /// <summary>
        /// Builds the totals text: a header with the branch and the driver's plate and name, then
        /// one block per totalized item with positive quantity, each stamped with the current time.
        /// </summary>
        string TextoTotalizacaoPorRota()
        {
            var crudColeta = new CrudColeta();

            string texto = "************************\n  TOTAL POR ROTA\n";

            var crudFilial = new CrudFilial();
            // First throws if the configured branch isn't listed, which surfaces as a printer
            // error.
            var filial = crudFilial.Listar().First(t => t.Codigo == Configuracoes.Filial);

            texto += string.Format("{0} - {1}\n", filial.Codigo, filial.Nome);
            texto += string.Format("{0} - {1}\n", Configuracoes.FreteiroPlaca, Configuracoes.FreteiroNome);
            texto += "************************\n";

            var totalizacao = crudColeta.ListarTotalizacaoPorRota();
            foreach (var item in totalizacao)
            {
                if (item.Quantidade <= 0) continue;

                texto += string.Format("Produto:{0} - {1}\n", item.ProdutoId, item.DescricaoProduto);
                texto += string.Format("Rota:{0} - {1}\n", item.CodigoRota, item.RotaNome);
                texto += string.Format("Tipo:{0}\n", item.TipoRota);
                texto += string.Format("Qtd.:{0}\n", item.Quantidade.ToString("F2"));
                texto += string.Format("{0}\n", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                texto += "************************\n";
            }
            return texto;
        }
        #endregion
        /// <summary>
        /// Runs on a pool thread and reads the collections and export data; on the UI thread it
        /// replaces the spinner received in o with the determinate dialog and queues the send.
        /// </summary>
        private void ListarColetas(object o)
        {
            var crudColeta = new CrudColeta();
            var listColetas = crudColeta.ListarColetas();
            var dadosExportacao = Configuracoes.BuscarDadosExportacao();

            RunOnUiThread(() =>
            {
                ((ProgressDialog)o).Hide();
                ((ProgressDialog)o).Dispose();

                progressDialog = new ProgressDialog(this);
                progressDialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
                progressDialog.SetMessage("Enviando coletas...");
                progressDialog.SetCancelable(false);
                // The field is assigned before queuing, so EnviarColetas finds the new dialog;
                // Show follows in this same UI callback.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(EnviarColetas),
                                                              new object[] { listColetas, dadosExportacao });
                progressDialog.Show();
            });
        }
        /// <summary>
        /// Fills the address box from the stored server name; this first use of Configuracoes
        /// creates the settings object that the click handler writes to.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ActivityEnviarColeta);

            TxtEnderecoServidor.Text = Configuracoes.NomeServidor;
            ButConectarServidor.Click += ButVerificarServidor_Click;
        }
    }
}
