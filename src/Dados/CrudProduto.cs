/*
 * Loads, lists and looks up products in the Produto table through CrudGeneric, running one command
 * per product on insert.
 */
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using System.Collections.Generic;
using System.Text;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    public class CrudProduto
    {

        public void Inserir(Produto[] produtos)
        {
            foreach (var item in produtos)
            {
                // A plain INSERT: ProdutoId is the primary key, so a product already stored raises
                // DadosException and stops the loop. Products inserted before it stay stored
                // unless a transaction is pending and rolled back.
                CrudGeneric.Instance.ExecutarNonQuery("INSERT INTO Produto (ProdutoId, Descricao) VALUES (@id, @descricao)",
                     new SqliteParameter("@id", item.ProdutoId),
                     new SqliteParameter("@descricao", item.Descricao));
            }

        }

        public void Limpar()
        {
            CrudGeneric.Instance.ExecutarNonQuery("DELETE FROM Produto");
        }

        public List<Produto> Listar()
        {
            // Sorted by description, not by id.
            return CrudGeneric.Instance.ExecutarConsulta<Produto>("SELECT ProdutoId, Descricao FROM Produto ORDER BY Descricao", (r) =>
            new Produto()
            {
                ProdutoId = r.GetString(0),
                Descricao = r.GetString(1),
            });
        }

        public Produto Buscar(string id)
        {
            // Returns null when no product has the given id.
            return CrudGeneric.Instance.ExecutarConsultaLinhaUnica<Produto>("SELECT ProdutoId, Descricao FROM Produto where ProdutoId=@Id", (r) =>
            new Produto()
            {
                ProdutoId = r.GetString(0),
                Descricao = r.GetString(1),
            },
            new SqliteParameter("Id", id));
        }
    }
}
