/*
 * Keeps the conventional routes of each producer in RotasConvencionais, through CrudGeneric.
 * Inserir adds one row per element and Limpar empties the table. Listar first tries the route tied
 * to a specific tank. When no tank is given, or that query finds nothing, it falls back to every
 * distinct route of the producer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
	public class CrudRotasConvencionais
	{
		public void Inserir(IEnumerable<RotasConvencionais> rotasConvencionais)
		{
			foreach (var r in rotasConvencionais)
			{
				CrudGeneric.Instance.ExecutarNonQuery("INSERT INTO RotasConvencionais (CodigoRota, Produtor, NomeRota, PontoDeColeta, CalculoPagtProdutores, ProprietarioLinha) VALUES (@CodigoRota, @Produtor, @NomeRota, @PontoDeColeta, @CalculoPagtProdutores, @ProprietarioLinha);",
					 new SqliteParameter("CodigoRota", r.CodigoRota),
                     new SqliteParameter("Produtor", r.Produtor),
                     new SqliteParameter("NomeRota", r.NomeRota),
                     new SqliteParameter("PontoDeColeta", r.PontoDeColeta),
                     new SqliteParameter("CalculoPagtProdutores", r.CalculoPagtProdutores),
					new SqliteParameter("ProprietarioLinha", r.ProprietarioLinha));
			}
		}

		public void Limpar()
		{
			CrudGeneric.Instance.ExecutarNonQuery("DELETE FROM RotasConvencionais");
		}

		/// <summary>
		/// With idTanque set, the query keeps a tank only if its IdAssociado property belongs to
		/// this producer and its CodigoRotaConvencional names a route of the same producer.
		/// </summary>
		public List<RotasConvencionais> Listar(string produtor, int? idTanque)
		{
			if (idTanque.HasValue)
			{
				var sqlRotasTanque = @"select
						RotasConvencionais.CodigoRota, RotasConvencionais.Produtor, 
						RotasConvencionais.NomeRota, RotasConvencionais.PontoDeColeta, 
						RotasConvencionais.CalculoPagtProdutores, RotasConvencionais.ProprietarioLinha
						from Tanque
						INNER JOIN Propriedade on tanque.IdAssociado = Propriedade.IdPropriedade
						INNER JOIN RotasConvencionais ON Tanque.CodigoRotaConvencional = RotasConvencionais.CodigoRota 
                        where  Propriedade.IdNumero = @Produtor and tanque.IdTanque = @IdTanque and RotasConvencionais.Produtor = @Produtor";

				// A NULL or non-int PontoDeColeta becomes 0, and a NULL CalculoPagtProdutores
				// becomes 0.
				var rotasTanque = CrudGeneric.Instance.ExecutarConsulta(sqlRotasTanque,
									r => new RotasConvencionais()
									{
										CodigoRota = r.GetString(0),
										Produtor = r.GetString(1),
										NomeRota = r.GetString(2),
										PontoDeColeta = r.GetValue(3) as int? ?? 0,
										CalculoPagtProdutores = r.GetValue(4) == DBNull.Value ? 0 : r.GetInt32(4),
										ProprietarioLinha = r.GetString(5)
									}
									, new SqliteParameter("Produtor", produtor)
									, new SqliteParameter("IdTanque", idTanque.GetValueOrDefault()));

				// Only a non-empty result returns here. An empty result falls through to the
				// producer-wide query below, and so does a null idTanque.
				if (rotasTanque.Any())
				{
					return rotasTanque.Where(t => t.Produtor == produtor).ToList();
				}

			}


			// DISTINCT drops rows that are identical in all six columns, so a route inserted twice
			// comes back once.
			var sql = @"SELECT DISTINCT CodigoRota, Produtor, NomeRota, PontoDeColeta, CalculoPagtProdutores, ProprietarioLinha FROM RotasConvencionais WHERE Produtor = @Produtor";
			return CrudGeneric.Instance.ExecutarConsulta(sql,
								r => new RotasConvencionais()
								{
									CodigoRota = r.GetString(0),
									Produtor = r.GetString(1),
									NomeRota = r.GetString(2),
									PontoDeColeta = r.GetValue(3) as int? ?? 0,
									CalculoPagtProdutores = r.GetValue(4) == DBNull.Value ? 0 : r.GetInt32(4),
									ProprietarioLinha = r.GetString(5)
								}
								, new SqliteParameter("Produtor", produtor));
		}
	}
}
