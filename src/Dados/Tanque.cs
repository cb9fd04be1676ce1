namespace Braneza.RecepcaoLeite.Droid.Dados
{
	/// <summary>
	/// Tank row as seen by the gauge lookup.
	/// </summary>
	public class Tanque
	{
        /// <summary>
        /// Identificador para a Regua de Tanque do Produtor.
        /// </summary>
	    public int ReguaTanqueId { get; set; }
	}
}
