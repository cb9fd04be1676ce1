/*
 * Keeps milk quality analyses received from the service in ControleDeQualidadeLeiteRecepcao, each
 * identified by producer, property, collection point and date. Insert saves a batch.
 * BuscarUltimaAnaliseNaoImpressa returns the newest analysis for a collection point if its ticket
 * is still unprinted. TicketImpresso then marks that same analysis as printed, so the next lookup
 * for that point returns null.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Text;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    public class CrudControleQualidadeRecepcao
    {
        /// <summary>
        /// Runs one INSERT OR REPLACE per item; an empty sequence writes nothing. The model's
        /// Gordura goes into the TeorDeGordura column.
        /// </summary>
        public void Insert(IEnumerable<ControleDeQualidadeLeiteRecepcao> list)
        {
            foreach(var dados in list)
            {
                // TicketImpresso is not in the column list, so when a conflicting row is replaced
                // SQLite deletes the old row and the new one gets the column's default instead of
                // the earlier printed flag.
                CrudGeneric.Instance.ExecutarNonQuery(
                    @"INSERT OR REPLACE INTO ControleDeQualidadeLeiteRecepcao (Produtor,Propriedade,PontoColeta,Data,Antibiotico,ExisteAntibiotico,Proteina,
					ContagemGlobal,ContagemCelulasSomaticas,ExtratoSecoSemGordura,ExtratoSecoTotal,TeorDeGordura) 
					VALUES (@Produtor,@Propriedade,@PontoColeta,@Data,@Antibiotico,@ExisteAntibiotico,@Proteina,@ContagemGlobal,
					@ContagemCelulasSomaticas,@ExtratoSecoSemGordura,@ExtratoSecoTotal,@TeorDeGordura)",
                    new SqliteParameter("Produtor", dados.Produtor), 
                    new SqliteParameter("Propriedade", dados.Propriedade), 
                    new SqliteParameter("PontoColeta", dados.PontoColeta),
                    new SqliteParameter("Data", dados.Data), 
                    new SqliteParameter("Antibiotico", dados.Antibiotico), 
                    new SqliteParameter("ExisteAntibiotico", dados.ExisteAntibiotico),
                    new SqliteParameter("Proteina", dados.Proteina), 
                    new SqliteParameter("ContagemGlobal", dados.ContagemGlobal),
                    new SqliteParameter("ContagemCelulasSomaticas", dados.ContagemCelulasSomaticas),
                    new SqliteParameter("ExtratoSecoSemGordura", dados.ExtratoSecoSemGordura), 
                    new SqliteParameter("ExtratoSecoTotal", dados.ExtratoSecoTotal),
                    new SqliteParameter("TeorDeGordura", dados.Gordura));
            }
        }

        public void TicketImpresso(ControleDeQualidadeLeiteRecepcao dados)
        {
            // Matches on all four key fields, so the Data passed must equal the stored one for any
            // row to change; with no match nothing is updated.
            CrudGeneric.Instance.ExecutarNonQuery("update ControleDeQualidadeLeiteRecepcao set TicketImpresso=1"
                + " where Produtor=@Produtor and Propriedade=@Propriedade and PontoColeta=@PontoColeta and Data=@Data",
                new SqliteParameter("Produtor", dados.Produtor), new SqliteParameter("Propriedade", dados.Propriedade), new SqliteParameter("PontoColeta", dados.PontoColeta),
                new SqliteParameter("Data", dados.Data));
        }

        //Buscar a última análise que não foi impressa
        
        public ControleDeQualidadeLeiteRecepcao BuscarUltimaAnaliseNaoImpressa(string produtor, int propriedade, int pontoColeta)
        {
            // Only the newest row by Data is fetched, and it is then rejected if already printed;
            // older unprinted rows are never returned. For example, with analyses dated the 1st
            // and 2nd and only the 2nd printed, the result is null. NULL columns map to DateTime's
            // default, null, 0 or false.
            var dados = CrudGeneric.Instance.ExecutarConsultaLinhaUnica(
                @"SELECT Data, Produtor, Propriedade, PontoColeta,TeorDeGordura, ExtratoSecoTotal,ExtratoSecoSemGordura, 
									ContagemCelulasSomaticas, ContagemGlobal, Proteina, ExisteAntibiotico, Antibiotico,TicketImpresso
									FROM ControleDeQualidadeLeiteRecepcao
									WHERE Produtor=@Produtor and Propriedade=@Propriedade and PontoColeta=@PontoColeta
									order by Data desc
									limit 1",
                r => new ControleDeQualidadeLeiteRecepcao
                {
                    Data = r.IsDBNull(0) ? new DateTime() : r.GetDateTime(0),
                    Produtor = !r.IsDBNull(1) ? r.GetString(1) : null,
                    Propriedade = !r.IsDBNull(2) ? r.GetInt32(2) : 0,
                    PontoColeta = !r.IsDBNull(3) ? r.GetInt32(3) : 0,
                    Gordura = !r.IsDBNull(4) ? r.GetDecimal(4) : 0,
                    ExtratoSecoTotal = !r.IsDBNull(5) ? r.GetDecimal(5) : 0,
                    ExtratoSecoSemGordura = !r.IsDBNull(6) ? r.GetDecimal(6) : 0,
                    ContagemCelulasSomaticas = !r.IsDBNull(7) ? r.GetDecimal(7) : 0,
                    ContagemGlobal = !r.IsDBNull(8) ? r.GetDecimal(8) : 0,
                    Proteina = !r.IsDBNull(9) ? r.GetDecimal(9) : 0,
                    ExisteAntibiotico = !r.IsDBNull(10) ? r.GetBoolean(10) : false,
                    Antibiotico = !r.IsDBNull(11) ? r.GetDecimal(11) : 0,
                    TicketImpresso = !r.IsDBNull(12) ? r.GetBoolean(12) : false,
                },
                new SqliteParameter("Produtor", produtor), new SqliteParameter("Propriedade", propriedade),
                new SqliteParameter("PontoColeta", pontoColeta));
            // Null when no analysis exists for the point or when the newest one was already
            // printed.
            if(dados != null && !dados.TicketImpresso)
            {
                return dados;
            }
            return null;
        }
    }
}
