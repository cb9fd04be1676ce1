/*
 * Lets the user pick which openings of a tank a milk collection used, through a multi-choice
 * dialog. The choices come from the configured opening count, and those already saved on the
 * tank's first collection are pre-checked. Pressing Ok passes the checked openings, sorted by
 * sequence, to successAction, while Cancelar calls cancelAction. The result arrives only through
 * these callbacks after Show returns.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.Dados.Entidades;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Braneza.RecepcaoLeite.Droid.Util
{
	public static class BocasTanqueHelper
	{
		/// <param name="context">Activity que apresentará a lista</param>
		/// <param name="successAction">Método de callback que receberá o retorno da lista</param>
		/// <param name="cancelAction">Método de callback executado em caso de cancelamento</param>
		public static void DialogSalvarBocas(Activity context, int idTanque, Action<List<BocaTanque>> successAction, Action cancelAction)
		{
			var crudConfig = new CrudConfiguracoes();
			// The number of list items equals the configured opening count.
			List<BocaTanque> sourceList = BocaTanque.CriarLista(crudConfig.QuantidadeBocas);

			var list = new ListView(context)
			{
				ChoiceMode = ChoiceMode.Multiple,
				Adapter = new ArrayAdapter(context, Android.Resource.Layout.SimpleListItemMultipleChoice, sourceList)
			};

			var crudColeta = new CrudColeta();
			var coleta = crudColeta.BuscarColeta(idTanque).FirstOrDefault();
			if (coleta != null && !string.IsNullOrEmpty(coleta.BocasColeta))
			{
				// Saved openings are a semicolon-separated string, so "1;3;" gives "1" and "3",
				// and empty pieces are dropped.
				var bocasSalvas = coleta.BocasColeta.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (var boca in sourceList)
				{
					if (bocasSalvas.Contains(boca.Sequencia.ToString(CultureInfo.InvariantCulture)))
					{
						boca.Selecionada = true;
						// The position comes from the item's index in sourceList, which matches
						// the adapter's order.
						list.SetItemChecked(sourceList.IndexOf(boca), true);
					}
				}
			}

			var builder = new AlertDialog.Builder(context);
			builder.SetTitle("Coleta de leite");
			builder.SetMessage("Selecione as bocas da coleta");
			builder.SetView(list);
			builder.SetNegativeButton("Cancelar", (sender, args) => cancelAction());
			builder.SetPositiveButton("Ok", (sender, args) =>
			{
				var bocasSelecionadas = new List<BocaTanque>();
				// This sparse array can keep positions that were unchecked with a false value, so
				// only true entries are taken.
				var selected = list.CheckedItemPositions;
				for (var i = 0; i < selected.Size(); i++)
				{
					if (selected.ValueAt(i))
					{
						var item = sourceList.ElementAt(selected.KeyAt(i));
						bocasSelecionadas.Add(item);
					}
				}

				// Checked positions may come back in any order, so the result is sorted by
				// sequence.
				bocasSelecionadas = bocasSelecionadas.OrderBy(t => t.Sequencia).ToList();

				successAction(bocasSelecionadas);
			});
			builder.Show();
		}
	}
}
