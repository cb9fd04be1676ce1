namespace Braneza.RecepcaoLeite.Droid.Dados
{
	/// <summary>
	/// Situação do frete gravada em Configuracoes; ausente lê-se como FreteNaoIniciado.
	/// </summary>
	public enum ESituacaoFrete
	{
		FreteNaoIniciado = 0,
		FreteIniciado = 1
	}
}
