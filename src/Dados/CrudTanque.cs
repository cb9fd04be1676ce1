using System.Collections.Generic;
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
	/// <summary>
	/// Stores the tanks of each route stop: the stop's own tank (IdAssociado NULL) and one tank
	/// per associated producer, whose IdAssociado is the associated property's IdPropriedade.
	/// </summary>
	public class CrudTanque
	{
		public bool ExisteTanqueAssociado(int idTanque)
		{
			return CrudGeneric.Instance.ExecutarConsulta(@"SELECT IdTanque FROM Tanque
				WHERE IdAssociado IS NOT NULL AND IdRotaItens = (SELECT IdRotaItens FROM Tanque WHERE IdTanque = @IdTanque)",
				r => r.GetInt32(0),
				new SqliteParameter("IdTanque", idTanque)).Count > 0;
		}

		/// <summary>
		/// The tank id is the current max plus one, as CrudRotaItens makes IdRotaItens; the item
		/// passed in gets it in IdTanque.
		/// </summary>
		public void InserirProprioTanque(RotaItens rotaItem)
		{
			rotaItem.IdTanque = Inserir(rotaItem.IdRotaItens, null, rotaItem.PontoDeColeta);
		}

		public void InserirTanqueAssociado(RotaItens rotaItem, Produtor associado)
		{
			Inserir(rotaItem.IdRotaItens, associado.IdNumero + associado.PropriedadeSequencial, associado.PontoDeColeta);
		}

		public void Limpar()
		{
			CrudGeneric.Instance.ExecutarNonQuery("DELETE FROM Tanque");
		}

		/// <summary>
		/// The associated producers of the stop that owns idTanque, each with its own tank in
		/// IdTanque.
		/// </summary>
		public List<RotaItens> ListarProdutoresAssociado(int idTanque)
		{
			return CrudGeneric.Instance.ExecutarConsulta(@"SELECT
					Tanque.IdTanque, Tanque.IdRotaItens, Produtor.IdNumero, Produtor.RazaoSocial, Produtor.Matricula,
					Propriedade.Sequencial, Propriedade.Descricao, Tanque.PontoDeColeta, Tanque.EfetuouColeta
				FROM Tanque
					INNER JOIN Propriedade ON Propriedade.IdPropriedade = Tanque.IdAssociado
					INNER JOIN Produtor ON Produtor.IdNumero = Propriedade.IdNumero
				WHERE Tanque.IdRotaItens = (SELECT IdRotaItens FROM Tanque WHERE IdTanque = @IdTanque)
				ORDER BY Tanque.IdTanque",
				r => new RotaItens
				{
					IdTanque = r.GetInt32(0),
					IdRotaItens = r.GetInt32(1),
					IdNumero = r.GetString(2),
					NomeRazaoSocial = r.GetString(3),
					Matricula = r.GetString(4),
					PropriedadeSequencial = r.GetInt32(5),
					PropriedadeDescricao = r.GetString(6),
					PontoDeColeta = r.GetInt32(7),
					EfetuouColeta = r.GetBoolean(8)
				},
				new SqliteParameter("IdTanque", idTanque));
		}

		private int Inserir(int idRotaItens, string idAssociado, int pontoDeColeta)
		{
			var idTanque = CrudGeneric.Instance.ExecutarConsultaMax("Tanque", "IdTanque") + 1;
			CrudGeneric.Instance.ExecutarNonQuery(@"INSERT INTO Tanque (IdTanque, IdRotaItens, IdAssociado, PontoDeColeta, EfetuouColeta)
				VALUES (@IdTanque, @IdRotaItens, @IdAssociado, @PontoDeColeta, 0)",
				new SqliteParameter("IdTanque", idTanque),
				new SqliteParameter("IdRotaItens", idRotaItens),
				new SqliteParameter("IdAssociado", idAssociado),
				new SqliteParameter("PontoDeColeta", pontoDeColeta));
			return idTanque;
		}
	}
}
