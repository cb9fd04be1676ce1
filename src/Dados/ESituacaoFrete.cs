namespace Braneza.RecepcaoLeite.Droid.Dados
{
	/// <summary>
	/// The freight's state stored in Configuracoes; a missing value reads as FreteNaoIniciado.
	/// </summary>
	public enum ESituacaoFrete
	{
		FreteNaoIniciado = 0,
		FreteIniciado = 1
	}
}
