/*
 * Stores and reads milk collection rows (Coleta) in the local SQLite database, always through the
 * shared CrudGeneric.Instance helper with parameterized SQL. Tanks that share an IdRotaItens form
 * a group, and the tank in that group with no IdAssociado acts as the responsible tank.
 * SalvarColeta inserts a collection and marks its tank as collected; for a community tank it also
 * writes a totalizer row on the responsible tank through SalvarColetaResponsavel, which
 * AlterarQuantidadeColetada uses as well. The Guid that SalvarColeta returns is the key that
 * SalvarTicket, BuscarTextoTicket and ExcluirColeta later use to find the row again. The listing
 * and sum methods join Coleta to tank, product, route and producer tables for reports and totals,
 * and Limpar deletes every collection.
 */
using Android.OS;
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.Dados.Entidades;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;
using Braneza.RecepcaoLeite.Droid.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    /// <summary>
    /// Has no fields, so instances keep no state between calls and can be created per use; all
    /// persistence goes through CrudGeneric.Instance.
    /// </summary>
    public class CrudColeta
    {
        /// <summary>
        /// Writes the quantity already held in coleta.Quantidade; it adds nothing in SQL. The
        /// caller must therefore update the entity before the call and pass the increment
        /// separately as quantidadeAdiciona.
        /// </summary>
        public void AlterarQuantidadeColetada(Coleta coleta, decimal quantidadeAdiciona)
        {
            // Rows are matched on IdTanque plus DataHora rather than Guid, so every row of that
            // tank with the same DataHora gets the new quantity.
            CrudGeneric.Instance.ExecutarNonQuery("UPDATE Coleta SET Quantidade = @Quantidade WHERE IdTanque = @IdTanque AND DataHora = @DataHora",
                new SqliteParameter("Quantidade", coleta.Quantidade),
                new SqliteParameter("IdTanque", coleta.IdTanque),
                new SqliteParameter("DataHora", coleta.DataHora));
            // Hands quantidadeAdiciona, not the new total, to the responsible-tank write, which
            // stores it as that row's Quantidade. The coleta's own temperature and reception Guid
            // are carried over.
            this.SalvarColetaResponsavel(coleta.IdTanque, coleta.ProdutoId, quantidadeAdiciona, coleta.Temperatura, coleta.DadosRecepcaoColetaGuid);
        }

        /// <summary>
        /// Returns every Coleta row of one tank as ColetaEnvio, with no joins. Route, producer and
        /// product names therefore stay unset here, unlike in ListarColetas.
        /// </summary>
        public List<ColetaEnvio> BuscarColeta(int idTanque)
        {
            // Nullable columns fall back to defaults: 0 for numbers, null for strings, false for
            // LQL and TotalizadoTanque, and decimal.Zero for Regua. A missing DataHoraColeta
            // becomes the time of this read, so it can differ from call to call.
            return CrudGeneric.Instance.ExecutarConsulta(@"SELECT 
                    Coleta.ProdutoId, Coleta.Quantidade, Coleta.Temperatura, Coleta.DataHora, Coleta.CodigoRotaConvencional, Coleta.PontoDeColetaConvencional, Coleta.CodeBar, IdTanque, FreteiroRotaConvencional,BocasColeta, desnate, Latitude, Longitude, IdEquipamento, DataHoraColeta, Observacao, LQL, Guid, DadosRecepcaoColetaGuid, TotalizadorTanque, Coleta.Regua
                FROM Coleta
                WHERE 
                    Coleta.IdTanque = @idTanque",
                r => new ColetaEnvio
                {
                    ProdutoId = r.GetString(0),
                    Quantidade = r.GetDecimal(1),
                    Temperatura = r.GetDecimal(2),
                    DataHora = r.GetDateTime(3),
                    CodigoRotaConvencional = r.IsDBNull(4) ? null : r.GetString(4),
                    PontoDeColetaCovencional = r.IsDBNull(5) ? 0 : r.GetInt32(5),
                    CodeBar = r.IsDBNull(6) ? null : r.GetString(6),
                    IdTanque = r.GetInt32(7),
                    FreteiroRotaConvencional = r.IsDBNull(8) ? null : r.GetString(8),
                    BocasColeta = r.IsDBNull(9) ? null : r.GetString(9),
                    Desnate = r.IsDBNull(10) ? 0 : r.GetInt32(10),
                    Latitude = r.IsDBNull(11) ? default(double) : r.GetDouble(11),
                    Longitude = r.IsDBNull(12) ? default(double) : r.GetDouble(12),
                    IdEquipamento = r.IsDBNull(13) ? null : r.GetString(13),
                    DataHoraColeta = r.IsDBNull(14) ? DateTime.Now : r.GetDateTime(14),
                    Observacao = r.IsDBNull(15) ? null : r.GetString(15),
                    LQL = !r.IsDBNull(16) && r.GetBoolean(16),
                    Guid = r.IsDBNull(17) ? null : r.GetString(17),
                    DadosRecepcaoColetaGuid = r.IsDBNull(18) ? null : r.GetString(18),
                    TotalizadoTanque = !r.IsDBNull(19) && r.GetBoolean(19),
                    Regua = r.IsDBNull(20) ? decimal.Zero : r.GetDecimal(20)
                },
                new SqliteParameter("@idTanque", idTanque));
        }

        /// <summary>
        /// Sums the collected quantity of the associated tanks in the group of the given tank.
        /// Example: if the group holds a responsible tank plus two associated tanks with rows of
        /// 100 and 250, the result is 350.
        /// </summary>
        public decimal BuscarQuantidadeTotalColetas(int idTanqueResponsavel)
        {
            // The innermost subquery finds the group through the given tank, and the filter
            // idassociado is not null leaves the responsible tank's own rows out of the sum. SUM
            // yields NULL when nothing matches, which the projection turns into zero.
            var total = CrudGeneric.Instance.ExecutarConsultaLinhaUnica(@"select SUM(quantidade) from coleta where idtanque in
				(select idtanque from tanque where idassociado is not null and idrotaitens =
				(select idrotaitens from tanque where tanque.IdTanque = @IdTanqueResponsavel limit 1))", 
                r => new
                {
                    Quantidade = r.IsDBNull(0) ? decimal.Zero : r.GetDecimal(0)
                },
                new SqliteParameter("IdTanqueResponsavel", idTanqueResponsavel));

            // The helper's result is checked for null here; zero is returned in that case as well.
            if (total == null)
                return decimal.Zero;

            return total.Quantidade;
        }

        /// <summary>
        /// Looks up the temperature stored on the responsible tank's collection in the same group
        /// as idTanque, so associated tanks can reuse it.
        /// </summary>
        public decimal? BuscarTemperaturaResponsavel(int idTanque)
        {
            // The join goes through the group's IdRotaItens and keeps only the tank with
            // IdAssociado NULL. Temperatura is read without a null check, so a NULL in that column
            // would fail in GetDecimal.
            var coletaResponsavel = CrudGeneric.Instance.ExecutarConsultaLinhaUnica(@"SELECT Coleta.Temperatura
                FROM Tanque
                INNER JOIN Coleta ON Coleta.IdTanque = Tanque.IdTanque
                WHERE
                    Tanque.IdAssociado IS NULL
                    AND Tanque.IdRotaItens = 
                    (
                        SELECT IdRotaItens FROM Tanque WHERE IdTanque=@idTanque
                    )",
                r => new
                {
                    Temperatura = r.GetDecimal(0)
                },
                new SqliteParameter("@idTanque", idTanque));

            // No row and a stored value of 999 both give null. Any other value, including 0, is
            // returned as is.
            if (coletaResponsavel != null && coletaResponsavel.Temperatura != 999)
                return coletaResponsavel.Temperatura;

            return null;
        }

        /// <summary>
        /// Deletes every collection row. Tanque.EfetuouColeta flags set by the save methods are
        /// left as they are.
        /// </summary>
        public void Limpar()
        {
            CrudGeneric.Instance.ExecutarNonQuery(@"DELETE FROM Coleta");
        }

		/// <summary>
		/// Removes one collection by its Guid. If a reception record is given, that record's volume
		/// is first reduced by the collection's quantity.
		/// </summary>
		public void ExcluirColeta(ColetaEnvio coleta, DadosRecepcaoColeta dadosRecepcaoColeta)
		{
            // Without a reception record, only the row is deleted and no volume is adjusted.
            if (dadosRecepcaoColeta != null)
            {
                var crudDadosRecepcao = new CrudDadosRecepcaoColeta();
                // The quantity is negated so the shared update method subtracts it. Example: a
                // collection of 120 passes -120.
                crudDadosRecepcao.AtualizarVolumeRecepcao(dadosRecepcaoColeta, coleta.Quantidade * -1);
            }

			// The delete runs after the volume update and is not in the same transaction, so a
			// failure here leaves the volume already reduced. In SQL, guid = NULL matches no row,
			// so a coleta with a null Guid deletes nothing.
			CrudGeneric.Instance.ExecutarNonQuery("Delete from coleta where guid=@guid",
				new SqliteParameter("guid", coleta.Guid));
		}

        /// <summary>
        /// Lists all collections with producer, property, product and route details for sending.
        /// Inner joins drop any collection whose tank, product, route item, responsible property or
        /// producer row is missing.
        /// </summary>
        public List<ColetaEnvio> ListarColetas()
        {
            // The COALESCE pairs prefer the associated tank's property and producer over the
            // responsible one's, and they prefer the conventional route code and collection point
            // stored on the row over the values from Rota and Tanque.
            return CrudGeneric.Instance.ExecutarConsulta(
                @"SELECT
                    COALESCE(AssProdutor.IdNumero, Produtor.IdNumero) AS IdNumero,
                    COALESCE(AssPropriedade.Sequencial, Propriedade.Sequencial) AS Sequencial,
                    COALESCE(Coleta.PontoDeColetaConvencional, Tanque.PontoDeColeta) AS PontoDeColeta,
                    Produto.ProdutoId,
                    Coleta.DataHora,
                    Coleta.TanqueComunitario,
                    Coleta.Quantidade,
                    Coleta.Temperatura,
                    COALESCE(AssProdutor.RazaoSocial, Produtor.RazaoSocial) AS RazaoSocial,
                    COALESCE(AssProdutor.Matricula, Produtor.Matricula) AS Matricula,
                    Produto.Descricao,
                    COALESCE(Coleta.CodigoRotaConvencional, Rota.Codigo) AS Codigo,
                    Rota.Tipo, 
                    RotaItens.PagtoIndividual, 
                    Coleta.CodeBar, 
                    Coleta.FreteiroRotaConvencional,
					Coleta.Guid,
					BocasColeta,
					Desnate,
					Latitude ,
					Longitude,
					IdEquipamento, 
					DataHoraColeta,
				Coleta.Observacao,
				LQL,
				Coleta.IdTanque,
                Coleta.DadosRecepcaoColetaGuid,
                Coleta.TotalizadorTanque,
                Coleta.Regua
                FROM Coleta
                    INNER JOIN Tanque ON Tanque.IdTanque = Coleta.IdTanque
                    INNER JOIN Produto ON Produto.ProdutoId = Coleta.ProdutoId
                    INNER JOIN RotaItens ON RotaItens.IdRotaItens = Tanque.IdRotaItens
                    LEFT OUTER JOIN Rota ON Rota.IdRota = RotaItens.IdRota
                    INNER JOIN Propriedade ON Propriedade.IdPropriedade = RotaItens.IdResponsavelTanque
                    INNER JOIN Produtor ON Produtor.IdNumero = Propriedade.IdNumero
                    LEFT OUTER JOIN Propriedade AS AssPropriedade ON AssPropriedade.IdPropriedade = Tanque.IdAssociado
                    LEFT OUTER JOIN Produtor AS AssProdutor ON AssProdutor.IdNumero = AssPropriedade.IdNumero",
                r => new ColetaEnvio
                {
                    IdNumero = r.GetString(0),
                    PropriedadeSequencial = r.GetInt32(1),
                    PontoDeColeta = r.GetInt32(2),
                    ProdutoId = r.GetString(3),
                    DataHora = r.GetDateTime(4),
                    TanqueComunitario = r.GetBoolean(5),
                    Quantidade = r.GetDecimal(6),
                    Temperatura = r.GetDecimal(7),
                    NomeProdutor = r.GetString(8),
                    Matricula = r.GetString(9),
                    ProdutoDescricao = r.GetString(10),
                    CodigoRota = r.GetString(11),
                    Rota = System.Enum.TryParse<ERota>(r.GetString(12), out var rota) ? rota : 0,
                    PagtoIndividual = r.IsDBNull(13) ? "0" : r.GetInt32(13).ToString(),
                    CodeBar = r.IsDBNull(14) ? null : r.GetString(14),
                    FreteiroRotaConvencional = r.IsDBNull(15) ? null : r.GetString(15),
					Guid = r.IsDBNull(16) ? null : r.GetValue(16).ToString(),
					BocasColeta = r.IsDBNull(17) ? null : r.GetString(17),
					Desnate = r.IsDBNull(18) ? 0 : r.GetInt32(18),
					Latitude = r.IsDBNull(19) ? default : r.GetDouble(19),
					Longitude = r.IsDBNull(20) ? default : r.GetDouble(20),
					IdEquipamento = r.IsDBNull(21) ? null : r.GetString(21),
					DataHoraColeta = r.IsDBNull(22) ? DateTime.Now : r.GetDateTime(22),
					Observacao = r.IsDBNull(23) ? null : r.GetString(23),
					LQL = !r.IsDBNull(24) && r.GetBoolean(24),
					IdTanque = r.IsDBNull(25) ? 0 : r.GetInt32(25),
                    DadosRecepcaoColetaGuid = r.IsDBNull(26) ? null : r.GetString(26),
                    TotalizadoTanque = !r.IsDBNull(27) && r.GetBoolean(27),
                    Regua = r.IsDBNull(28) ? decimal.Zero : r.GetDecimal(28)
                });
        }

        /// <summary>
        /// A report variant of ListarColetas. It leaves out community-tank rows (0 or NULL), orders
        /// by DataHora, and selects fewer columns, so BocasColeta, Desnate, coordinates,
        /// IdEquipamento, DataHoraColeta, Observacao and LQL keep their ColetaEnvio defaults.
        /// </summary>
        public List<ColetaEnvio> ListarColetasDetalhesRelatorio()
        {
            // Its column order differs from ListarColetas, with IdTanque at 16 and Guid at 19, so
            // the reader indexes below must change together with this SELECT.
            return CrudGeneric.Instance.ExecutarConsulta(
                @"SELECT
                    COALESCE(AssProdutor.IdNumero, Produtor.IdNumero) AS IdNumero,
                    COALESCE(AssPropriedade.Sequencial, Propriedade.Sequencial) AS Sequencial,
                    COALESCE(Coleta.PontoDeColetaConvencional, Tanque.PontoDeColeta) AS PontoDeColeta,
                    Produto.ProdutoId,
                    Coleta.DataHora,
                    Coleta.TanqueComunitario,
                    Coleta.Quantidade,
                    Coleta.Temperatura,
                    COALESCE(AssProdutor.RazaoSocial, Produtor.RazaoSocial) AS RazaoSocial,
                    COALESCE(AssProdutor.Matricula, Produtor.Matricula) AS Matricula,
                    Produto.Descricao,
                    COALESCE(Coleta.CodigoRotaConvencional, Rota.Codigo) AS Codigo,
                    Rota.Tipo, 
                    RotaItens.PagtoIndividual, 
                    Coleta.CodeBar, 
                    Coleta.FreteiroRotaConvencional,
					Coleta.IdTanque,
                    Coleta.DadosRecepcaoColetaGuid,
                    Coleta.TotalizadorTanque,
                    Coleta.Guid,
                    Coleta.Regua
                FROM Coleta
                    INNER JOIN Tanque ON Tanque.IdTanque = Coleta.IdTanque
                    INNER JOIN Produto ON Produto.ProdutoId = Coleta.ProdutoId
                    INNER JOIN RotaItens ON RotaItens.IdRotaItens = Tanque.IdRotaItens
                    LEFT OUTER JOIN Rota ON Rota.IdRota = RotaItens.IdRota
                    INNER JOIN Propriedade ON Propriedade.IdPropriedade = RotaItens.IdResponsavelTanque
                    INNER JOIN Produtor ON Produtor.IdNumero = Propriedade.IdNumero
                    LEFT OUTER JOIN Propriedade AS AssPropriedade ON AssPropriedade.IdPropriedade = Tanque.IdAssociado
                    LEFT OUTER JOIN Produtor AS AssProdutor ON AssProdutor.IdNumero = AssPropriedade.IdNumero
					WHERE (Coleta.Tanquecomunitario = 0 OR Coleta.Tanquecomunitario IS NULL)
                    order by Coleta.DataHora",
                r => new ColetaEnvio
                {
                    IdNumero = r.GetString(0),
                    PropriedadeSequencial = r.GetInt32(1),
                    PontoDeColeta = r.GetInt32(2),
                    ProdutoId = r.GetString(3),
                    DataHora = r.GetDateTime(4),
                    TanqueComunitario = r.GetBoolean(5),
                    Quantidade = r.GetDecimal(6),
                    Temperatura = r.GetDecimal(7),
                    NomeProdutor = r.GetString(8),
                    Matricula = r.GetString(9),
                    ProdutoDescricao = r.GetString(10),
                    CodigoRota = r.GetString(11),
                    Rota = System.Enum.TryParse<ERota>(r.GetString(12), out var rota) ? rota : 0,
                    PagtoIndividual = r.IsDBNull(13) ? "0" : r.GetInt32(13).ToString(),
                    CodeBar = r.IsDBNull(14) ? null : r.GetString(14),
                    FreteiroRotaConvencional = r.IsDBNull(15) ? null : r.GetString(15),
                    IdTanque = r.IsDBNull(16) ? 0 : r.GetInt32(16),
                    DadosRecepcaoColetaGuid = r.IsDBNull(17) ? null : r.GetString(17),
                    TotalizadoTanque = !r.IsDBNull(18) && r.GetBoolean(18),
                    Guid = r.IsDBNull(19) ? null : r.GetString(19),
                    Regua = r.IsDBNull(20) ? decimal.Zero : r.GetDecimal(20)
                });
        }


        /// <summary>
        /// Totals the collected quantity per product and per route, for rows where
        /// tanquecomunitario equals 0. Rows with a NULL flag fail that comparison and are not
        /// counted, unlike in the report list.
        /// </summary>
        public IEnumerable<EntityTotalizacaoRota> ListarTotalizacaoPorRota()
        {
            // Every join is LEFT OUTER, so collections with missing tank, product or route rows
            // still count, under NULL group keys. The reader maps those keys to null strings.
            return CrudGeneric.Instance.ExecutarConsulta(@"SELECT
                                    Produto.ProdutoId,
                                    Produto.Descricao,
                                    SUM(Coleta.Quantidade) AS QUANTIDADE,
                                    Rota.Nome,
                                    Rota.Codigo,
                                    Rota.Tipo
                                    FROM Coleta
                                    LEFT OUTER JOIN Tanque ON Tanque.IdTanque = Coleta.IdTanque
                                    LEFT OUTER JOIN Produto ON Produto.ProdutoId = Coleta.ProdutoId
                                    LEFT OUTER JOIN RotaItens ON RotaItens.IdRotaItens = Tanque.IdRotaItens
                                    LEFT OUTER JOIN Rota ON Rota.IdRota = RotaItens.IdRota
                                    LEFT OUTER JOIN Propriedade ON Propriedade.IdPropriedade = RotaItens.IdResponsavelTanque
                                    LEFT OUTER JOIN Produtor ON Produtor.IdNumero = Propriedade.IdNumero
                                    LEFT OUTER JOIN Propriedade AS AssPropriedade ON AssPropriedade.IdPropriedade = Tanque.IdAssociado
                                    LEFT OUTER JOIN Produtor AS AssProdutor ON AssProdutor.IdNumero = AssPropriedade.IdNumero
                                    WHERE (Coleta.tanquecomunitario = 0)
                                    GROUP BY
                                    Produto.ProdutoId,
                                    Produto.Descricao,
                                    Rota.Nome,
                                    Rota.Codigo,
                                    Rota.Tipo ",
                r => new EntityTotalizacaoRota
                {
                    ProdutoId = r.IsDBNull(0) ? null : r.GetString(0),
                    DescricaoProduto = r.IsDBNull(1) ? null : r.GetString(1),
                    Quantidade = r.GetDecimal(2),
                    RotaNome = r.IsDBNull(3) ? null : r.GetString(3),
                    CodigoRota = r.IsDBNull(4) ? null : r.GetString(4),
                    TipoRota = r.IsDBNull(5) ? null : r.GetString(5)
                });
        }

        /// <summary>
        /// Returns the total quantity of non-community collections whose route, through Tanque and
        /// RotaItens, has the given Rota.Codigo. The conventional route code stored on the row is
        /// ignored here.
        /// </summary>
        public decimal QuantidadeColetadaPorRota(string codigoRota)
        {
            // An aggregate without GROUP BY always yields one row, and COALESCE turns an empty sum
            // into 0. That lets .Qtd be read directly. Example: no matching collections gives 0.
            return CrudGeneric.Instance.ExecutarConsultaLinhaUnica(
                @"
                                    SELECT
                                    COALESCE(sum(Coleta.Quantidade), 0) as quantidade,
                                    Rota.Codigo AS Codigo
                                    FROM Coleta
                                    INNER JOIN Tanque ON Tanque.IdTanque = Coleta.IdTanque
                                    INNER JOIN Produto ON Produto.ProdutoId = Coleta.ProdutoId
                                    INNER JOIN RotaItens ON RotaItens.IdRotaItens = Tanque.IdRotaItens
                                    LEFT OUTER JOIN Rota ON Rota.IdRota = RotaItens.IdRota
                                    INNER JOIN Propriedade ON Propriedade.IdPropriedade = RotaItens.IdResponsavelTanque
                                    INNER JOIN Produtor ON Produtor.IdNumero = Propriedade.IdNumero
                                    LEFT OUTER JOIN Propriedade AS AssPropriedade ON AssPropriedade.IdPropriedade = Tanque.IdAssociado
                                    LEFT OUTER JOIN Produtor AS AssProdutor ON AssProdutor.IdNumero = AssPropriedade.IdNumero
                                    where
                                      coleta.tanquecomunitario = 0
                                      and rota.Codigo = @Codigo",
                r => new
                {
                    Qtd = r.GetDecimal(0),
                },
                new SqliteParameter("Codigo", codigoRota)).Qtd;
        }

        /// <summary>
        /// Stores the selected tank outlets as one text value on every collection row of the tank.
        /// </summary>
        public void SalvarBocasColeta(int idTanque, List<BocaTanque> bocas)
        {
            // Joins the sequences with ';'. Example: sequences 1, 3 and 4 build "1;3;4;", and
            // TrimEnd leaves "1;3;4". A null or empty list gives null.
            var bocasColeta = bocas != null && bocas.Any() ? bocas.Aggregate(string.Empty, (current, bocaTanque) => current + bocaTanque.Sequencia + ";").TrimEnd(';') : null;
            CrudGeneric.Instance.ExecutarNonQuery("update coleta set BocasColeta = @BocasColeta where idtanque=@idtanque",
                new SqliteParameter("BocasColeta", bocasColeta),
                new SqliteParameter("idtanque", idTanque));
        }
        /// <summary>
        /// Reads the stored ticket text and barcode of one collection by its Guid text, in the same
        /// format that SalvarColeta writes.
        /// </summary>
        public (string DadosTicket, string CodeBar) BuscarTextoTicket(Guid guid)
        {
            var result = CrudGeneric.Instance.ExecutarConsultaLinhaUnica("select DadosTicket, CodeBar from coleta where Guid=@Guid",
                r => new
                {
                    Ticket = r.IsDBNull(0) ? null : r.GetString(0),
                    Barcode = r.IsDBNull(1) ? null : r.GetString(1)
                },
                new SqliteParameter("Guid", guid.ToString()));
            // When no row matches, the null-conditional reads yield (null, null) instead of
            // throwing.
            return (result?.Ticket, result?.Barcode);
        }

        /// <summary>
        /// Returns ticket text and barcode for every collection that has a ticket, in DataHora
        /// order, so the tickets can be reprinted in sequence.
        /// </summary>
        public List<(string Ticket, string Barcode)> BuscarTodosTextoTicket()
        {
            return CrudGeneric.Instance.ExecutarConsulta("select DadosTicket, CodeBar from coleta where DadosTicket is not null order by coleta.DataHora",
                r => new
                {
                    Ticket = r.IsDBNull(0) ? null : r.GetString(0),
                    Barcode = r.IsDBNull(1) ? null : r.GetString(1)
                }).Select(t => (t?.Ticket, t?.Barcode)).ToList();
        }

        /// <summary>
        /// Attaches ticket text to the collection created by SalvarColeta. guid.ToString() uses the
        /// same format as the stored Guid, so the WHERE clause matches it.
        /// </summary>
        public void SalvarTicket(Guid guid, string texto)
        {
            CrudGeneric.Instance.ExecutarNonQuery("update coleta set DadosTicket = @DadosTicket where Guid=@Guid",
                new SqliteParameter("DadosTicket", texto),
                new SqliteParameter("Guid", guid.ToString()));
        }

        /// <summary>
        /// Inserts one collection and returns its new Guid. quantidadeColetaTc is used only when
        /// tanqueComunitario is true, and then it becomes the quantity on the responsible tank's
        /// totalizer row.
        /// </summary>
        public Guid SalvarColeta(int idTanque, string produtoId, DateTime dataHora, bool tanqueComunitario, decimal quantidade, decimal temperatura,
            string codigoRotaConvencional, int? pontoColetaConvencional, string codeBar, string freteiroRotaConvencional, decimal? quantidadeColetaTc, bool desnate,
            double latitude, double longitude, string observacao, bool lql, bool alizarol, string dadosRecepcaoColetaGuid, decimal regua)
        {
            // The Guid is made here, stored as text, and returned, since callers need it for
            // tickets and deletion.
            var guid = System.Guid.NewGuid();

            // The INSERT and the UPDATE of Tanque.EfetuouColeta go in one command string, so
            // marking the tank as collected follows every save. DataHora comes from the caller,
            // while DataHoraColeta is the time of this call.
            CrudGeneric.Instance.ExecutarNonQuery(
                @"INSERT INTO Coleta
                    (IdTanque, ProdutoId, DataHora, TanqueComunitario, Quantidade, Temperatura, CodigoRotaConvencional, PontoDeColetaConvencional, CodeBar, FreteiroRotaConvencional, Guid, Desnate, Latitude, Longitude, IdEquipamento, DataHoraColeta, observacao, lql, alizarol, DadosRecepcaoColetaGuid,Regua)
                VALUES
                    (@IdTanque, @ProdutoId, @DataHora, @TanqueComunitario, @Quantidade, @Temperatura, @CodigoRotaConvencional, @PontoDeColetaConvencional, @CodeBar, @FreteiroRotaConvencional, @Guid, @Desnate, @Latitude, @Longitude, @IdEquipamento, @DataHoraColeta, @observacao, @lql, @alizarol, @DadosRecepcaoColetaGuid,@Regua);

                UPDATE Tanque SET EfetuouColeta=1 WHERE IdTanque = @IdTanque",
                new SqliteParameter("@IdTanque", idTanque),
                new SqliteParameter("@ProdutoId", produtoId),
                new SqliteParameter("@DataHora", dataHora),
                new SqliteParameter("@TanqueComunitario", tanqueComunitario),
                new SqliteParameter("@Quantidade", quantidade),
                new SqliteParameter("@Temperatura", temperatura),
                new SqliteParameter("@CodigoRotaConvencional", string.IsNullOrEmpty(codigoRotaConvencional) ? DBNull.Value : (object)codigoRotaConvencional),
                new SqliteParameter("@PontoDeColetaConvencional", pontoColetaConvencional.HasValue ? pontoColetaConvencional : (object)DBNull.Value),
                new SqliteParameter("CodeBar", codeBar),
                new SqliteParameter("FreteiroRotaConvencional", string.IsNullOrEmpty(freteiroRotaConvencional) ? DBNull.Value : (object)freteiroRotaConvencional),
                new SqliteParameter("Guid", guid.ToString()),
                new SqliteParameter("Desnate", desnate ? -1 : 0),
                new SqliteParameter("Latitude", latitude),
                new SqliteParameter("Longitude", longitude),
                new SqliteParameter("IdEquipamento", Build.Serial),
                new SqliteParameter("DataHoraColeta", DateTime.Now),
                new SqliteParameter("Observacao", observacao),
                new SqliteParameter("lql", lql),
                new SqliteParameter("alizarol", alizarol),
                new SqliteParameter("DadosRecepcaoColetaGuid", dadosRecepcaoColetaGuid),
                new SqliteParameter("Regua", regua));

            // A community-tank collection also writes a totalizer row on the group's responsible
            // tank, with this collection's temperature and reception Guid.
            if (tanqueComunitario)
            {
                this.SalvarColetaResponsavel(idTanque, produtoId, quantidadeColetaTc, temperatura, dadosRecepcaoColetaGuid);
            }

            return guid;
        }

        /// <summary>
        /// Writes or replaces the totalizer row of the responsible tank that shares an IdRotaItens
        /// with idTanque. It reuses that tank's existing DataHora, Guid and BocasColeta when a
        /// collection row exists for it. It requires the group to have a tank with no IdAssociado,
        /// because the lookup result is used without a check.
        /// </summary>
        public void SalvarColetaResponsavel(int idTanque, string produtoId, decimal? quantidadeColetaTc, decimal temperatura, string dadosRecepcaoColetaGuid)
        {
            // The LEFT OUTER JOIN still returns the responsible tank when it has no collection
            // yet. In that case DataHora becomes now and a new Guid is generated.
            var tanqueResponsavel = CrudGeneric.Instance.ExecutarConsultaLinhaUnica(@"SELECT 
                        Tanque.IdTanque,
                        Coleta.DataHora,
						Coleta.Guid,
						BocasColeta
                    FROM Tanque 
                        LEFT OUTER JOIN Coleta ON Coleta.IdTanque = Tanque.IdTanque
                    WHERE 
                        Tanque.IdAssociado IS NULL 
                        AND Tanque.IdRotaItens = (SELECT IdRotaItens FROM Tanque WHERE IdTanque = @IdTanque)",
                r => new
                {
                    IdTanque = r.GetInt32(0),
                    DataHora = r.IsDBNull(1) ? DateTime.Now : r.GetDateTime(1),
                    Guid = r.IsDBNull(2) ? System.Guid.NewGuid().ToString() : (r.GetValue(2) as Guid?).GetValueOrDefault(System.Guid.NewGuid()).ToString(),
                    BocasColeta = r.IsDBNull(3) ? null : r.GetString(3)
                },
                new SqliteParameter("@IdTanque", idTanque));

            // INSERT OR REPLACE deletes any row that conflicts on a unique constraint before
            // inserting. Columns not listed here, such as CodeBar or coordinates, are not carried
            // over from a replaced row. The row is flagged TanqueComunitario false and
            // TotalizadorTanque true, and the UPDATE marks the responsible tank as collected.
            CrudGeneric.Instance.ExecutarNonQuery(
                @"INSERT OR REPLACE INTO Coleta
                    (IdTanque, ProdutoId, DataHora, TanqueComunitario, Quantidade, Temperatura, TotalizadorTanque, Guid, BocasColeta, dadosRecepcaoColetaGuid)
                VALUES
                    (@IdTanqueResponsavel, 
                    @ProdutoId, 
                    @DataHora, 
                    @TanqueComunitario, 
                    @Quantidade,
                    @Temperatura, 
                    @TotalizadorTanque,
					@Guid,
					@BocasColeta, 
                    @dadosRecepcaoColetaGuid);

                UPDATE Tanque SET EfetuouColeta=1 WHERE IdTanque = @IdTanqueResponsavel",
                new SqliteParameter("@IdTanqueResponsavel", tanqueResponsavel.IdTanque),
                new SqliteParameter("@ProdutoId", produtoId),
                new SqliteParameter("@DataHora", tanqueResponsavel.DataHora),
                new SqliteParameter("@TanqueComunitario", false),
                new SqliteParameter("@Quantidade", quantidadeColetaTc),
                new SqliteParameter("@Temperatura", temperatura),
                new SqliteParameter("@TotalizadorTanque", true),
                new SqliteParameter("@Guid", tanqueResponsavel.Guid),
                new SqliteParameter("BocasColeta", tanqueResponsavel.BocasColeta),
                new SqliteParameter("dadosRecepcaoColetaGuid", dadosRecepcaoColetaGuid));
        }
    }
}
