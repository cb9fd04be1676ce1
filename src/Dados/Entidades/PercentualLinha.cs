namespace Braneza.RecepcaoLeite.Droid.Dados.Entidades
{
	/// <summary>
	/// How the producers of a conventional route are paid
	/// (RotasConvencionais.CalculoPagtProdutores).
	/// </summary>
	public enum PercentualLinha : sbyte
	{
		Percentual100 = 1,
		Percentual50 = 2
	}
}
