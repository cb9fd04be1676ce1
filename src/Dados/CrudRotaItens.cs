/*
 * Stores the stops of each route in the RotaItens table and lists them with their producer,
 * property and tank. Inserir derives both keys it writes from fields of the item. It assigns
 * IdRotaItens itself, so the caller sees the new id on the object afterwards. Listar joins
 * RotaItens to Tanque, Propriedade and Produtor and returns the stops of one route in Sequencia
 * order.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
	public class CrudRotaItens
	{
		public void Inserir(RotaItens rotaItem)
		{
			// IdNumero is a string, so this concatenates: IdNumero 123 with PropriedadeSequencial
			// 4 gives 1234. Listar joins that key to Propriedade.idPropriedade.
			var idResponsavelTanque = rotaItem.IdNumero + rotaItem.PropriedadeSequencial;
		    // The new id is one above the current maximum IdRotaItens, read just before the
		    // insert. IdRotaItensSpecified is set so the id counts as given.
		    rotaItem.IdRotaItens = CrudGeneric.Instance.ExecutarConsultaMax("RotaItens", "IdRotaItens") + 1;
		    rotaItem.IdRotaItensSpecified = true;

			CrudGeneric.Instance.ExecutarNonQuery("INSERT INTO RotaItens " +
					"(IdRotaItens, IdRota, IdResponsavelTanque, Sequencia, PagtoIndividual) " +
				"VALUES" +
					"(@IdRotaItens, @IdRota, @IdResponsavelTanque, @Sequencia, @PagtoIndividual)",
				new SqliteParameter("@IdRotaItens", rotaItem.IdRotaItens),
				new SqliteParameter("@IdRota", rotaItem.TipoRota + rotaItem.CodigoRota),
				new SqliteParameter("@IdResponsavelTanque", idResponsavelTanque),
				new SqliteParameter("@Sequencia", rotaItem.Sequencia),
				new SqliteParameter("@PagtoIndividual", rotaItem.PagtoIndividual));
		}

		public void Limpar()
		{
			CrudGeneric.Instance.ExecutarNonQuery("DELETE FROM RotaItens");
		}

		/// <summary>
		/// Inner joins drop stops without a matching tank, property or producer, and only tanks
		/// with IdAssociado NULL are joined. Columns are mapped by position, so the SELECT order
		/// and the mapping must change together.
		/// </summary>
		public List<RotaItens> Listar(string idRota)
		{
			var sql = @"SELECT
                    RotaItens.IdRotaItens, 
                    Produtor.IdNumero, 
                    Produtor.RazaoSocial, 
                    Produtor.Matricula, 
                    RotaItens.Sequencia, 
                    Propriedade.Sequencial, 
                    Propriedade.Descricao,
                    Tanque.PontoDeColeta,
                    Tanque.EfetuouColeta,
                    Tanque.IdTanque, 
                    RotaItens.PagtoIndividual
                FROM RotaItens
                    INNER JOIN Tanque ON Tanque.IdRotaItens = RotaItens.IdRotaItens AND Tanque.IdAssociado IS NULL
                    INNER JOIN Propriedade ON Propriedade.idPropriedade = RotaItens.IdResponsavelTanque
                    INNER JOIN Produtor ON Produtor.IdNumero = Propriedade.IdNumero
                WHERE RotaItens.IdRota = @idRota                
                ORDER BY Sequencia";
			return CrudGeneric.Instance.ExecutarConsulta(sql, r => new RotaItens
			{
				IdRotaItens = r.GetInt32(0),
				IdNumero = r.GetString(1),
				NomeRazaoSocial = r.GetString(2),
				Matricula = r.GetString(3),
				Sequencia = r.GetInt32(4),
				PropriedadeSequencial = r.GetInt32(5),
				PropriedadeDescricao = r.GetString(6),
				PontoDeColeta = r.GetInt32(7),
				EfetuouColeta = r.GetBoolean(8),
				IdTanque = r.GetInt32(9)
			},
                new SqliteParameter("@idRota", idRota));
		}
	}
}
