using Braneza.RecepcaoLeite.Droid.Dados;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    using System;
    using System.Linq;

    public class BdUpdater
	{
		/// <summary>
		/// Column additions only work on tables that already exist. New steps should go after any
		/// CREATE TABLE they depend on.
		/// </summary>
		public void CompatibilizarBd()
		{
			// SQLite does not enforce declared lengths such as varchar(4). It maps type names like
			// bool, double or UNIQUEIDENTIFIER to a type affinity rather than rejecting them.
			CriarCampo("RotaItens", "Ativo", "int");
			CriarCampo("Tanque", "CodigoRotaConvencional", "varchar(4)");
			CriarCampo("Tanque", "ReguaTanqueId", "int");

            if (!TabelaExiste("tblReguaTanque"))
            {
                CrudGeneric.Instance.ExecutarNonQuery(@"CREATE TABLE tblReguaTanque (
                                    Id int not null, 
                                    Marca varchar(150) not null, 
                                    Modelo varchar(150) not null, 
                                    primary key (Id));");
            }

            // SQLite matches table names without regard to case, so this check also finds the
            // tblReguaTanqueItens table created below.
            if (!TabelaExiste("TblReguaTanqueItens"))
            {
                CrudGeneric.Instance.ExecutarNonQuery(@"CREATE TABLE tblReguaTanqueItens (
                                    TanqueId int not null,
                                    MedicaoMm int not null,
                                    MedicaoLitros int not null)");
            }

            CriarCampo("Coleta", "Guid", "UNIQUEIDENTIFIER");
            CriarCampo("Coleta", "DadosRecepcaoColetaGuid", "UNIQUEIDENTIFIER");

            CriarCampo("DadosRecepcaoColeta", "Guid", "UNIQUEIDENTIFIER");
            CriarCampo("Freteiro", "QuantidadeBocas", "int");
            CriarCampo("Coleta", "BocasColeta", "varchar(150)");

            CriarCampo("DadosRecepcaoColeta", "Regua", "int");
            CriarCampo("Coleta", "Desnate", "int");

			CriarCampo("Coleta", "Latitude", "double");
			CriarCampo("Coleta", "Longitude", "double");
			CriarCampo("Coleta", "IdEquipamento", "varchar(50)");
			CriarCampo("Coleta", "DataHoraColeta", "datetime");

			CriarCampo("Coleta", "MotivoNaoColeta", "int");
			CriarCampo("Coleta", "Observacao", "text");
            CriarCampo("Coleta", "Exportado", "bool");
            
            CriarCampo("Coleta", "LQL", "bool");
            CriarCampo("Coleta", "Alizarol", "bool");

            CriarCampo("Coleta", "DadosTicket", "text");

            // AUTOINCREMENT gives each location row a new ID that is never reused, even after rows
            // are deleted.
            if (!TabelaExiste("tblLocalizacaoDispositivo"))
            {
                CrudGeneric.Instance.ExecutarNonQuery(@"CREATE TABLE tblLocalizacaoDispositivo (
                                    ID INTEGER PRIMARY KEY   AUTOINCREMENT,
                                    Latitude double not null,
                                    Longitude double not null,
									DataHora Datetime not null,
									IdEquipamento varchar(50))");
            }

            if (!TabelaExiste("taColetaLeiteMotivoNaoColeta"))
            {
                CrudGeneric.Instance.ExecutarNonQuery(@"CREATE TABLE taColetaLeiteMotivoNaoColeta (
                                    Codigo int not null, 
                                    Descricao varchar(500) not null, 
                                    primary key (Codigo));");
            }

            if (!TabelaExiste("ttRecepcaoLeiteMotivoNaoColeta"))
            {
                CrudGeneric.Instance.ExecutarNonQuery(@"CREATE TABLE ttRecepcaoLeiteMotivoNaoColeta (
										Codigo INTEGER PRIMARY KEY   AUTOINCREMENT, 
										Filial varchar(4) not null, 
										Data datetime not null, 
										Hora datetime not null, 
										TipoDeRota int not null, 
										codigoRota varchar(8) not null, 
										Produtor varchar(28) not null, 
										NomeProdutor varchar(250) not null, 
										MatriculaProdutor varchar(250) not null, 
										Propriedade int not null, 
										Freteiro varchar(32) not null, 
										PontoDeColeta int not null, 
										VeiculoPlaca varchar(50) not null, 
										CodigoMotivoNaoColeta int not null,
										Exportado bool not null,
										IdTanque int not null);");
            }

            // The composite primary key allows only one quality record per Produtor, Propriedade,
            // PontoColeta and Data combination. A second insert with the same four values fails.
            if (!TabelaExiste("ControleDeQualidadeLeiteRecepcao"))
            {
                CrudGeneric.Instance.ExecutarNonQuery(@"CREATE TABLE ControleDeQualidadeLeiteRecepcao (TeorDeGordura DECIMAL(18,2), ExtratoSecoTotal  
				DECIMAL(18,2),ExtratoSecoSemGordura  
				DECIMAL(18,2), ContagemCelulasSomaticas  DECIMAL(18,2), ContagemGlobal  DECIMAL(18,2), Proteina  DECIMAL(18,2), 
				Antibiotico DECIMAL(18,2), ExisteAntibiotico BIT, Produtor NVARCHAR(50), Propriedade INT, PontoColeta int, Data datetime, TicketImpresso bool,
				primary key (Produtor,Propriedade,PontoColeta,Data))");
            }
            

            // This is a separate column from the int Regua added to DadosRecepcaoColeta. Both
            // checks are per table, so each column is added independently.
            CriarCampo("Coleta", "Regua", "decimal(18,2)");
        }

        /// <summary>
        /// Reads the column list of the table and compares each name with an ordinal,
        /// case-sensitive ==. For example, an existing column "guid" does not match "Guid". A table
        /// that does not exist returns no rows, so the result is false.
        /// </summary>
        private bool CampoExiste(string table, string column)
        {
            return
                CrudGeneric.Instance.ExecutarConsulta(string.Format("PRAGMA TABLE_INFO({0})", table),
                                                      r => new {Name = r.GetString(r.GetOrdinal("name"))})
                            .Any(t => t.Name == column);
        }

        /// <summary>
        /// The table, column and type are placed straight into the SQL text. Callers must pass
        /// plain identifiers and a type name.
        /// </summary>
        private void CriarCampo(string table, string column, string type)
        {
            if (CampoExiste(table, column)) return;
            string sql = string.Format(@"ALTER TABLE {0} ADD COLUMN {1} {2};", table, column, type);
            CrudGeneric.Instance.ExecutarNonQuery(sql);
        }

        private bool TabelaExiste(string table)
        {
            return
                CrudGeneric.Instance.ExecutarConsulta(string.Format("PRAGMA TABLE_INFO({0})", table),
                                                      r => new { Name = r.GetString(r.GetOrdinal("name")) })
                            .Any();
        }
    }
}
