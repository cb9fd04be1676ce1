namespace Braneza.RecepcaoLeite.Droid.Dados.Entidades
{
	/// <summary>
	/// How the producers of a conventional route are paid
	/// (RotasConvencionais.CalculoPagtProdutores).
	/// </summary>
	public enum PerecentualLinha : sbyte
	{
		Percentual100 = 1,
		Percentual50 = 2
	}
}
