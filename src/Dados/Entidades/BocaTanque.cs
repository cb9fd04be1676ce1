using System.Collections.Generic;
using System.Linq;

namespace Braneza.RecepcaoLeite.Droid.Dados.Entidades
{
	/// <summary>
	/// Uma boca (compartimento) do tanque do veículo, numerada a partir de 1.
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
		/// Texto mostrado na lista de escolha das bocas.
		/// </summary>
		public override string ToString()
		{
			return "Boca " + Sequencia;
		}
	}
}
