/*
 * Plain data holder for one product's totalized quantity within a route.
 */
namespace Braneza.RecepcaoLeite.Droid.Util
{
  public class EntityTotalizacaoRota
  {
    public string CodigoRota { get; set; }
    public string DescricaoProduto { get; set; }
    public string ProdutoId { get; set; }
    public decimal Quantidade { get; set; }
    /// <summary>
    /// Nullable, so a missing value stays apart from zero.
    /// </summary>
    public decimal? QuantidadeComDadosRecepcao { get; set; }
    public string RotaNome { get; set; }
    public string TipoRota { get; set; }

  }
}
