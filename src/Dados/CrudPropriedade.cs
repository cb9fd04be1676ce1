/*
 * Saves and clears properties, taking the property fields from a Produtor object.
 */
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    public class CrudPropriedade
    {
        public void Inserir(Produtor propriedade)
        {
            // The key is IdNumero and PropriedadeSequencial concatenated as text; for example,
            // producer 123 with sequence 4 gives 1234. INSERT OR REPLACE overwrites any property
            // already stored under that key.
            CrudGeneric.Instance.ExecutarNonQuery(@"INSERT OR REPLACE INTO Propriedade 
                    (IdPropriedade, IdNumero, Sequencial, Descricao) 
                VALUES
                    (@IdPropriedade, @IdNumero, @Sequencial, @Descricao)",
                 new SqliteParameter("@IdPropriedade", propriedade.IdNumero + propriedade.PropriedadeSequencial.ToString()),
                 new SqliteParameter("@IdNumero", propriedade.IdNumero),
                 new SqliteParameter("@Sequencial", propriedade.PropriedadeSequencial),
                 new SqliteParameter("@Descricao", propriedade.PropriedadeDescricao));
        }

        public void Limpar()
        {
            CrudGeneric.Instance.ExecutarNonQuery("DELETE FROM Propriedade");
        }
    }
}
