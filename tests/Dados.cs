using Braneza.RecepcaoLeite.Droid.Dados;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Tests
{
    /// <summary>
    /// Puts a freight in the database through the app's own Crud classes, as Importacao does.
    /// </summary>
    public static class DadosTeste
    {
        public const string CodigoRota = "101";

        public static void Base()
        {
            new BdUpdater().CompatibilizarBd();
            new CrudRota().Inserir(new[] { new Rota { Codigo = CodigoRota, Nome = "Linha Norte", Tipo = ERota.Resfriado } });
            new CrudProduto().Inserir(new[] { new Produto { ProdutoId = "LEI01", Descricao = "Leite resfriado" } });
            new CrudConfiguracoes { FreteiroNome = "João Motorista", FreteiroPlaca = "ABC1D23", FreteiroIdNumero = "11122233344", Filial = "0001" };
        }

        /// <summary>A stop with its producer, property and own tank; returns the tank id.</summary>
        public static RotaItens Parada(string idNumero, string nome, string matricula, int sequencia, ERota tipo = ERota.Resfriado, string codigoRota = CodigoRota)
        {
            var item = new RotaItens
            {
                IdNumero = idNumero, NomeRazaoSocial = nome, Matricula = matricula, PropriedadeSequencial = 1,
                PropriedadeDescricao = "Sítio " + nome, PontoDeColeta = sequencia, CodigoRota = codigoRota, TipoRota = tipo, Sequencia = sequencia
            };
            new CrudProdutor().Inserir(item);
            new CrudPropriedade().Inserir(item);
            new CrudRotaItens().Inserir(item);
            new CrudTanque().InserirProprioTanque(item);
            return item;
        }

        /// <summary>An associated producer of the stop, with its property and tank; returns its tank id.</summary>
        public static int Associado(RotaItens parada, string idNumero, string nome, string matricula)
        {
            var associado = new Produtor { IdNumero = idNumero, NomeRazaoSocial = nome, Matricula = matricula, PropriedadeSequencial = 1, PropriedadeDescricao = "Chácara " + nome, PontoDeColeta = parada.PontoDeColeta };
            new CrudProdutor().Inserir(associado);
            new CrudPropriedade().Inserir(associado);
            new CrudTanque().InserirTanqueAssociado(parada, associado);
            return new CrudTanque().ListarProdutoresAssociado(parada.IdTanque).Find(t => t.IdNumero == idNumero).IdTanque;
        }
    }
}
