/*
 * Stores and reads the local SQLite records of milk pickups that did not happen, in the
 * ttRecepcaoLeiteMotivoNaoColeta table, through the shared CrudGeneric instance. Inserir writes
 * each new row with Exportado set to false. ListarParaEnvio reads back every row still at
 * Exportado 0. After those rows are sent, RegistroExportado flags them by Codigo, so later calls
 * to ListarParaEnvio leave them out. ExisteLancamentoNaoColeta checks whether a tank already has
 * an entry on a given day.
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

    public class CrudRecepcaoNaoColetado
    {
        /// <summary>
        /// Issues one update per item, matched by Codigo. An empty list runs no command, and a
        /// Codigo with no matching row affects zero rows.
        /// </summary>
        public void RegistroExportado(List<RecepcaoNaoColetado> items)
        {
            foreach (var d in items)
            {
                CrudGeneric.Instance.ExecutarNonQuery("update ttRecepcaoLeiteMotivoNaoColeta set Exportado=1 where Codigo=@Codigo",
                    new SqliteParameter("Codigo", d.Codigo));
            }
        }

        public List<RecepcaoNaoColetado> ListarParaEnvio()
        {
            // Only rows with Exportado 0 are read, and Inserir starts each row with Exportado
            // false, so a row keeps coming back until RegistroExportado flags it.
            var sql = @"SELECT 
						Codigo,
						Filial ,
						  Data ,
						  Hora ,
						  TipoDeRota ,
						  CodigoRota ,
						  Produtor ,
						  NomeProdutor ,
						  MatriculaProdutor ,
						  Propriedade ,
						  Freteiro ,
						  PontoDeColeta ,
						  VeiculoPlaca ,
						  CodigoMotivoNaoColeta,
						Exportado,
						IdTanque
						from ttRecepcaoLeiteMotivoNaoColeta where Exportado = 0 ";
            // Columns are read by position, so this mapping must follow the order of the SELECT
            // list above. Positions 14 and 15 are selected but not read.
            return CrudGeneric.Instance.ExecutarConsulta(sql, r => new RecepcaoNaoColetado
            {
                Codigo = r.GetInt32(0),
                Filial = r.GetString(1),
                Data = r.GetDateTime(2),
                Hora = r.GetDateTime(3),
                TipoRota = r.GetInt32(4),
                CodigoRota = r.GetString(5),
                Produtor = r.GetString(6),
                NomeProdutor = r.GetString(7),
                Matricula = r.GetString(8),
                Propriedade = r.GetInt32(9),
                Freteiro = r.GetString(10),
                PontoDeColeta = r.GetInt32(11),
                Placa = r.GetString(12),
                MotivoNaoColeta = r.GetInt32(13)
            });
        }

        /// <summary>
        /// Whether the tank already has a non-collection entry on the calendar day of data.
        /// </summary>
        public bool ExisteLancamentoNaoColeta(int idTanque, DateTime data)
        {
            // Both sides go through date(), and data.Date already drops the time, so only the
            // calendar day counts. An entry at 08:00 and a check at 17:30 on the same day match.
            // Any() is true for one or more rows.
            return CrudGeneric.Instance.ExecutarConsulta("select Codigo from ttRecepcaoLeiteMotivoNaoColeta where IdTanque=@IdTanque and date(Data)=date(@Data)",
                r => r.GetInt32(0),
                new SqliteParameter("IdTanque", idTanque),
                new SqliteParameter("Data", data.Date)).Any();
        }

        /// <summary>
        /// Adds one non-collection entry. Codigo is not in the column list, so its value comes from
        /// the table. Exportado starts as false, so ListarParaEnvio will pick the row up.
        /// </summary>
        public void Inserir(string filial, DateTime data, DateTime hora, int tipoRota, string codigoRota, string cnpjProdutor, string nomeProdutor,
            string matriculaProdutor, int propriedade, string freteiro, int pontoColeta, string placa, int motivoNaoColeta, int idTanque)
        {
            var sql = @"INSERT INTO ttRecepcaoLeiteMotivoNaoColeta
						( Filial ,
						  Data ,
						  Hora ,
						  TipoDeRota ,
						  CodigoRota ,
						  Produtor ,
						  NomeProdutor ,
						  MatriculaProdutor ,
						  Propriedade ,
						  Freteiro ,
						  PontoDeColeta ,
						  VeiculoPlaca ,
						  CodigoMotivoNaoColeta,
						Exportado,
						IdTanque
						)
				VALUES  ( @Filial ,
						  @Data ,
						  @Hora ,
						  @TipoDeRota ,
						  @CodigoRota ,
						  @Produtor ,
						  @NomeProdutor ,
						  @MatriculaProdutor ,
						  @Propriedade ,
						  @Freteiro ,
						  @PontoDeColeta ,
						  @VeiculoPlaca ,
						  @CodigoMotivoNaoColeta,
						@Exportado,
						@IdTanque
						)";
            // Parameter names must match the @ placeholders in the statement above. cnpjProdutor
            // is stored in the Produtor column.
            CrudGeneric.Instance.ExecutarNonQuery(
                sql,
                new SqliteParameter("Filial", filial),
                new SqliteParameter("Data", data),
                new SqliteParameter("Hora", hora),
                new SqliteParameter("TipoDeRota", tipoRota),
                new SqliteParameter("CodigoRota", codigoRota),
                new SqliteParameter("Produtor", cnpjProdutor),
                new SqliteParameter("NomeProdutor", nomeProdutor),
                new SqliteParameter("MatriculaProdutor", matriculaProdutor),
                new SqliteParameter("Propriedade", propriedade),
                new SqliteParameter("Freteiro", freteiro),
                new SqliteParameter("PontoDeColeta", pontoColeta),
                new SqliteParameter("VeiculoPlaca", placa),
                new SqliteParameter("CodigoMotivoNaoColeta", motivoNaoColeta),
                new SqliteParameter("Exportado", false),
                new SqliteParameter("IdTanque", idTanque));
        }
    }

}
