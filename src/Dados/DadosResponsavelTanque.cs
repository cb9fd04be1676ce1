/*
 * Holds a tank's temperature and Regua reading, with no behaviour.
 */
namespace Braneza.RecepcaoLeite.Droid.Dados
{
	public class DadosResponsavelTanque
	{
		public decimal Temperatura { get; set; }
		public decimal Regua { get; set; }

	}
}
