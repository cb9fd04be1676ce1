/*
 * Holds a collection's latest and earliest date-times and two tank quantity totals, with no
 * behaviour.
 */
using System;


namespace Braneza.RecepcaoLeite.Droid.Dados
{
	public class DadosAdicionaisColeta
	{
		public DateTime MaiorDataHoraColeta { get; set; }
		public DateTime MenorDataHoraColeta { get; set; }
		public decimal QuantidadeTanqueResfriadoNaoComunitario { get; set; }
		public decimal QuantidadeTotalTanque { get; set; }
	}
}
