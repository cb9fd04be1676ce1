/*
 * Caches freight carriers in the Freteiro table, with Insert writing one row per carrier through
 * INSERT OR REPLACE and Listar returning all of them.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Text;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
	public class CrudFreteiro
	{
		public void Insert(IEnumerable<RecepcaoLeiteService.Freteiro> freteiros)
		{
			// An empty sequence writes nothing.
			foreach(var freteiro in freteiros)
            {
				CrudGeneric.Instance.ExecutarNonQuery("INSERT OR REPLACE INTO Freteiro (IdNumero, NomeRazaoSocial, Matricula, VeiculoPlaca) VALUES (@IdNumero, @NomeRazaoSocial, @Matricula, @VeiculoPlaca)",
					new SqliteParameter("IdNumero", freteiro.IdNumero), new SqliteParameter("NomeRazaoSocial", freteiro.NomeRazaoSocial),
					new SqliteParameter("Matricula", freteiro.Matricula), new SqliteParameter("VeiculoPlaca", freteiro.VeiculoPlaca));
			}
		}

		public IEnumerable<RecepcaoLeiteService.Freteiro> Listar()
		{
			const string sqlQueryFreteiro = "SELECT IdNumero, NomeRazaoSocial, Matricula, VeiculoPlaca FROM freteiro";

			// All four columns are read with GetString and no null check, so each must hold text
			// for the read to succeed.
			return CrudGeneric.Instance.ExecutarConsulta(sqlQueryFreteiro, reader =>  new RecepcaoLeiteService.Freteiro
            {
                IdNumero = reader.GetString(0),
                NomeRazaoSocial = reader.GetString(1),
				Matricula = reader.GetString(2),
                VeiculoPlaca = reader.GetString(3),
			});		
		}
	}
}
