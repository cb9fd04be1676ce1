/*
 * Settings screen for the printer and ticket options. OnCreate copies each stored value from a
 * CrudConfiguracoes into the form and only then hooks the save button. Saving parses the two
 * numeric fields first, then assigns every field to a new CrudConfiguracoes and closes the screen.
 * The object is not kept afterwards, so the values reach storage only through its property
 * setters. A field that does not parse shows the error and keeps the screen open with what was
 * typed.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Util;
using System;

namespace Braneza.RecepcaoLeite.Droid.Activities
{
    [Activity(Label = "Configurações", Icon = "@drawable/app", Theme = "@android:style/Theme.Holo", Exported = true)]
    public class ActivityConfiguracoes : Activity
    {
        /// <summary>
        /// Each property runs FindViewById on every access, so it works only after SetContentView
        /// in OnCreate.
        /// </summary>
        Button ButSalvar => FindViewById<Button>(Resource.Id.ButSalvar);
        CheckBox CheckBoxImprimirCodigoBarrasTicket => FindViewById<CheckBox>(Resource.Id.CheckBoxImprimirCodigoBarrasTicket);
        CheckBox CheckBoxImprimirNoEnvioSegundaViaTicket => FindViewById<CheckBox>(Resource.Id.CheckBoxImprimirNoEnvioSegundaViaTicket);
        CheckBox CheckBoxImprimirNoEnvioTotalPorProdutor => FindViewById<CheckBox>(Resource.Id.CheckBoxImprimirNoEnvioTotalPorProdutor);
        CheckBox CheckBoxImprimirNoEnvioTotalPorRota => FindViewById<CheckBox>(Resource.Id.CheckBoxImprimirNoEnvioTotalPorRota);
        CheckBox CheckBoxUtilizaImpressora => FindViewById<CheckBox>(Resource.Id.CheckBoxUtilizaImpressora);
        EditText TxtMacImpressora => FindViewById<EditText>(Resource.Id.TxtMacImpressora);
        EditText TxtNumeroViasTicket => FindViewById<EditText>(Resource.Id.TxtNumeroViasTicket);
        EditText TxtQuantidadeBocas => FindViewById<EditText>(Resource.Id.TxtQuantidadeBocas);

        private void ButSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // Both numbers are read before anything is written, so a bad number saves nothing.
                var numeroViasTicket = Convert.ToInt32(TxtNumeroViasTicket.Text);
                // Convert.ToInt32 throws on an empty field or text such as "2a" (FormatException),
                // and on numbers beyond the int range (OverflowException). The catch below handles
                // both.
                var quantidadeBocas = Convert.ToInt32(TxtQuantidadeBocas.Text);
                new CrudConfiguracoes
                {
                    UtilizaImpressora = CheckBoxUtilizaImpressora.Checked,
                    MacImpressora = TxtMacImpressora.Text.Trim(),
                    NumeroViasTicket = numeroViasTicket,
                    ImprimirCodigoBarrasTicket = CheckBoxImprimirCodigoBarrasTicket.Checked,
                    ImprimirNoEnvioTotalPorRota = CheckBoxImprimirNoEnvioTotalPorRota.Checked,
                    ImprimirNoEnvioTotalPorProdutor = CheckBoxImprimirNoEnvioTotalPorProdutor.Checked,
                    ImprimirNoEnvioSegundaViaTicket = CheckBoxImprimirNoEnvioSegundaViaTicket.Checked,
                    QuantidadeBocas = quantidadeBocas
                };
                // This is reached only when every assignment above succeeded, so a failed save
                // leaves the screen open.
                Finish();
            }
            catch (Exception ex)
            {
                // The exception's own message is shown; the user can correct the field and press
                // save again.
                MessageBox.Show(this, "Erro!", ex.Message, false);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivityConfiguracoes);
            var crudConfiguracoes = new CrudConfiguracoes();
            CheckBoxUtilizaImpressora.Checked = crudConfiguracoes.UtilizaImpressora;
            TxtMacImpressora.Text = crudConfiguracoes.MacImpressora;
            // The numbers are shown with ToString, so saving without edits parses them back to the
            // same values.
            TxtNumeroViasTicket.Text = crudConfiguracoes.NumeroViasTicket.ToString();
            CheckBoxImprimirCodigoBarrasTicket.Checked = crudConfiguracoes.ImprimirCodigoBarrasTicket;
            CheckBoxImprimirNoEnvioTotalPorRota.Checked = crudConfiguracoes.ImprimirNoEnvioTotalPorRota;
            CheckBoxImprimirNoEnvioTotalPorProdutor.Checked = crudConfiguracoes.ImprimirNoEnvioTotalPorProdutor;
            CheckBoxImprimirNoEnvioSegundaViaTicket.Checked = crudConfiguracoes.ImprimirNoEnvioSegundaViaTicket;
            TxtQuantidadeBocas.Text = crudConfiguracoes.QuantidadeBocas.ToString();
            // The handler is attached after the fields are filled, so a save can never read a
            // half-loaded form.
            ButSalvar.Click += ButSalvar_Click;
        }
    }
}
