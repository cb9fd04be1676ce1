/*
 * Caches the branch list in the Filial table: Insert writes each branch by codigo and nome, Limpar
 * empties it and Listar reads it back.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Text;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
	public class CrudFilial
	{
		public void Insert(IEnumerable<RecepcaoLeiteService.Filial> filiais)
		{
			foreach(var filial in filiais)
            {
				CrudGeneric.Instance.ExecutarNonQuery("INSERT OR REPLACE INTO Filial (codigo, nome) values (@codigo, @nome)",
					new SqliteParameter("codigo", filial.Codigo), new SqliteParameter("nome", filial.Nome));
			}
		}

		public void Limpar()
		{
			CrudGeneric.Instance.ExecutarNonQuery("DELETE FROM Filial");
		}

		public IEnumerable<RecepcaoLeiteService.Filial> Listar()
		{
			// SELECT * is read by position, so the first two columns must be codigo then nome.
			return CrudGeneric.Instance.ExecutarConsulta(
				"SELECT * FROM FILIAL",
				r => new RecepcaoLeiteService.Filial
				{
					Codigo = r.GetString(0),
					Nome = r.GetString(1)
				}
			);
		}
	}
}
