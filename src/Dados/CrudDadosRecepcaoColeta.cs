/*
 * Keeps per-tank totals of collected and received milk in DadosRecepcaoColeta. Salvar accumulates
 * volumes into one row per tank and returns that row's Guid, which AtualizarVolumeRecepcao later
 * uses to add received volume. Listar and Buscar read the rows back as service objects, and Limpar
 * empties the table.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Text;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
	public class CrudDadosRecepcaoColeta
	{
		public void Limpar()
		{
			// Deletes every row, with no filter.
			CrudGeneric.Instance.ExecutarNonQuery("DELETE FROM DadosRecepcaoColeta");
		}

		public List<RecepcaoLeiteService.DadosRecepcaoColeta> Listar()
		{
			// Columns 0 to 5 are read without null checks; only Guid, VolumeRecepcao and Regua
			// accept NULL, becoming null, 0 and null.
			return CrudGeneric.Instance.ExecutarConsulta(@"SELECT a.Rota, a.TipoRota, a.Freteiro, a.Veiculo, a.VolumeColeta, a.IdTanque, a.Guid, a.volumerecepcao, a.Regua
                                    FROM DadosRecepcaoColeta AS a",
								d => new RecepcaoLeiteService.DadosRecepcaoColeta
								{
									Rota = d.GetString(0),
									TipoRota = d.GetInt32(1),
									Freteiro = d.GetString(2),
									Veiculo = d.GetString(3),
									VolumeColeta = d.GetDecimal(4),
									IdTanque = d.GetInt32(5),
                                    Guid = d.IsDBNull(6) ? null : d.GetValue(6).ToString(),
                                    VolumeRecepcao = d.IsDBNull(7) ? 0 : d.GetDecimal(7),
									Regua = d.IsDBNull(8) ? null : d.GetDecimal(8)
                                });
		}


		//Buscar os dados de recepção e coleta de um tanque que ainda não foi enviado para o servidor
		//Itens de roteiro que ainda não fizeram recepção não serão retornados
		public RecepcaoLeiteService.DadosRecepcaoColeta Buscar(int idTanque)
		{
			// The filter uses the route item of the given tank, so the row may belong to any
			// unassociated tank on that route item, not only idTanque; the Coleta join keeps only
			// tanks that have a collection, and a single row is returned.
			return CrudGeneric.Instance.ExecutarConsultaLinhaUnica(@"SELECT a.Rota, a.TipoRota, a.Freteiro, a.Veiculo, a.VolumeColeta, a.IdTanque, a.Guid, a.volumerecepcao, a.Regua
											from Tanque
					INNER JOIN Coleta ON Coleta.IdTanque = Tanque.IdTanque
					inner join DADOSRECEPCAOCOLETA a ON a.IdTanque=Tanque.IdTanque
					WHERE
					Tanque.IdAssociado IS NULL
					AND Tanque.IdRotaItens =(SELECT IdRotaItens FROM Tanque WHERE IdTanque=@Idtanque)",
					d => new RecepcaoLeiteService.DadosRecepcaoColeta
					{
						Rota = d.GetString(0),
						TipoRota = d.GetInt32(1),
						Freteiro = d.GetString(2),
						Veiculo = d.GetString(3),
						VolumeColeta = d.GetDecimal(4),
						IdTanque = d.GetInt32(5),
						Guid = d.IsDBNull(6) ? null : d.GetValue(6).ToString(),
						VolumeRecepcao = d.IsDBNull(7) ? 0 : d.GetDecimal(7),
						Regua = d.IsDBNull(8) ? null : d.GetDecimal(8)
					},
				new SqliteParameter("Idtanque", idTanque));
		}

		public string Salvar(string rota, DateTime coletaInicio, DateTime coletaFinal, int tipoRota, string freteiro, string veiculo, decimal volumeColeta, DateTime recepcaoInicio, DateTime recepcaoFinal, decimal temperatura, decimal volumeRecepcao, int idTanque, decimal? regua)
		{
			// Reads the tank's existing Guid and totals so the new amounts add to them; a NULL
			// Guid gets a fresh one.
			var qtdeAtual = CrudGeneric.Instance.ExecutarConsultaLinhaUnica(@"select guid, VolumeColeta, VolumeRecepcao from DadosRecepcaoColeta where idtanque=@idtanque",
				r => new
				{
					Guid = r.IsDBNull(0) ? Guid.NewGuid().ToString() : r.GetValue(0).ToString(),
					VolumeColeta = r.IsDBNull(1) ? 0 : r.GetDecimal(1),
					VolumeRecepcao = r.IsDBNull(2) ? 0 : r.GetDecimal(2)
				}, new SqliteParameter("idtanque", idTanque));
            if(qtdeAtual == null)
            {
				// With no existing row, totals start at 0 and a new Guid is made; this object has
				// the same member names and types, so it is the same anonymous type and can be
				// assigned.
				qtdeAtual = new
				{
					Guid = Guid.NewGuid().ToString(),
					VolumeColeta = (decimal)0,
					VolumeRecepcao = (decimal)0
				};
			}

			// Volumes are cumulative, e.g. a stored VolumeColeta of 100 plus 50 saves 150, while
			// dates, temperature, route, vehicle and Regua are overwritten with this call's
			// values.
			CrudGeneric.Instance.ExecutarNonQuery(@"INSERT OR REPLACE INTO DadosRecepcaoColeta 
                            (Rota, ColetaInicio, ColetaFinal, TipoRota, Freteiro, Veiculo, 
                            VolumeColeta, RecepcaoInicio, RecepcaoFinal, Temperatura, VolumeRecepcao, IdTanque, Guid, Regua) 
                            VALUES (@Rota, @ColetaInicio, @ColetaFinal, @TipoRota, @Freteiro, @Veiculo, 
                            @VolumeColeta, @RecepcaoInicio, @RecepcaoFinal, @Temperatura, @VolumeRecepcao, @IdTanque, @Guid, @Regua);",
							new SqliteParameter("@Rota", rota), new SqliteParameter("@ColetaInicio", coletaInicio),
							new SqliteParameter("@ColetaFinal", coletaFinal), new SqliteParameter("@TipoRota", tipoRota),
							new SqliteParameter("@Freteiro", freteiro), new SqliteParameter("@Veiculo", veiculo),
                            new SqliteParameter("@VolumeColeta", volumeColeta + qtdeAtual.VolumeColeta), 
                            new SqliteParameter("@RecepcaoInicio", recepcaoInicio),
							new SqliteParameter("@RecepcaoFinal", recepcaoFinal), new SqliteParameter("@temperatura", temperatura), 
                            new SqliteParameter("@VolumeRecepcao", volumeRecepcao + qtdeAtual.VolumeRecepcao), 
                            new SqliteParameter("@IdTanque", idTanque),
                            new SqliteParameter("Guid", qtdeAtual.Guid), 
                            new SqliteParameter("Regua", regua));
            
            // The returned Guid stays the same across saves for a tank that already has a stored
            // Guid.
            return qtdeAtual.Guid;
		}

		public void AtualizarVolumeRecepcao(RecepcaoLeiteService.DadosRecepcaoColeta dadosRecepcaoColeta, decimal quantidade)
		{
			// Adds in SQL rather than overwriting, e.g. 150 stored plus 20 gives 170; a null Guid
			// matches no row, since equality with NULL is never true.
			CrudGeneric.Instance.ExecutarNonQuery(@"UPDATE DadosRecepcaoColeta set VolumeRecepcao=VolumeRecepcao+@VolumeParaAdicionar where guid=@guid",
				new SqliteParameter("VolumeParaAdicionar", quantidade),
				new SqliteParameter("guid", dadosRecepcaoColeta.Guid));
		}

	}
}
