/*
 * Records one milk collection for a producer's tank, stores it on the device and prints a ticket
 * for it. OnCreate reads the tank and route from the launching Intent, then fills the producer
 * header, the list of earlier collections, the product spinner and, for a shared tank only, the
 * date, time and route fields, and starts GPS. Tapping save optionally asks for the tank openings,
 * then runs SalvarColeta on a pool thread. SalvarColeta validates the form, writes the collection
 * and its linked records, stores and prints the ticket, returns the tank id as the activity result
 * and finishes. The options menu can edit openings or record a reason for not collecting, which
 * also returns the tank id and finishes.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Adapter;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Dados.Entidades;
using Braneza.RecepcaoLeite.Droid.Extender;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using Braneza.RecepcaoLeite.Droid.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Braneza.RecepcaoLeite.Droid.Activities
{
    [Activity(Label = "Digitação da Coleta", Icon = "@drawable/app", Theme = "@android:style/Theme.Holo", Exported = true)]
    public class ActivityColeta : Activity, ILocationListener
    {
        /// <summary>
        /// Each view property calls FindViewById again on every read instead of caching the
        /// control, so the properties are usable only after SetContentView in OnCreate.
        /// </summary>
        private Button ButSalvar { get { return FindViewById<Button>(Resource.Id.ButSalvar); } }
        private CheckBox CheckBoxAlizarol { get { return FindViewById<CheckBox>(Resource.Id.CheckBoxAlizarol); } }
        private CheckBox CheckBoxDesnate { get { return FindViewById<CheckBox>(Resource.Id.CheckBoxDesnate); } }
        private CheckBox CheckBoxLQL { get { return FindViewById<CheckBox>(Resource.Id.CheckBoxLQL); } }
        /// <summary>
        /// Intent-backed properties read the launching Intent on each access. A missing int extra
        /// comes back as 0, and a missing TanqueComunitario as false, which selects the
        /// ordinary-tank path everywhere below.
        /// </summary>
        private string CodigoRota { get { return Intent.GetStringExtra("CodigoRota"); } }
        private LinearLayout ColetaForm { get { return FindViewById<LinearLayout>(Resource.Id.ColetaForm); } }
        private int IdTanque { get { return Intent.GetIntExtra("IdTanque", 0); } }
        private int IdTanqueComunitario { get { return Intent.GetIntExtra("IdTanqueComunitario", 0); } }
        private LinearLayout LinearLayoutDataHora { get { return FindViewById<LinearLayout>(Resource.Id.LinearLayoutDataHora); } }
        private ListView ListViewColeta { get { return FindViewById<ListView>(Resource.Id.ListViewColeta); } }
        private int QuantidadeColetaTc { get { return Intent.GetIntExtra("QuantidadeColetaTc", 0); } }
        private LinearLayout RotasConvencionaisForm { get { return FindViewById<LinearLayout>(Resource.Id.RotasConvencionaisForm); } }
        private Spinner SpinnerProduto { get { return FindViewById<Spinner>(Resource.Id.SpinnerProduto); } }
        private Spinner SpinnerRotaConvencional { get { return FindViewById<Spinner>(Resource.Id.SpinnerRotaConvencional); } }
        private bool TanqueComunitario { get { return Intent.GetBooleanExtra("TanqueComunitario", false); } }
        private EditText TxtData { get { return FindViewById<EditText>(Resource.Id.TxtData); } }
        private EditText TxtHora { get { return FindViewById<EditText>(Resource.Id.TxtHora); } }
        private EditText TxtObservacao { get { return FindViewById<EditText>(Resource.Id.TxtObservacao); } }
        private TextView TxtProdutorCnpj { get { return FindViewById<TextView>(Resource.Id.TxtProdutorCnpj); } }
        private TextView TxtProdutorMatricula { get { return FindViewById<TextView>(Resource.Id.TxtProdutorMatricula); } }
        private TextView TxtProdutorNome { get { return FindViewById<TextView>(Resource.Id.TxtProdutorNome); } }
        private TextView TxtProdutorPontoDeColeta { get { return FindViewById<TextView>(Resource.Id.TxtProdutorPontoDeColeta); } }
        private TextView TxtProdutorPropriedade { get { return FindViewById<TextView>(Resource.Id.TxtProdutorPropriedade); } }
        private EditText TxtQuantidade { get { return FindViewById<EditText>(Resource.Id.TxtQuantidade); } }
        private EditText TxtRegua { get { return FindViewById<EditText>(Resource.Id.TxtRegua); } }
        private EditText TxtTemperatura { get { return FindViewById<EditText>(Resource.Id.TxtTemperatura); } }

        /// <summary>
        /// Ids passed to ShowDialog by the date and time fields and switched on in OnCreateDialog
        /// to pick which picker to build.
        /// </summary>
        private const int DATE_DIALOG_ID = 0;
        private const int TIME_DIALOG_ID = 1;

        /// <summary>
        /// Rows shown in ListViewColeta, reloaded by PreencherListaColeta. The long-press handlers
        /// index it by list position, and SalvarColeta checks it for an existing collection on the
        /// chosen date.
        /// </summary>
        private List<ColetaEnvio> _coletas;
        /// <summary>
        /// Filled in the same order as SpinnerProduto, so the spinner's selected position indexes
        /// straight into this array when the collection and ticket are built.
        /// </summary>
        private Produto[] _produtos;
        /// <summary>
        /// Once filled, index 0 is the "Selecione uma rota" placeholder, so a spinner position
        /// above 0 maps directly to a real route in this array.
        /// </summary>
        private RotasConvencionais[] _rotasConvencionais;

        /// <summary>
        /// Set only when GPS is enabled at start. When it is null, GetLocation returns null and the
        /// collection is saved with latitude and longitude 0.
        /// </summary>
        private LocationManager locMgr;

        /// <summary>
        /// Row binder passed to ComplexAdapter. It shows the collection's date as day/month/year
        /// without the time, along with its quantity and temperature.
        /// </summary>
        public void ColetaAdapter(View v, Coleta coleta)
        {
            v.FindViewById<TextView>(Resource.Id.TextViewDataHoraColeta).Text = coleta.DataHora.ToString("dd/MM/yyyy");
            v.FindViewById<TextView>(Resource.Id.TextViewQuantidadeColeta).Text = "Quantidade: {0}".Formatar(coleta.Quantidade);
            v.FindViewById<TextView>(Resource.Id.TextViewTemperaturaColeta).Text = "Temp.: {0}".Formatar(coleta.Temperatura);
        }

        /// <summary>
        /// Only inflates the menu. Whether item 0 is visible is decided later in
        /// OnPrepareOptionsMenu.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.ActivityColeta, menu);
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// The first GPS fix stops further updates. The fix is not stored here, because saving asks
        /// the manager for its last known location instead.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            try
            {
                // locMgr is null when GPS was off at start, so the null-conditional call skips it.
                // Any error is logged and ignored.
                locMgr?.RemoveUpdates(this);
            }
            catch (Exception ex)
            {
                Log.Error("Braneza", ex.ToCascade());
            }
        }

        /// <summary>
        /// Both handled items return true, which keeps the base handler from seeing them. Any other
        /// item id falls through to the base call.
        /// </summary>
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.AdicionarBocas:
                    // Editing openings is refused when the vehicle has no configured opening
                    // count. This matches the rule OnPrepareOptionsMenu uses to show item 0.
                    CrudConfiguracoes crudConfiguracoes = new CrudConfiguracoes();
                    if (crudConfiguracoes.QuantidadeBocas == 0)
                    {
                        MessageBox.Show(this, "Erro!", "Não existe número de bocas informado nesse veículo!", false);
                        return true;
                    }
                    // The dialog passes the chosen openings to the first callback. The empty
                    // second callback means cancelling changes nothing.
                    BocasTanqueHelper.DialogSalvarBocas(this, IdTanque, bocasSelecionadas =>
                    {
                        try
                        {
                            if (!bocasSelecionadas.Any())
                            {
                                MessageBox.Show(this, "Erro!", "Informe a(s) boca(s) da coleta!", false);
                                return;
                            }
                            var crudColeta = new CrudColeta();
                            // Openings are stored against the first collection listed for the
                            // tank, so they can be edited only after a collection exists. An empty
                            // selection is refused before the database is read.
                            var coleta = crudColeta.BuscarColeta(IdTanque).FirstOrDefault();
                            if (coleta == null)
                            {
                                MessageBox.Show(this, "Erro!", "Efetue a coleta antes de editar as bocas!", false);
                                return;
                            }
                            crudColeta.SalvarBocasColeta(coleta.IdTanque, bocasSelecionadas);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, "Erro!", ex.Message, false);
                        }
                    }, () => { });
                    return true;
                case Resource.Id.NaoColetar:
                    var motivosNaoColeta = new CrudMotivoNaoColeta();
                    var list = motivosNaoColeta.Listar();
                    // Shows the non-collection reasons. Inside the callback, each thrown Exception
                    // becomes an error message and the screen stays open.
                    AlertDialogExtensions.ShowPicker("Motivo de não coleta", "Informe o motivo", this, list, motivo =>
                    {
                        try
                        {
                            // A non-collection for a shared tank has to be entered on the tank and
                            // not on a producer, so it is refused here before anything is written.
                            if (TanqueComunitario)
                            {
                                throw new Exception("Se tanque comunitário informar a não coleta no Tanque e não no Produtor");
                            }
                            var crudRecepcaoNaoColetado = new CrudRecepcaoNaoColetado();
                            // Allows at most one non-collection entry per tank per day, checked
                            // against today's date.
                            if (crudRecepcaoNaoColetado.ExisteLancamentoNaoColeta(IdTanque, DateTime.Now.Date))
                            {
                                throw new Exception("Já existe lançamento de não coleta para esse dia");
                            }
                            CrudConfiguracoes crudConfiguracoes = new CrudConfiguracoes();
                            CrudProdutor crudProdutor = new CrudProdutor();
                            Rota r = new CrudRota().Buscar(CodigoRota);
                            Produtor p = crudProdutor.Buscar(IdTanque);
                            // The entry combines the export settings' branch, driver CPF and plate
                            // with today's date and time, the route type, the producer's identity
                            // fields and the chosen reason code. BuscarDadosExportacao is called
                            // once for each of its three fields.
                            crudRecepcaoNaoColetado.Inserir(
                                crudConfiguracoes.BuscarDadosExportacao().Filial,
                                DateTime.Now.Date,
                                DateTime.Now,
                                (int)r.Tipo,
                                CodigoRota,
                                p.IdNumero,
                                p.NomeRazaoSocial,
                                p.Matricula,
                                p.PropriedadeSequencial,
                                crudConfiguracoes.BuscarDadosExportacao().FreteiroCpf,
                                p.PontoDeColeta,
                                crudConfiguracoes.BuscarDadosExportacao().FreteiroPlaca,
                                motivo.Codigo,
                                IdTanque
                                );
                            // Returns the tank id to the caller the same way a saved collection
                            // does, then closes the screen.
                            Intent intent = new Intent();
                            intent.PutExtra("IdTanque", IdTanque);
                            SetResult(Result.Ok, intent);
                            Finish();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, "Erro!", ex.Message, false);
                        }
                    });
                    return true;
            }
            return base.OnMenuItemSelected(featureId, item);

        }

        /// <summary>
        /// Item 0 is shown under the same condition that ButSalvar_Click uses to ask for openings.
        /// For example, QuantidadeBocas 4 on an ordinary tank shows it, while a count of 0, or any
        /// count on a shared tank, hides it.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            var crudConfiguracoes = new CrudConfiguracoes();
            if (crudConfiguracoes.QuantidadeBocas > 0 && !this.TanqueComunitario)
            {
                menu.GetItem(0).SetVisible(true);
            }
            else
            {
                menu.GetItem(0).SetVisible(false);
            }
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Nothing to do in these ILocationListener callbacks. GPS availability is checked once, in
        /// StartLocation.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
        }

        /// <summary>
        /// Asks for GPS fixes at most every 1500 ms or every 1 m of movement. When the location
        /// service is missing or GPS is disabled, locMgr ends up null and the collection is later
        /// saved without a position.
        /// </summary>
        public void StartLocation()
        {
            try
            {
                locMgr = Android.App.Application.Context.GetSystemService(Context.LocationService) as LocationManager;
                if (locMgr == null) return;
                if (!locMgr.IsProviderEnabled(LocationManager.GpsProvider))
                {
                    // Clearing the field makes GetLocation, OnLocationChanged and OnDestroy skip
                    // the manager entirely.
                    locMgr = null;
                    return;
                }
                locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 1500, 1, this);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a GPS problem never stops the screen from opening.
                Log.Error("Braneza", ex.Message);
            }
        }

        /// <summary>
        /// Returns the openings text of the first collection found for the shared tank id on a
        /// shared tank, or for the tank id otherwise. Returns null when there is none. SalvarColeta
        /// calls it for the ticket only after its writes.
        /// </summary>
        private string BuscarBocas()
        {
            var crudColeta = new CrudColeta();
            if (TanqueComunitario)
            {
                var cc = crudColeta.BuscarColeta(IdTanqueComunitario).FirstOrDefault();
                if (cc != null)
                {
                    return cc.BocasColeta;
                }
            }
            else
            {
                var c = crudColeta.BuscarColeta(IdTanque).FirstOrDefault();
                if (c != null)
                {
                    return c.BocasColeta;
                }
            }
            return null;
        }

        /// <summary>
        /// Lists every reception detail and picks the first whose IdTanque equals the shared tank
        /// id for a shared tank, or the tank id otherwise. Returns null when none matches.
        /// </summary>
        private DadosRecepcaoColeta BuscarDadosRecepcaoColeta()
        {
            var idTanque = TanqueComunitario ? IdTanqueComunitario : IdTanque;
            var crudDadosRecepcaoColeta = new CrudDadosRecepcaoColeta();
            var lista = crudDadosRecepcaoColeta.Listar();
            return lista.FirstOrDefault(t => t.IdTanque == idTanque);
        }

        private void ButSalvar_Click(object sender, EventArgs e)
        {
            // Unsubscribing first stops a second tap from starting another save while this handler
            // runs. The finally block re-adds the handler when this method returns, but the
            // background save is only queued by then and is not covered by the unsubscription.
            ButSalvar.Click -= ButSalvar_Click;
            try
            {
                // Created here and handed to SalvarColeta, which hides and disposes it on the UI
                // thread on both success and failure.
                var progressDialog = new ProgressDialog(this);
                progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
                progressDialog.SetMessage("Salvando coleta...");
                progressDialog.SetCancelable(false);
                var crudConfiguracoes = new CrudConfiguracoes();
                // With openings configured on an ordinary tank, the save starts only after
                // openings are chosen, and cancelling the dialog saves nothing. Otherwise null is
                // passed as the openings list.
                if (crudConfiguracoes.QuantidadeBocas > 0 && !this.TanqueComunitario)
                {
                    BocasTanqueHelper.DialogSalvarBocas(this, IdTanque, (list) =>
                    {
                        progressDialog.Show();
                        // SalvarColeta runs on a pool thread. It reads the form fields from that
                        // thread and switches to the UI thread with RunOnUiThread for dialogs and
                        // for finishing.
                        ThreadPool.QueueUserWorkItem((state) => SalvarColeta(progressDialog, list));
                    }, () => { });
                }
                else
                {
                    progressDialog.Show();
                    ThreadPool.QueueUserWorkItem((state) => SalvarColeta(progressDialog, null));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Erro", ex.Message, false);
            }
            finally
            {
                ButSalvar.Click += ButSalvar_Click;
            }
        }

        /// <summary>
        /// Date and time entry exists only for a shared tank. Both fields start at the current date
        /// and time, and tapping either one opens its picker through ShowDialog. For an ordinary
        /// tank the row is hidden and SalvarColeta stamps the current time instead.
        /// </summary>
        private void DateTimePicker()
        {
            LinearLayoutDataHora.Visibility = TanqueComunitario ? ViewStates.Visible : ViewStates.Gone;
            if (TanqueComunitario)
            {
                TxtData.Text = DateTime.Now.ToString("dd/MM/yyyy");
                TxtData.Click += delegate
                {
                    ShowDialog(DATE_DIALOG_ID);
                };
                TxtHora.Text = DateTime.Now.ToString("HH:mm");
                TxtHora.Click += delegate
                {
                    ShowDialog(TIME_DIALOG_ID);
                };
            }
        }

        /// <summary>
        /// Returns the last known GPS location, or null when GPS never started or the call throws.
        /// The exception is logged and not rethrown, so a missing position never makes a save fail.
        /// </summary>
        private Location GetLocation()
        {
            try
            {
                return locMgr?.GetLastKnownLocation(LocationManager.GpsProvider);
            }
            catch (Exception ex)
            {
                Log.Error("Braneza", ex.ToCascade());
            }
            return null;
        }

        /// <summary>
        /// A long press offers two choices for the collection at the pressed position in _coletas:
        /// delete it or print its ticket again.
        /// </summary>
        private void ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs args)
        {
            var opcoes = new List<string>();
            opcoes.Add("Excluir a coleta");
            opcoes.Add("Reimprimir o ticket");
            "Coleta".ShowPicker(null, this, opcoes, opcao =>
            {
                if (opcao == "Excluir a coleta")
                {
                    MessageBox.Show(this, "Excluir a coleta", "Confirma a exclusão da coleta?", MessageBoxButton.SimNao, press =>
                    {
                        // Only an explicit Sim deletes. The tank's reception detail, or null, is
                        // passed to ExcluirColeta along with the collection.
                        if (press != MessageBoxButtonPress.Sim) return;
                        var coleta = _coletas.ElementAt(args.Position);
                        var crudColeta = new CrudColeta();
                        crudColeta.ExcluirColeta(coleta, BuscarDadosRecepcaoColeta());
                        // PreencherListaColeta can only hide the form and never shows it, so the
                        // form is made visible here. For example, an ordinary tank whose only
                        // collection was just deleted gets its entry form back.
                        PreencherListaColeta();
                        if (ColetaForm.Visibility != ViewStates.Visible)
                        {
                            ColetaForm.Visibility = ViewStates.Visible;
                        }
                    });
                }
                else if (opcao == "Reimprimir o ticket")
                {
                    try
                    {
                        var coleta = _coletas.ElementAt(args.Position);
                        var crudColeta = new CrudColeta();
                        // Looks up the stored ticket text and barcode by the collection's Guid.
                        // Blank text is raised as an error and shown on the UI thread. Both
                        // strings are trimmed before printing.
                        var (cmpTicket, cmpCodigoBarras) = crudColeta.BuscarTextoTicket(coleta.Guid.ToGuid());
                        if (string.IsNullOrWhiteSpace(cmpTicket))
                        {
                            throw new Exception("Sem texto para imprimir!");
                        }
                        using (var helper = new PrinterHelper())
                        {
                            helper.ImprimirTicket(cmpTicket.Trim(), cmpCodigoBarras?.Trim());
                        }
                    }
                    catch (Exception ex)
                    {
                        RunOnUiThread(() =>
                        {
                            MessageBox.Show(this, "Erro", ex.Message, false);
                        });
                    }
                }
            });
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Order matters here: the layout must be set before any view property is read, and
            // _produtos must be filled before the spinner that is indexed into it.
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivityColeta);
            CrudProduto crudProduto = new CrudProduto();
            _produtos = crudProduto.Listar().ToArray();
            SpinnerProduto.SetDataSourceFromArray(_produtos, p => p.Descricao);
            DateTimePicker();
            ButSalvar.Click += ButSalvar_Click;
            ListViewColeta.ItemLongClick += ItemLongClick;
            PreencherProdutor();
            PreencherListaColeta();
            PreencherRotasConvencionais();
            // GPS is started last. The first fix stops the updates, and saving reads the last
            // known location.
            StartLocation();
            // Each of the three quality check boxes asks for confirmation when ticked and clears
            // itself on Nao. Clearing fires CheckedChange again, but the handler returns early for
            // an unchecked box, so no second question is asked.
            CheckBoxLQL.CheckedChange += (sender, args) =>
            {
                if (!CheckBoxLQL.Checked) return;
                MessageBox.Show(this, "LQL", "Realmente deseja marcar essa coleta para LQL?", MessageBoxButton.SimNao, press =>
                {
                    if (press == MessageBoxButtonPress.Nao)
                    {
                        CheckBoxLQL.Checked = false;
                    }
                });
            };
            CheckBoxDesnate.CheckedChange += (sender, args) =>
            {
                if (!CheckBoxDesnate.Checked) return;
                MessageBox.Show(this, "DESNATE", "Realmente deseja marcar essa coleta para DESNATE?", MessageBoxButton.SimNao, press =>
                {
                    if (press == MessageBoxButtonPress.Nao)
                    {
                        CheckBoxDesnate.Checked = false;
                    }
                });
            };
            CheckBoxAlizarol.CheckedChange += (sender, args) =>
            {
                if (!CheckBoxAlizarol.Checked) return;
                MessageBox.Show(this, "ALIZAROL", "Realmente deseja marcar essa coleta para ALIZAROL?", MessageBoxButton.SimNao, press =>
                {
                    if (press == MessageBoxButtonPress.Nao)
                    {
                        CheckBoxAlizarol.Checked = false;
                    }
                });
            };
        }

        /// <summary>
        /// Each picker starts from the value in its field, parsed by ToDateTime with the current
        /// time passed as the default. DatePickerDialog counts months from 0, hence Month - 1, and
        /// the time picker uses the 24-hour format.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case DATE_DIALOG_ID:
                    var dataAtual = TxtData.Text.ToDateTime(DateTime.Now);
                    return new DatePickerDialog(this, SetDataColeta, dataAtual.Year, dataAtual.Month - 1, dataAtual.Day);
                case TIME_DIALOG_ID:
                    var horaAtual = TxtHora.Text.ToDateTime(DateTime.Now);
                    return new TimePickerDialog(this, SetHoraColeta, horaAtual.Hour, horaAtual.Minute, true);
            }
            return null;
        }

        /// <summary>
        /// Stops GPS updates and releases the manager when the screen is destroyed. Both calls are
        /// skipped when GPS never started.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            locMgr?.RemoveUpdates(this);
            locMgr?.Dispose();
        }

        /// <summary>
        /// Collections are always listed by IdTanque, even for a shared tank. An ordinary tank with
        /// at least one collection hides the entry form. A shared tank keeps the form so
        /// collections can be added for other dates.
        /// </summary>
        private void PreencherListaColeta()
        {
            var crudColeta = new CrudColeta();
            _coletas = crudColeta.BuscarColeta(IdTanque);
            ListViewColeta.Adapter = new ComplexAdapter<Coleta>(this, Resource.Layout.ColetaAdapter, _coletas, ColetaAdapter);
            if (!TanqueComunitario && _coletas.Count > 0)
            {
                ColetaForm.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Fills the header from the producer of IdTanque. A stored responsible temperature is
        /// written with the invariant culture, so it passes the dot-only parse in SalvarColeta, and
        /// the field is locked.
        /// </summary>
        private void PreencherProdutor()
        {
            CrudProdutor crudProdutor = new CrudProdutor();
            Produtor p = crudProdutor.Buscar(this.IdTanque);
            TxtProdutorNome.Text = p.NomeRazaoSocial;
            TxtProdutorPropriedade.Text = p.PropriedadeDescricao;
            TxtProdutorCnpj.Text = p.IdNumero;
            TxtProdutorMatricula.Text = p.Matricula;
            TxtProdutorPontoDeColeta.Text = p.PontoDeColeta.ToString();
            var crudColeta = new CrudColeta();
            var temperatura = crudColeta.BuscarTemperaturaResponsavel(IdTanque);
            if (temperatura.HasValue)
            {
                TxtTemperatura.Text = temperatura.GetValueOrDefault().ToString(CultureInfo.InvariantCulture);
                TxtTemperatura.Enabled = false;
            }

            // When a reception detail exists for the tank, its ruler value fills the field and
            // locks it. A null Regua is shown as 0.
            var dadosRecepcaoColeta = BuscarDadosRecepcaoColeta();
            if (dadosRecepcaoColeta != null)
            {
                TxtRegua.Text = dadosRecepcaoColeta.Regua.GetValueOrDefault().ToString();
                TxtRegua.Enabled = false;
            }
        }

        /// <summary>
        /// Route choice exists only for a shared tank. The conventional routes for the producer and
        /// tank get a placeholder at index 0 before being bound to the spinner as "code point
        /// name".
        /// </summary>
        private void PreencherRotasConvencionais()
        {
            this.RotasConvencionaisForm.Visibility = TanqueComunitario ? ViewStates.Visible : ViewStates.Gone;
            if (this.TanqueComunitario)
            {
                CrudProdutor crudProdutor = new CrudProdutor();
                Produtor p = crudProdutor.Buscar(IdTanque);

                CrudRotasConvencionais crudRotasConvencionais = new CrudRotasConvencionais();
                _rotasConvencionais = crudRotasConvencionais.Listar(p.IdNumero, IdTanque).ToArray();
                if (_rotasConvencionais != null && _rotasConvencionais.Length > 0)
                {
                    List<RotasConvencionais> lista = _rotasConvencionais.ToList();
                    lista.Insert(0, new RotasConvencionais() { CodigoRota = string.Empty, NomeRota = "Selecione uma rota", PontoDeColeta = 0 });
                    _rotasConvencionais = lista.ToArray();
                    SpinnerRotaConvencional.SetDataSourceFromArray(_rotasConvencionais, (t) =>
                    {
                        return string.Format("{0} {1} {2}", t.CodigoRota, t.PontoDeColeta, t.NomeRota);
                    });

                    // Two entries means one real route, so it is selected and the spinner is
                    // locked. When there are several entries sharing one route code, the entry
                    // whose PontoDeColeta equals the producer's point is preselected. For example,
                    // A/3 and A/5 with the producer at point 5 select index 2, counting the
                    // placeholder at 0.
                    if (_rotasConvencionais.Count() == 2)
                    {
                        SpinnerRotaConvencional.SetSelection(1);
                        SpinnerRotaConvencional.Enabled = false;
                    }
                    else
                    {
                        SpinnerRotaConvencional.Enabled = true;
                        if (_rotasConvencionais.Where(t => t.CodigoRota != string.Empty).Select(t => t.CodigoRota).Distinct().Count() == 1)
                        {
                            // The producer's collection point is read back from the header text
                            // that PreencherProdutor set.
                            var pontoDeColeta = Convert.ToInt32(TxtProdutorPontoDeColeta.Text);
                            var rota = _rotasConvencionais.FirstOrDefault(t => t.PontoDeColeta == pontoDeColeta);
                            if (rota != null)
                            {
                                // The array was built from lista, so both hold the same objects
                                // and IndexOf finds the spinner position.
                                var index = lista.IndexOf(rota);
                                SpinnerRotaConvencional.SetSelection(index);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the ticket as plain newline-separated text. It covers producer, route, product,
        /// quantity, temperature and ruler, date and time, driver name and plate, optional
        /// observation and openings, then the LQL, desnate and alizarol flags.
        /// </summary>
        private string PrepararTextoTicket(DateTime dataHora, decimal quantidade, decimal temperatura, bool desnate, string obs, bool lql, string rota, string descricaoProduto, int idTanque, string bocasComSeparador, bool alizarol, decimal regua)
        {
            CrudConfiguracoes crudConfiguracoes = new CrudConfiguracoes();
            CrudProdutor crudProdutor = new CrudProdutor();
            Produtor p = crudProdutor.Buscar(idTanque);

            string texto = string.Empty;
            texto += "************************\n";
            texto += p.Matricula + " " + p.NomeRazaoSocial.ToUpper() + "\n";
            texto += string.Format("Rota:{0} Ponto:{1} {2}\n", rota, p.PontoDeColeta, p.PropriedadeDescricao.ToUpper());
            texto += descricaoProduto + "\n";
            texto += string.Format("Qtd.:{0} Temp.:{1} Régua:{2}\n", quantidade, temperatura, regua);
            texto += string.Format("Data:{0:dd/MM/yy HH:mm}\n", dataHora);
            texto += "Resp.:" + crudConfiguracoes.FreteiroNome + " " + crudConfiguracoes.FreteiroPlaca + "\n";
            if (!string.IsNullOrWhiteSpace(obs))
            {
                texto += "Observação:" + obs + "\n";
            }
            if (!string.IsNullOrWhiteSpace(bocasComSeparador))
            {
                // Opening separators ";" become "," and trailing commas are dropped. For example,
                // "1;3;" prints as "Bocas:1,3".
                texto += "Bocas:" + bocasComSeparador.Replace(";", ",").TrimEnd(',') + "\n";

            }
            texto += "Lql:" + (lql ? "SIM" : "NÃO") + "  Desnate:" + (desnate ? "SIM" : "NÃO") + "\n";
            texto += "Alizarol:" + (alizarol ? "POSITIVO" : "NEGATIVO") + "\n";
            CrudControleQualidadeRecepcao crudControleQualidadeRecepcao = new CrudControleQualidadeRecepcao();
            // The latest quality analysis not yet printed for the producer's property and point is
            // appended and then marked as printed. Building the text therefore changes stored
            // state, and a given analysis appears on only one ticket.
            ControleDeQualidadeLeiteRecepcao controleDeQualidadeLeiteRecepcao = crudControleQualidadeRecepcao.BuscarUltimaAnaliseNaoImpressa(p.IdNumero, p.PropriedadeSequencial, p.PontoDeColeta);
            if (controleDeQualidadeLeiteRecepcao != null)
            {
                texto += "\n*** DADOS DA ANALISE ***\n";
                texto += string.Format("Data:{0:dd/MM/yyyy} CBT:{1:F2}\n", controleDeQualidadeLeiteRecepcao.Data, controleDeQualidadeLeiteRecepcao.ContagemGlobal);
                texto += string.Format("CCS:{0:F2} Prot:{1:F2} Gordura:{2:F2}\n", controleDeQualidadeLeiteRecepcao.ContagemCelulasSomaticas, controleDeQualidadeLeiteRecepcao.Proteina, controleDeQualidadeLeiteRecepcao.Gordura);
                crudControleQualidadeRecepcao.TicketImpresso(controleDeQualidadeLeiteRecepcao);
            }
            return texto;
        }

        /// <summary>
        /// Runs on a pool thread and works in this order: validate, fix the final date, check for a
        /// non-collection entry, take the route data, create the barcode, add an optional Covos
        /// reception detail, save the collection, update the reception volume, save the openings,
        /// then build, store and print the ticket and finish. Any exception before printing goes to
        /// the outer catch.
        /// </summary>
        private void SalvarColeta(ProgressDialog progressDialog, List<BocaTanque> bocasColeta)
        {
            try
            {
                var location = GetLocation();
                var crudDadosRecepcaoColeta = new CrudDadosRecepcaoColeta();

                // DADOS PARA SALVAR
                var dataHora = $"{TxtData.Text} {TxtHora.Text}:{DateTime.Now.Second}".ToDateTime(DateTime.MinValue);
                var crudConfiguracoes = new CrudConfiguracoes();

                // Only a shared tank uses the entered date. It must parse, since MinValue marks a
                // failure, and it must fall between DiasLimiteColetaLeiteMinimo days before today
                // and DiasLimiteColetaLeiteMaximo days after. Its day must not already be listed,
                // and a real route must be chosen. For example, minimum 3 and maximum 0 accept
                // dates from three days ago up to today, and four days ago gives -4 < -3 and is
                // refused.
                if (TanqueComunitario)
                {
                    if (dataHora.CompareTo(DateTime.MinValue) == 0) throw new Exception("Data ou Hora inválido");
                    int maximoUltimosDias = crudConfiguracoes.DiasLimiteColetaLeiteMaximo;
                    int diasRetroceder = crudConfiguracoes.DiasLimiteColetaLeiteMinimo;
                    if ((dataHora.Date - DateTime.Today).Days > maximoUltimosDias) throw new Exception($"A data da coleta deve ser no máximo {maximoUltimosDias} dia superior a data atual");
                    if ((dataHora.Date - DateTime.Today).Days < (diasRetroceder * -1)) throw new Exception($"A data da coleta deve ser no máximo {diasRetroceder} dias inferior a data atual");
                    if (_coletas.Exists(c => c.DataHora.Date.CompareTo(dataHora.Date) == 0)) throw new Exception("Já efetuada uma coleta nessa data");
                    if (TanqueComunitario && SpinnerRotaConvencional.SelectedItemPosition <= 0)
                    {
                        throw new Exception("Selecione uma rota válida");
                    }
                }

                // The position is -1 only when no product is selected, for example when the
                // product list is empty.
                if (SpinnerProduto.SelectedItemPosition < 0) throw new Exception("Selecione uma Produto");
                if (TxtQuantidade.Text.IsNullOrEmpty()) throw new Exception("Informe a quantidade");
                // Quantity and temperature are parsed with the invariant culture and a dot only, so
                // a comma is refused here instead of being read as a thousands separator below.
                if (!decimal.TryParse(TxtQuantidade.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var quantidade) || quantidade <= 0) throw new Exception("Informe a quantidade");
                // Temperature must parse with the same dot-only rule as quantity, but zero and
                // negative values are accepted. Both values are parsed again with
                // Convert.ToDecimal when they are stored and printed.
                if (!decimal.TryParse(TxtTemperatura.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _)) throw new Exception("Informe a temperatura");
                // Openings are required in the same case where ButSalvar_Click asked for them, so
                // an empty selection from that dialog is refused here.
                if (crudConfiguracoes.QuantidadeBocas > 0 && !this.TanqueComunitario)
                {
                    if (bocasColeta == null || bocasColeta.Count == 0) throw new Exception("Informe a(s) boca(s) da coleta!");
                }

                // An ordinary tank is always stamped with the moment of saving, because its date
                // and time fields are hidden.
                if (!TanqueComunitario)
                {
                    dataHora = DateTime.Now;
                }

                var crudRecepcaoNaoColetado = new CrudRecepcaoNaoColetado();
                // Checked with the final collection date, so a shared-tank collection cannot land
                // on a day that already has a non-collection entry; a shared tank's entry is on the
                // shared tank id, as the menu asks.
                if (crudRecepcaoNaoColetado.ExisteLancamentoNaoColeta(TanqueComunitario ? IdTanqueComunitario : IdTanque, dataHora.Date))
                {
                    throw new Exception("Já existe lançamento de não coleta para esse dia");
                }

                // Route code, collection point and line owner stay null for an ordinary tank. For
                // a shared tank, the spinner position indexes _rotasConvencionais directly because
                // both include the placeholder. The owner is kept only when the route's payment
                // calculation is PercentualLinha 100 or 50.
                string codigoRota = null;
                string proprietarioLinha = null;
                int? numeroLinha = null;
                if (this.TanqueComunitario && SpinnerRotaConvencional.SelectedItemPosition > 0 && _rotasConvencionais != null)
                {
                    var rota = _rotasConvencionais[SpinnerRotaConvencional.SelectedItemPosition];
                    codigoRota = rota.CodigoRota;
                    numeroLinha = rota.PontoDeColeta;
                    if (rota.CalculoPagtProdutores == (sbyte)PercentualLinha.Percentual100 || rota.CalculoPagtProdutores == (sbyte)PercentualLinha.Percentual50)
                    {
                        proprietarioLinha = rota.ProprietarioLinha;
                    }
                }

                // A new barcode is created on every save. It is stored with the collection and
                // printed under the ticket.
                var codigoBarras = new Helper().CriarCodigoBarras();

                // SALVAR COLETA
                var crudColeta = new CrudColeta();

                // CAPTURAR REGUA
                decimal.TryParse(TxtRegua.Text, out decimal reguaDecimal);

                // CRIAR O DETALHE DA RECEPÇÃO PARA COVOS
                var rotaObj = new CrudRota().Buscar(CodigoRota);
                // Only an ordinary tank on a Covos route writes a reception detail before the
                // collection, so that BuscarDadosRecepcaoColeta in the next step can find it by
                // tank id. A temperature that fails this parse is stored as 0, and a ruler text
                // that failed TryParse above gives 0 as well.
                if (!TanqueComunitario && rotaObj != null && rotaObj.Tipo == ERota.Covos)
                {
                    decimal.TryParse(TxtTemperatura.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal temperatura);
                    var cc = new CrudConfiguracoes();
                    crudDadosRecepcaoColeta.Salvar(
                                CodigoRota,
                                DateTime.Now,
                                DateTime.Now,
                                1,
                                cc.BuscarDadosExportacao().FreteiroCpf,
                                cc.BuscarDadosExportacao().FreteiroPlaca,
                                Convert.ToDecimal(TxtQuantidade.Text, CultureInfo.InvariantCulture),
                                DateTime.Now,
                                DateTime.Now,
                                temperatura,
                                0,
                                IdTanque,
                                reguaDecimal
                                );
                }


                // Looked up after the optional Covos detail has been written. Its Guid, or null,
                // is stored with the collection, and the coordinates fall back to 0 when GPS gave
                // no location.
                var dadosRecepcaoColeta = BuscarDadosRecepcaoColeta();
                var colguid = crudColeta.SalvarColeta(IdTanque, _produtos[SpinnerProduto.SelectedItemPosition].ProdutoId, dataHora, this.TanqueComunitario, Convert.ToDecimal(TxtQuantidade.Text, CultureInfo.InvariantCulture), Convert.ToDecimal(TxtTemperatura.Text, CultureInfo.InvariantCulture), codigoRota, numeroLinha, codigoBarras, proprietarioLinha, QuantidadeColetaTc, CheckBoxDesnate.Checked, location?.Latitude ?? 0, location?.Longitude ?? 0, TxtObservacao.Text, CheckBoxLQL.Checked, CheckBoxAlizarol.Checked, dadosRecepcaoColeta?.Guid, reguaDecimal);

                #region ATUALIZAR O VOLUME DA RECEPÇÃO BASEADO NAS COLETAS
                // When a reception detail exists, its volume is updated with this collection's
                // quantity.
                if (dadosRecepcaoColeta != null)
                {
                    crudDadosRecepcaoColeta.AtualizarVolumeRecepcao(dadosRecepcaoColeta, Convert.ToDecimal(TxtQuantidade.Text, CultureInfo.InvariantCulture));
                }
                #endregion

                // CRIAR REGISTRO DE BOCAS
                if (crudConfiguracoes.QuantidadeBocas > 0 && !this.TanqueComunitario)
                {
                    // Openings are attached to the first collection listed for the tank, the same
                    // way the menu handler does it.
                    var coleta = crudColeta.BuscarColeta(IdTanque).FirstOrDefault();
                    if (coleta != null)
                    {
                        crudColeta.SalvarBocasColeta(coleta.IdTanque, bocasColeta);
                    }
                }

                // IMPRIMIR
                RunOnUiThread(() =>
                {
                    // This method runs on a pool thread, so the progress text is changed on the UI
                    // thread.
                    progressDialog.SetMessage("Imprimindo ticket...");
                });

                // Built after every write, so BuscarBocas reads the openings just stored. It
                // prints the route code from the Intent, not the shared-tank route chosen in the
                // spinner. The text is saved against the new collection's Guid before printing,
                // which is what the list's reprint option reads.
                var texto = this.PrepararTextoTicket(dataHora, Convert.ToDecimal(TxtQuantidade.Text, CultureInfo.InvariantCulture), Convert.ToDecimal(TxtTemperatura.Text, CultureInfo.InvariantCulture), CheckBoxDesnate.Checked, TxtObservacao.Text, CheckBoxLQL.Checked, this.CodigoRota, _produtos[SpinnerProduto.SelectedItemPosition].Descricao, this.IdTanque, this.BuscarBocas(), this.CheckBoxAlizarol.Checked, reguaDecimal);
                crudColeta.SalvarTicket(colguid, texto);
                // Printing has its own catch because the collection is already saved at this
                // point. An error is only shown, and the finally block still hides the dialog,
                // returns the tank id and closes the screen.
                try
                {
                    using (var helper = new PrinterHelper())
                    {
                        helper.ImprimirTicket(texto, codigoBarras);
                    }
                }
                catch (Exception ex)
                {
                    RunOnUiThread(() =>
                    {
                        MessageBox.Show(this, "Erro ao imprimir", ex.Message, false);
                    });
                }
                finally
                {
                    RunOnUiThread(() =>
                    {
                        progressDialog.Hide();
                        progressDialog.Dispose();
                        Intent intent = new Intent();
                        intent.PutExtra("IdTanque", this.IdTanque);
                        this.SetResult(Result.Ok, intent);
                        Finish();
                    });
                }
            }
            catch (Exception ex)
            {
                // Any failure before printing keeps the screen open with the entered values so the
                // driver can correct and save again; the list is read again, so a collection already
                // saved before the failure hides an ordinary tank's form or takes its day on a
                // shared tank, and is not saved twice.
                RunOnUiThread(() =>
                {
                    progressDialog.Hide();
                    progressDialog.Dispose();
                    MessageBox.Show(this, "Erro ao salvar a coleta", ex.Message, false);
                    PreencherListaColeta();
                });
            }
        }

        /// <summary>
        /// Writes the chosen date as two-digit day and month plus the year. The picker's month
        /// counts from 0, hence Month + 1. Nothing changes if the sender is not the DatePicker.
        /// </summary>
        private void SetDataColeta(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            DatePicker datePicker = sender as DatePicker;
            if (datePicker == null) return;
            TxtData.Text = "{0:00}/{1:00}/{2}".Formatar(datePicker.DayOfMonth, datePicker.Month + 1, datePicker.Year);
        }

        /// <summary>
        /// Writes the chosen time in 24-hour form, padded to two digits. For example, hour 9 and
        /// minute 5 become 09:05, which SalvarColeta joins with the date and the current second.
        /// </summary>
        private void SetHoraColeta(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            TimePicker timePicker = sender as TimePicker;
            if (timePicker == null) return;
            TxtHora.Text = "{0:00}:{1:00}".Formatar(timePicker.CurrentHour, timePicker.CurrentMinute);
        }
    }
}
