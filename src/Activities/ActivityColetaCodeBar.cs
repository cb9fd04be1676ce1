/*
 * Records a milk collection for a producer found by a scanned or typed code, then prints a ticket
 * and returns. OnCreate loads the products into the spinner, wires the search and save actions,
 * hides the form and runs a first search. BuscarCodeBar looks through the routes for the code and
 * fills the shared IdTanque, CodigoRota and TanqueComunitario values, which later steps read.
 * ButSalvar_Click validates the input and saves one of two ways depending on TanqueComunitario. It
 * then prints the ticket and finishes with Result.Ok, returning the tank id to the caller.
 */
using System;
using System.Linq;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Util;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using Braneza.RecepcaoLeite.Droid.Extender;

namespace Braneza.RecepcaoLeite.Droid.Activities
{
    /// <summary>
    /// Exported = true lets components outside the app start this activity too.
    /// </summary>
    [Activity(Label = "Digitação da Coleta por Leitura", Icon = "@drawable/app", Exported = true, Theme = "@android:style/Theme.Holo")]
    public class ActivityColetaCodeBar : Activity
    {
        #region [ Attributes ]

        /// <summary>
        /// These ids are passed to ShowDialog by the date and time fields and are matched in
        /// OnCreateDialog.
        /// </summary>
        const int DATE_DIALOG_ID = 0;
        const int TIME_DIALOG_ID = 1;

        /// <summary>
        /// Filled once in OnCreate in the same order as the spinner, so a spinner position is used
        /// directly as an index into this array when saving and printing.
        /// </summary>
        private Produto[] _produtos;

        #endregion

        #region [ Auxiliar ]

        /// <summary>
        /// Each of these view properties calls FindViewById on every access, so they only return
        /// views after SetContentView has run in OnCreate.
        /// </summary>
        private Button ButSalvar
        {
            get { return FindViewById<Button>(Resource.Id.ButSalvar); }
        }

        private Button ButtonBuscarCodeBar
        {
            get { return FindViewById<Button>(Resource.Id.ButtonBuscarCodeBar); }
        }

        /// <summary>
        /// Set by BuscarCodeBar from the matching route and used both in the reception data saved
        /// for associated tanks and on the printed ticket.
        /// </summary>
        private string CodigoRota { get; set; }

        private LinearLayout ColetaForm
        {
            get { return FindViewById<LinearLayout>(Resource.Id.coletaForm); }
        }

        /// <summary>
        /// Tank of the route stop found by the search; it is the key for the producer lookup, the
        /// responsible temperature, both saves and the result intent.
        /// </summary>
        private int IdTanque { get; set; }

        private LinearLayout LinearLayoutDataHora
        {
            get { return FindViewById<LinearLayout>(Resource.Id.LinearLayoutDataHora); }
        }

        private LinearLayout LinearLayoutGeral
        {
            get { return FindViewById<LinearLayout>(Resource.Id.LinearLayoutGeral); }
        }

        private Spinner SpinnerProduto
        {
            get { return FindViewById<Spinner>(Resource.Id.SpinnerProduto); }
        }

        /// <summary>
        /// True when the tank has associated producers; it decides whether date and time are shown
        /// and validated and which save path runs.
        /// </summary>
        private bool TanqueComunitario { get; set; }

        private EditText TxtData
        {
            get { return FindViewById<EditText>(Resource.Id.TxtData); }
        }

        private EditText TxtHora
        {
            get { return FindViewById<EditText>(Resource.Id.TxtHora); }
        }

        private EditText TxtInputString
        {
            get { return FindViewById<EditText>(Resource.Id.TxtInputString); }
        }

        private TextView TxtProdutorCnpj
        {
            get { return FindViewById<TextView>(Resource.Id.TxtProdutorCnpj); }
        }

        private TextView TxtProdutorMatricula
        {
            get { return FindViewById<TextView>(Resource.Id.TxtProdutorMatricula); }
        }

        private TextView TxtProdutorNome
        {
            get { return FindViewById<TextView>(Resource.Id.TxtProdutorNome); }
        }

        private TextView TxtProdutorPontoDeColeta
        {
            get { return FindViewById<TextView>(Resource.Id.TxtProdutorPontoDeColeta); }
        }

        private TextView TxtProdutorPropriedade
        {
            get { return FindViewById<TextView>(Resource.Id.TxtProdutorPropriedade); }
        }

        private EditText TxtQuantidade
        {
            get { return FindViewById<EditText>(Resource.Id.TxtQuantidade); }
        }

        private EditText TxtTemperatura
        {
            get { return FindViewById<EditText>(Resource.Id.TxtTemperatura); }
        }

        /// <summary>
        /// Checks run in order and the first failure shows a message and returns, so nothing is
        /// saved or printed until all input is valid.
        /// </summary>
        private void ButSalvar_Click(object sender, EventArgs e)
        {
            // The text is the date field, a space, the HH:mm field, a colon and the current
            // second, unpadded (for example 7). DateTime.MinValue is the second argument, and the
            // check below treats that value as a failed parse.
            DateTime _dataHora = StringExtender.ToDateTime(string.Format("{0} {1}:{2}",
                TxtData.Text,
                TxtHora.Text,
                DateTime.Now.Second), DateTime.MinValue);

            // Only associated tanks have visible date and time fields, so only their typed value
            // is checked; other tanks use DateTime.Now further down.
            if (TanqueComunitario)
            {
                if (_dataHora.CompareTo(DateTime.MinValue) == 0)
                {
                    MessageBox.Show(this, "Erro!", "Data ou Hora inválido", false);
                    return;
                }

                // The whole-day difference must stay between -4 and +1. A date four days before
                // today gives -4 and passes; five days before gives -5 and is refused.
                if ((_dataHora.Date - DateTime.Today).Days > 1)
                {
                    MessageBox.Show(this, "Erro!", "A data da coleta deve ser no máximo 1 dia superior a data atual", false);
                    return;
                }

                if ((_dataHora.Date - DateTime.Today).Days < -4)
                {
                    MessageBox.Show(this, "Erro!", "A data da coleta deve ser no máximo 4 dias inferior a data atual", false);
                    return;
                }
            }

            // A position of -1 means nothing is selected, for example when the product list is
            // empty; without this check the array index below would throw.
            if (SpinnerProduto.SelectedItemPosition < 0)
            {
                MessageBox.Show(this, "Erro!", "Selecione uma Produto", false);
                return;
            }

            if (TxtQuantidade.Text.IsNullOrEmpty())
            {
                MessageBox.Show(this, "Erro!", "Informe a quantidade", false);
                return;
            }

            // This parse uses the invariant culture and a dot only, so input like "12,5" or text is
            // refused here instead of being read as 125 or throwing below; so is the temperature.
            if (!decimal.TryParse(TxtQuantidade.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal _quantidade) || _quantidade <= 0)
            {
                MessageBox.Show(this, "Erro!", "Informe a quantidade", false);
                return;
            }

            // The parsed value is thrown away because this step only validates. The text is
            // converted again where it is saved and printed.
            if (!decimal.TryParse(TxtTemperatura.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal _))
            {
                MessageBox.Show(this, "Erro!", "Informe a temperatura", false);
                return;
            }

            // For tanks without associated producers the collection is stamped with the moment of
            // saving, whatever the hidden fields hold.
            if (!TanqueComunitario)
                _dataHora = DateTime.Now;

            Helper _helper = new Helper();
            // This code is only stored by the SalvarColeta branch, but it is printed on the ticket
            // in both branches.
            string _codigoBarras = _helper.CriarCodigoBarras();

            CrudColeta _crudColeta = new CrudColeta();

            if (TanqueComunitario)
            {
                try
                {
                    // Both saves share one transaction, so the reception record and the
                    // responsible collection are committed together. On any exception both are
                    // rolled back and the method returns before printing, leaving the user on the
                    // form.
                    CrudGeneric.Instance.BeginTransaction();

                    CrudConfiguracoes _crudConfiguracao = new CrudConfiguracoes();
                    CrudDadosRecepcaoColeta _crudDadosRecepcaoColeta = new CrudDadosRecepcaoColeta();
                    // Salvar adds any volume already recorded for this tank on the route to the new
                    // quantity. For example, 300 already stored plus 200 entered saves 500 as the
                    // available volume.
                    decimal _quantidadeDisponivel = Convert.ToDecimal(this.TxtQuantidade.Text, CultureInfo.InvariantCulture);

                    // The returned identifier is what links the responsible collection saved next
                    // to this reception record.
                    string _dadosRecepcaoColetaGuid = _crudDadosRecepcaoColeta.Salvar(this.CodigoRota,
                        DateTime.Now,
                        DateTime.Now,
                        1,
                        _crudConfiguracao.BuscarDadosExportacao().FreteiroCpf,
                        _crudConfiguracao.BuscarDadosExportacao().FreteiroPlaca,
                        _quantidadeDisponivel,
                        DateTime.Now,
                        DateTime.Now,
                        0,
                        0,
                        this.IdTanque, null);

                    _crudColeta.SalvarColetaResponsavel(this.IdTanque, this._produtos[SpinnerProduto.SelectedItemPosition].ProdutoId,
                        Convert.ToDecimal(TxtQuantidade.Text, CultureInfo.InvariantCulture),
                        Convert.ToDecimal(TxtTemperatura.Text, CultureInfo.InvariantCulture),
                        _dadosRecepcaoColetaGuid);

                    CrudGeneric.Instance.CommitTransaction();
                }
                catch (Exception exErroColeta)
                {
                    CrudGeneric.Instance.RollbackTransaction();
                    MessageBox.Show(this, "Erro", exErroColeta.Message, false);
                    return;
                }
            }
            else
                _crudColeta.SalvarColeta(IdTanque,
                    _produtos[SpinnerProduto.SelectedItemPosition].ProdutoId,
                    _dataHora,
                    TanqueComunitario,
                    Convert.ToDecimal(TxtQuantidade.Text, CultureInfo.InvariantCulture),
                    Convert.ToDecimal(TxtTemperatura.Text, CultureInfo.InvariantCulture),
                    null,
                    null,
                    _codigoBarras,
                    null,
                    Convert.ToDecimal(TxtQuantidade.Text, CultureInfo.InvariantCulture),
                    false,
                    0d,
                    0d,
                    null,
                    false,
                    false,
                    null,
                    0);


            // Printing runs after either save path; for associated tanks the ticket shows the date
            // and time typed by the user.
            this.ImprimirTicket(_dataHora, Convert.ToDecimal(TxtQuantidade.Text, CultureInfo.InvariantCulture), Convert.ToDecimal(TxtTemperatura.Text, CultureInfo.InvariantCulture), _codigoBarras);

            // The caller receives the tank id so it can tell which tank was just collected.
            Intent intent = new Intent();
            intent.PutExtra("IdTanque", IdTanque);
            SetResult(Result.Ok, intent);

            Finish();
        }

        /// <summary>
        /// The default date and time are written in dd/MM/yyyy and HH:mm, the same shapes
        /// ButSalvar_Click joins and parses.
        /// </summary>
        private void DateTimePicker()
        {
            LinearLayoutDataHora.Visibility = TanqueComunitario ? ViewStates.Visible : ViewStates.Gone;

            if (TanqueComunitario)
            {
                TxtData.Text = DateTime.Now.ToString("dd/MM/yyyy");
                TxtData.Click += (object sender, EventArgs e) => { ShowDialog(DATE_DIALOG_ID); };

                TxtHora.Text = DateTime.Now.ToString("HH:mm");
                TxtHora.Click += (object sender, EventArgs e) => { ShowDialog(TIME_DIALOG_ID); };
            }
        }

        /// <summary>
        /// The code read is a producer's registration: the route stop whose producer has it gives
        /// the tank, the route and whether the tank has associated producers.
        /// </summary>
        private void BuscarCodeBar()
        {
            // Empty or blank input returns silently, with no message, which is the case for the
            // automatic search in OnCreate when the field starts empty.
            string _codigo = TxtInputString.Text?.Trim();

            if (string.IsNullOrEmpty(_codigo))
                return;

            CrudRotaItens _crudRotaItens = new CrudRotaItens();

            // Routes are scanned in list order and the first route with a stop matching the
            // registration wins, so a registration on two routes always resolves to the earlier
            // one.
            foreach (Rota _rota in new CrudRota().ListarRota())
            {
                RotaItens _rotaItem = _crudRotaItens.Listar(_rota.IdRota).FirstOrDefault(t => t.Matricula == _codigo);

                if (_rotaItem == null)
                    continue;

                // These three values must be set before PreencherProdutor and DateTimePicker,
                // which both read them.
                this.IdTanque = _rotaItem.IdTanque;
                this.CodigoRota = _rota.Codigo;
                this.TanqueComunitario = new CrudTanque().ExisteTanqueAssociado(_rotaItem.IdTanque);

                PreencherProdutor();
                DateTimePicker();
                this.LinearLayoutGeral.Visibility = ViewStates.Visible;
                return;
            }

            // With no match the form is hidden, so the save button's fields cannot be filled from
            // a previous producer while the message is shown.
            this.LinearLayoutGeral.Visibility = ViewStates.Gone;
            MessageBox.Show(this, "Erro!", "Produtor não encontrado nas rotas do frete: " + _codigo, false);
        }

        /// <summary>
        /// Builds the ticket text line by line from the producer of the current tank, the selected
        /// product and the saved values, then sends it with the barcode to the printer.
        /// </summary>
        private void ImprimirTicket(DateTime dataHora, decimal quantidade, decimal temperatura, string codeBar)
        {
            CrudConfiguracoes _crudConfiguracoes = new CrudConfiguracoes();
            Produtor _produtorObj = new CrudProdutor().Buscar(this.IdTanque);

            string _texto = "************************\n";
            _texto += _produtorObj.Matricula + " " + _produtorObj.NomeRazaoSocial.ToUpper() + "\n";
            _texto += string.Format("Rota:{0} Ponto:{1} {2}\n", this.CodigoRota, _produtorObj.PontoDeColeta, _produtorObj.PropriedadeDescricao.ToUpper());
            // The spinner position was already checked in ButSalvar_Click, so the index is in
            // range here.
            _texto += this._produtos[SpinnerProduto.SelectedItemPosition].Descricao + "\n";
            // Quantity and temperature are formatted with the device's current culture, so the
            // decimal separator on the ticket can differ from the dot typed in.
            _texto += string.Format("Qtd.:{0} Temp.:{1}\n", quantidade, temperatura);
            _texto += string.Format("Data:{0:dd/MM/yy HH:mm}\n", dataHora);
            _texto += "Resp.:" + _crudConfiguracoes.FreteiroNome + " " + _crudConfiguracoes.FreteiroPlaca + "\n";

            // The collection is already saved, so a printer error is only shown.
            try
            {
                using (PrinterHelper _printerHelper = new PrinterHelper())
                {
                    _printerHelper.ImprimirTicket(_texto, codeBar);
                }
            }
            catch (Exception exErroImpressao)
            {
                MessageBox.Show(this, "Erro ao imprimir", exErroImpressao.Message, false);
            }
        }

        /// <summary>
        /// Any exception during setup is shown as a long toast and the activity stays open.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                SetContentView(Resource.Layout.ColetaCodeBar);

                CrudProduto _crudProduto = new CrudProduto();

                this._produtos = _crudProduto.Listar().ToArray();

                // The spinner shows each product's Descricao, in the same order as _produtos.
                SpinnerProduto.SetDataSourceFromArray(this._produtos, p => p.Descricao);

                ButSalvar.Click += ButSalvar_Click;

                ButtonBuscarCodeBar.Click += (c, d) =>
                {
                    BuscarCodeBar();
                };

                this.LinearLayoutGeral.Visibility = ViewStates.Gone;

                TxtInputString.KeyPress += (sender, args) =>
                {
                    // Other keys are left unhandled so they still reach the EditText as normal
                    // typing.
                    args.Handled = false;

                    // A scanner types the code and sends Enter, which searches it.
                    if (args.KeyCode == Keycode.Enter && args.Event.Action == KeyEventActions.Down)
                    {
                        BuscarCodeBar();
                        args.Handled = true;
                    }
                };


                // Runs a first search at startup; if the field has text, for example restored by
                // the system, the producer is filled immediately.
                ButtonBuscarCodeBar.PerformClick();

            }
            catch (Exception exErro)
            {
                Toast.MakeText(this, exErro.Message, ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Android calls this the first time ShowDialog is used for an id and reuses that dialog
        /// afterwards. Initial values come from the field text, with DateTime.Now as the fallback.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case DATE_DIALOG_ID:
                    DateTime objetoData = StringExtender.ToDateTime(TxtData.Text, DateTime.Now);
                    // DatePickerDialog months run from 0 to 11, hence Month - 1.
                    return new DatePickerDialog(this, SetDataColeta, objetoData.Year, objetoData.Month - 1, objetoData.Day);
                case TIME_DIALOG_ID:
                    DateTime oTime = StringExtender.ToDateTime(TxtHora.Text, DateTime.Now);
                    return new TimePickerDialog(this, SetHoraColeta, oTime.Hour, oTime.Minute, true);
            }

            // Returning null tells Android there is no dialog for any other id.
            return null;
        }

        /// <summary>
        /// Shows the producer of the current tank. If that tank already has a responsible
        /// temperature, it is filled in and the field is locked so the same value is saved.
        /// </summary>
        private void PreencherProdutor()
        {
            CrudProdutor _crudProdutorObj = new CrudProdutor();
            Produtor _produtorObj = _crudProdutorObj.Buscar(this.IdTanque);

            this.TxtProdutorNome.Text = _produtorObj.NomeRazaoSocial;
            this.TxtProdutorPropriedade.Text = _produtorObj.PropriedadeDescricao;
            this.TxtProdutorCnpj.Text = _produtorObj.IdNumero;
            this.TxtProdutorMatricula.Text = _produtorObj.Matricula;
            this.TxtProdutorPontoDeColeta.Text = _produtorObj.PontoDeColeta.ToString();

            CrudColeta _crudColeta = new CrudColeta();
            decimal? _temperaturaResponsavel = _crudColeta.BuscarTemperaturaResponsavel(this.IdTanque);

            if (_temperaturaResponsavel != null)
            {
                // The invariant culture writes a dot, which matches the invariant parse done when
                // saving.
                this.TxtTemperatura.Text = _temperaturaResponsavel.GetValueOrDefault(0).ToString(CultureInfo.InvariantCulture);
                this.TxtTemperatura.Enabled = false;
            }
        }

        private void SetDataColeta(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            DatePicker oPicker = sender as DatePicker;

            if (oPicker == null)
                return;

            // The picker's month is zero-based, so + 1 restores it; for example month 0 becomes
            // "01", producing dd/MM/yyyy.
            TxtData.Text = StringExtender.Formatar("{0:00}/{1:00}/{2}", oPicker.DayOfMonth, oPicker.Month + 1, oPicker.Year);
        }

        private void SetHoraColeta(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            TimePicker oPicker = sender as TimePicker;

            if (oPicker == null)
                return;

            // Both parts are zero-padded to two digits, for example 9 and 5 become "09:05",
            // matching the HH:mm format used when saving.
            TxtHora.Text = StringExtender.Formatar("{0:00}:{1:00}", oPicker.CurrentHour, oPicker.CurrentMinute);
        }
        #endregion
    }
}
