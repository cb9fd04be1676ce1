/*
 * Launcher screen that starts a freight. When the stored state is already FreteIniciado, it jumps
 * straight to the stop list. Otherwise Buscar saves the server name and, on a worker thread,
 * fetches the drivers (stored locally, then read back) and the branch's routes. It then fills the
 * driver spinner, behind a placeholder, and a multiple-choice route list. Iniciar checks that a
 * driver and at least one route are chosen, then imports them on a worker thread. Only after a
 * successful import does it store the branch, driver and FreteIniciado, and warn about producers
 * without a conventional route before opening the stops. _freteiros and _rotas are set by Buscar
 * and read by Iniciar; both stay null until a search succeeds.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Extender;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using Braneza.RecepcaoLeite.Droid.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Braneza.RecepcaoLeite.Droid.Activities
{
    [Activity(Label = "Seleção do Freteiro", MainLauncher = true, Icon = "@drawable/app", Theme = "@android:style/Theme.Holo", Exported = true)]
    public class ActivitySelecaoFreteiro : Activity
    {
        Button ButBuscar => FindViewById<Button>(Resource.Id.ButBuscar);
        Button ButIniciar => FindViewById<Button>(Resource.Id.ButIniciar);
        ListView ListViewRotas => FindViewById<ListView>(Resource.Id.ListViewRotas);
        Spinner SpinnerFreteiro => FindViewById<Spinner>(Resource.Id.SpinnerFreteiro);
        EditText TxtFilial => FindViewById<EditText>(Resource.Id.TxtFilial);
        EditText TxtServidor => FindViewById<EditText>(Resource.Id.TxtServidor);

        /// <summary>
        /// Position 0 holds a placeholder, so spinner position N maps to element N and position 0
        /// means no driver chosen, as the conventional routes of ActivityColeta.
        /// </summary>
        Freteiro[] _freteiros;
        /// <summary>
        /// Route list positions index this array; it is null before the first successful search.
        /// </summary>
        Rota[] _rotas;

        /// <summary>
        /// Finishing here means Back from the stop list does not return to this screen.
        /// </summary>
        private void AbrirRotaItens()
        {
            StartActivity(new Intent(this, typeof(ActivityRotaItens)));
            Finish();
        }

        private void ButBuscar_Click(object sender, EventArgs e)
        {
            var crudConfiguracoes = new CrudConfiguracoes();
            // The server name is stored before the search starts, so it is kept even when the
            // search fails.
            crudConfiguracoes.NomeServidor = TxtServidor.Text.Trim();
            var filial = TxtFilial.Text.Trim();
            // Indeterminate and not cancellable; it is closed only by one of the two RunOnUiThread
            // branches below.
            var progressDialog = ProgressDialog.Show(this, "Aguarde!", "Buscando freteiros e rotas...", true, false);
            // Network and database work run on a pool thread; views and fields are touched only
            // inside RunOnUiThread.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    Rota[] rotas;
                    using (var proxy = RecepcaoLeiteServiceCreator.Create())
                    {
                        // Drivers are written to the local table, and the spinner then shows the
                        // list read back from that table.
                        new CrudFreteiro().Insert(proxy.ListarFreteiros(filial));
                        rotas = proxy.ListarRotas(filial);
                    }
                    var freteiros = new CrudFreteiro().Listar().ToList();
                    // The placeholder has no IdNumero; ButIniciar_Click rejects position 0.
                    freteiros.Insert(0, new Freteiro { NomeRazaoSocial = "Selecione o freteiro" });
                    RunOnUiThread(() =>
                    {
                        progressDialog.Hide();
                        progressDialog.Dispose();
                        // Both fields are set on the UI thread, the same thread ButIniciar_Click
                        // reads them on.
                        _freteiros = freteiros.ToArray();
                        _rotas = rotas;
                        // Formatting a null plate gives an empty string, so the placeholder text
                        // is trimmed to "Selecione o freteiro".
                        SpinnerFreteiro.SetDataSourceFromArray(_freteiros, t => "{0} {1}".Formatar(t.NomeRazaoSocial, t.VeiculoPlaca).Trim());
                        ListViewRotas.ChoiceMode = ChoiceMode.Multiple;
                        ListViewRotas.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItemMultipleChoice,
                            _rotas.Select(t => "{0} {1} ({2})".Formatar(t.Codigo, t.Nome, t.Tipo)).ToList());
                    });
                }
                catch (Exception ex)
                {
                    // On failure _freteiros and _rotas keep their previous values, so an earlier
                    // search can still be started.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Hide();
                        progressDialog.Dispose();
                        MessageBox.Show(this, "Erro ao buscar no servidor", ex.Message, false);
                    });
                }
            });
        }

        private void ButIniciar_Click(object sender, EventArgs e)
        {
            // SelectedItemPosition is 0 for the placeholder and -1 when nothing is selected, so
            // both cases stop here.
            if (_freteiros == null || SpinnerFreteiro.SelectedItemPosition <= 0)
            {
                MessageBox.Show(this, "Erro!", "Selecione o freteiro", false);
                return;
            }
            // CheckedItemPositions can keep unchecked positions with a false value, so ValueAt is
            // tested. KeyAt gives the list position that indexes _rotas.
            var selecionadas = ListViewRotas.CheckedItemPositions;
            var rotas = new List<Rota>();
            for (var i = 0; i < selecionadas.Size(); i++)
            {
                if (selecionadas.ValueAt(i))
                {
                    rotas.Add(_rotas[selecionadas.KeyAt(i)]);
                }
            }
            if (!rotas.Any())
            {
                MessageBox.Show(this, "Erro!", "Selecione ao menos uma rota", false);
                return;
            }

            // The driver and branch are read on the UI thread before the worker starts, because
            // the worker must not touch views.
            var freteiro = _freteiros[SpinnerFreteiro.SelectedItemPosition];
            var filial = TxtFilial.Text.Trim();
            var progressDialog = ProgressDialog.Show(this, "Aguarde!", "Importando as rotas...", true, false);
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    using (var proxy = RecepcaoLeiteServiceCreator.Create())
                    {
                        Importacao.Importar(filial, rotas, proxy);
                    }
                    // Reached only when Importar did not throw. A failed import leaves
                    // SituacaoFrete unchanged, so this screen stays and the start can be retried.
                    var crudConfiguracoes = new CrudConfiguracoes
                    {
                        Filial = filial,
                        FreteiroIdNumero = freteiro.IdNumero,
                        FreteiroNome = freteiro.NomeRazaoSocial,
                        FreteiroMatricula = freteiro.Matricula,
                        FreteiroPlaca = freteiro.VeiculoPlaca,
                        SituacaoFrete = ESituacaoFrete.FreteIniciado
                    };
                    var produtoresSemRota = new CrudProdutor().ProdutoresSemRotaConv();
                    RunOnUiThread(() =>
                    {
                        progressDialog.Hide();
                        progressDialog.Dispose();
                        // Each producer without a route is listed on its own line, and the stop
                        // list opens only after OK is pressed.
                        if (produtoresSemRota.Any())
                        {
                            MessageBox.Show(this, "Produtores sem rota convencional", string.Join("\n", produtoresSemRota),
                                MessageBoxButton.Ok, press => AbrirRotaItens());
                        }
                        else
                        {
                            AbrirRotaItens();
                        }
                    });
                }
                catch (Exception ex)
                {
                    // The dialog closes and the error shows; the selections stay so the user can
                    // press start again.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Hide();
                        progressDialog.Dispose();
                        MessageBox.Show(this, "Erro ao iniciar o frete", ex.Message, false);
                    });
                }
            });
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var crudConfiguracoes = new CrudConfiguracoes();
            // A freight already started goes straight to its route stops.
            if (crudConfiguracoes.SituacaoFrete == ESituacaoFrete.FreteIniciado)
            {
                AbrirRotaItens();
                return;
            }
            SetContentView(Resource.Layout.ActivitySelecaoFreteiro);
            // The fields are prefilled with the last server and branch used.
            TxtServidor.Text = crudConfiguracoes.NomeServidor;
            TxtFilial.Text = crudConfiguracoes.Filial;
            ButBuscar.Click += ButBuscar_Click;
            ButIniciar.Click += ButIniciar_Click;
        }
    }
}
