namespace Braneza.RecepcaoLeite.Droid.Dados.Entidades
{
	/// <summary>
	/// Forma de cálculo do pagamento dos produtores de uma rota convencional
	/// (RotasConvencionais.CalculoPagtProdutores).
	/// </summary>
	public enum PerecentualLinha : sbyte
	{
		Percentual100 = 1,
		Percentual50 = 2
	}
}
