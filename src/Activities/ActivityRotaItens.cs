/*
 * Route stop list of the started freight. PreencherLista flattens the stops of every imported
 * route into _rotaItens, tagging each with its route's code, and binds that list with
 * RotaItensAdapter drawing each row. A tap finds the stop by its position and opens ActivityColeta
 * for its tank, or first offers a picker when the stop has associated producers' tanks. Every
 * activity started for a result returns through OnActivityResult, which rebuilds the list so the
 * collected state is current. OnResume closes the screen once the freight is no longer started.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Adapter;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Extender;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braneza.RecepcaoLeite.Droid.Activities
{
    [Activity(Label = "Roteiro", Icon = "@drawable/app", Theme = "@android:style/Theme.Holo", Exported = true)]
    public class ActivityRotaItens : Activity
    {
        ListView ListViewRotaItens => FindViewById<ListView>(Resource.Id.ListViewRotaItens);

        /// <summary>
        /// The stops of every imported route, in the order the adapter shows them, so a list
        /// position indexes straight into it.
        /// </summary>
        List<RotaItens> _rotaItens;

        /// <summary>
        /// Fills one row. For example, CodigoRota 12, Sequencia 3, Matricula 456 and name X give
        /// "Rota:12 3 - 456 X". The second line reads like "Sede Ponto:2 NÃO COLETADO".
        /// </summary>
        public void RotaItensAdapter(View v, RotaItens item)
        {
            v.FindViewById<TextView>(Resource.Id.TextViewRotaItemProdutor).Text = "Rota:{0} {1} - {2} {3}".Formatar(item.CodigoRota, item.Sequencia, item.Matricula, item.NomeRazaoSocial);
            v.FindViewById<TextView>(Resource.Id.TextViewRotaItemSituacao).Text = "{0} Ponto:{1} {2}".Formatar(item.PropriedadeDescricao, item.PontoDeColeta, item.EfetuouColeta ? "COLETADO" : "NÃO COLETADO");
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.ActivityRotaItens, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Barcode collection is started for a result, so the list refreshes when it returns.
        /// Sending and settings use plain StartActivity and rely on OnResume instead.
        /// </summary>
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.ColetaCodeBar:
                    StartActivityForResult(new Intent(this, typeof(ActivityColetaCodeBar)), 0);
                    return true;
                case Resource.Id.EnviarColeta:
                    StartActivity(new Intent(this, typeof(ActivityEnviarColeta)));
                    return true;
                case Resource.Id.Configuracoes:
                    StartActivity(new Intent(this, typeof(ActivityConfiguracoes)));
                    return true;
            }
            return base.OnMenuItemSelected(featureId, item);
        }

        /// <summary>
        /// Passes the chosen tank and the stop's route code. For a shared tank it also passes the
        /// stop's own tank id and its current collected quantity.
        /// </summary>
        private void AbrirColeta(RotaItens item, int idTanque, bool tanqueComunitario)
        {
            var intent = new Intent(this, typeof(ActivityColeta));
            intent.PutExtra("IdTanque", idTanque);
            intent.PutExtra("CodigoRota", item.CodigoRota);
            if (tanqueComunitario)
            {
                // The stop's own tank holds the shared tank's total, which the associated
                // producer's collection rewrites in its totalizer row.
                var coletaTanque = new CrudColeta().BuscarColeta(item.IdTanque).FirstOrDefault();
                intent.PutExtra("TanqueComunitario", true);
                intent.PutExtra("IdTanqueComunitario", item.IdTanque);
                // The quantity is cast to int, which drops any fraction (1520.7 becomes 1520). It
                // is 0 when the stop's tank has no collection yet.
                intent.PutExtra("QuantidadeColetaTc", (int)(coletaTanque?.Quantidade ?? 0));
            }
            // Request code 0 is also used for barcode collection; OnActivityResult ignores the
            // code, so any return refreshes the list.
            StartActivityForResult(intent, 0);
        }

        private void ItemClick(object sender, AdapterView.ItemClickEventArgs args)
        {
            // The position indexes _rotaItens directly because the adapter was built from that
            // same list.
            var item = _rotaItens[args.Position];
            var crudTanque = new CrudTanque();
            if (!crudTanque.ExisteTanqueAssociado(item.IdTanque))
            {
                AbrirColeta(item, item.IdTanque, false);
                return;
            }
            // A shared tank first offers its own tank, then each associated producer's tank.
            var tanques = new List<RotaItens> { item };
            tanques.AddRange(crudTanque.ListarProdutoresAssociado(item.IdTanque));
            // Picker labels are in the same order as tanques. The chosen text is mapped back by
            // its first occurrence in opcoes.
            var opcoes = tanques.Select(t => "{0} {1}".Formatar(t.Matricula, t.NomeRazaoSocial)).ToList();
            "Tanque comunitário".ShowPicker("Selecione o produtor", this, opcoes, opcao =>
            {
                var tanque = tanques[opcoes.IndexOf(opcao)];
                // Reference comparison: only the stop itself, which is the first entry, opens as a
                // plain tank. Every associated producer's tank opens flagged as shared.
                AbrirColeta(item, tanque.IdTanque, tanque != item);
            });
        }

        /// <summary>
        /// The request code and result are ignored, so the list reloads even after a cancelled
        /// collection.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            PreencherLista();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivityRotaItens);
            ListViewRotaItens.ItemClick += ItemClick;
            PreencherLista();
        }

        /// <summary>
        /// This also runs right after OnCreate, so a freight that is not started closes the screen
        /// on its first show.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            // A send ends the freight and clears its stops, so this screen goes with it.
            if (new CrudConfiguracoes().SituacaoFrete != ESituacaoFrete.FreteIniciado)
                Finish();
        }

        private void PreencherLista()
        {
            var crudRotaItens = new CrudRotaItens();
            // A fresh list replaces the old one and the adapter is rebuilt, keeping row positions
            // in step with _rotaItens.
            _rotaItens = new List<RotaItens>();
            foreach (var rota in new CrudRota().ListarRota())
            {
                foreach (var item in crudRotaItens.Listar(rota.IdRota))
                {
                    // Each stop gets its route's Codigo, which both the row text and AbrirColeta
                    // read.
                    item.CodigoRota = rota.Codigo;
                    _rotaItens.Add(item);
                }
            }
            ListViewRotaItens.Adapter = new ComplexAdapter<RotaItens>(this, Resource.Layout.RotaItensAdapter, _rotaItens, RotaItensAdapter);
        }
    }
}
