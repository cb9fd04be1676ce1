using System.Collections.Generic;
using System.Linq;

namespace Braneza.RecepcaoLeite.Droid.Dados.Entidades
{
	/// <summary>
	/// A compartment (boca) of the truck's tank, numbered from 1.
	/// </summary>
	public class BocaTanque
	{
		public bool Selecionada { get; set; }
		public int Sequencia { get; set; }

		public static List<BocaTanque> CriarLista(int quantidade)
		{
			return Enumerable.Range(1, quantidade).Select(t => new BocaTanque { Sequencia = t }).ToList();
		}

		/// <summary>
		/// Text shown in the compartment picker.
		/// </summary>
		public override string ToString()
		{
			return "Boca " + Sequencia;
		}
	}
}
