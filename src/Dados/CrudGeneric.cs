/*
 * Provides one shared SQLite store for the app and runs all SQL through it. The Connection
 * property creates the database file and its schema on first use. The query methods convert each
 * result row with a function the caller supplies. Outside a transaction, every query or command
 * closes the connection when it finishes, and the next access to Connection reopens it. Between
 * BeginTransaction and CommitTransaction or RollbackTransaction, the connection stays open and
 * every command joins the stored transaction. Parameters pass through AddParameters, which maps
 * null to DBNull and expands object-array values into numbered parameters. Failures are printed to
 * the console and rethrown as DadosException.
 */
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.Erros;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Braneza.RecepcaoLeite.Droid.Dados
{
    /// <summary>
    /// Each instance holds one connection and at most one pending transaction. The constructor is
    /// public, so an instance built directly has its own connection and transaction, separate from
    /// the ones behind Instance.
    /// </summary>
    public sealed class CrudGeneric
    {



        private const string BdName = "RecepcaoLeite";

        /// <summary>
        /// The version is part of the file name, so raising it makes the app open a different file:
        /// RecepcaoLeite.v27.bd3 becomes RecepcaoLeite.v28.bd3. That new file starts empty and gets
        /// the schema below; this class neither reads nor removes the older file.
        /// </summary>
        public const int BdVersion = 27;

        private static CrudGeneric _instance;

        /// <summary>
        /// Creates the connection lazily on first access, in the MyDocuments folder. If the file
        /// does not exist yet, it is created and the schema script runs once on the new connection.
        /// Later accesses reopen the same connection after a query method has closed it, so callers
        /// always receive an open connection.
        /// </summary>
        public SqliteConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    string filename = $"{BdName}.v{BdVersion}.bd3";

                    string pathToDatabase =
                        System.IO.Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), filename);

                    // The existence check must come before CreateFile. Afterwards the file would
                    // always exist and the schema step would be skipped.
                    bool createBd = !System.IO.File.Exists(pathToDatabase);

                    if (createBd)
                    {
                        SqliteConnection.CreateFile(pathToDatabase);
                    }

                    string connString = $"Data Source={pathToDatabase}";

                    _connection = new SqliteConnection(connString);
                    _connection.Open();

                    // Schema creation runs on the connection opened just above, so it has to
                    // follow Open.
                    if (createBd)
                    {
                        CreateDataBase(_connection);
                    }
                }

                if (_connection.State != ConnectionState.Open)
                {
                    _connection.Open();
                }

                return _connection;
            }
        }

        private SqliteConnection _connection;

        /// <summary>
        /// A lock guards creation so that concurrent first callers share a single instance. Later
        /// calls take the same lock before returning it.
        /// </summary>
        public static CrudGeneric Instance
        {
            get
            {
                lock (typeof(CrudGeneric))
                {
                    if (_instance == null)
                    {
                        _instance = new CrudGeneric();
                    }

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Set by BeginTransaction and cleared by CommitTransaction and RollbackTransaction. While
        /// it is set, ExecutarConsulta and ExecutarNonQuery attach it to each command and leave the
        /// connection open.
        /// </summary>
        private SqliteTransaction _transaction;

        public CrudGeneric()
        {
        }

        /// <summary>
        /// Starts a transaction that every later query on this instance joins until
        /// CommitTransaction or RollbackTransaction. The connection stays open for that whole span
        /// because the query methods skip closing while the transaction is set.
        /// </summary>
        public void BeginTransaction()
        {
            if (Connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }

            _transaction = Connection.BeginTransaction();
        }

        /// <summary>
        /// Does nothing when no transaction is pending. After the commit, the field is cleared
        /// before the connection closes, so later queries go back to closing the connection after
        /// each call.
        /// </summary>
        public void CommitTransaction()
        {
            if (_transaction == null)
            {
                return;
            }

            _transaction.Commit();

            _transaction = null;

            if( _connection.State != ConnectionState.Closed )
            {
                _connection.Close();
            }

        }

        /// <summary>
        /// Executa uma query no Banco de Dados
        /// </summary>
        /// <typeparam name="T">Define o tipo de retorno da query</typeparam>
        /// <param name="query">Query que será executada</param>
        /// <param name="create">Função para converter os dados no tipo que será retornado</param>
        /// <param name="parametros">Parâmetros que serão passados para o comando SQL</param>
        public List<T> ExecutarConsulta<T>(string query, Func<IDataReader, T> create, params IDataParameter[] parametros)
        {
            List<T> retorno = new List<T>();

            try
            {
                using (SqliteCommand command = this.Connection.CreateCommand())
                {
                    command.CommandText = query;

                    // A null _transaction leaves the command outside any transaction.
                    command.Transaction = this._transaction;

                    // CommandText is already set at this point, which matters because
                    // AddParameters may rewrite it for array values.
                    AddParameters(command, parametros);

                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        // Zero-based count of rows already converted. If create throws on the
                        // third row, the message reports row 2 and keeps the original exception as
                        // its inner exception.
                        int indice = 0;

                        while (reader.Read())
                        {
                            try
                            {
                                retorno.Add(create(reader));
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Ocorreu um problema ao carregar a linha: " + indice.ToString(), ex);
                            }

                            indice++;
                        }
                    }
                }

                // The connection closes here only outside a transaction; the next use of
                // Connection reopens it.
                if (_transaction == null)
                {
                    this.Connection.Close();
                }

                return retorno;
            }
            catch (Exception ex)
            {
                // Any failure, including the row error wrapped above, is logged with the query
                // text and its whole inner-exception chain. It is then wrapped again in
                // DadosException together with the query, parameters and connection.
                Console.WriteLine("Erro na query: ");
                Console.WriteLine(query);
                ConsoleErro(ex);

                throw new Braneza.RecepcaoLeite.Droid.Erros.DadosException("Erro ao executar a query", query, parametros, this.Connection, ex);
            }
        }

        /// <summary>
        /// Executa uma query no Banco de Dados e retorna apenas a primeira linha do resultado
        /// </summary>
        /// <typeparam name="T">Define o tipo de retorno da query</typeparam>
        /// <param name="query">Query que será executada</param>
        /// <param name="create">Função para converter os dados no tipo que será retornado</param>
        /// <param name="parametros">Parâmetros que serão passados para o comando SQL</param>
        public T ExecutarConsultaLinhaUnica<T>(string query, Func<IDataReader, T> create, params IDataParameter[] parametros) where T : class
        {
            // The whole result is read and converted before the first row is taken. An empty
            // result gives null, which is why T must be a reference type.
            List<T> consulta = this.ExecutarConsulta(query, create, parametros);

            if (consulta.Count > 0)
            {
                return consulta[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds SELECT MAX(coluna) FROM tabela by string formatting, so both names go into the
        /// SQL text as given rather than as parameters. MAX over an empty table yields one NULL
        /// row, which is read as 0; if the largest value is 41, the result is 41. The lambda's int
        /// is boxed as object and unboxed again by the cast.
        /// </summary>
        public int ExecutarConsultaMax(string tabela, string coluna)
        {
            return (int)this.ExecutarConsultaLinhaUnica<object>(string.Format("SELECT MAX({0}) FROM {1}", coluna, tabela),
                (r) => r.IsDBNull(0) ? 0 : r.GetInt32(0));
        }


        /// <summary>
        /// Executa uma query no Banco de Dados
        /// </summary>
        /// <param name="query">Query que será executada</param>
        /// <param name="parametros">Parâmetros que serão passados para o comando SQL</param>
        public int ExecutarNonQuery(string query, params IDataParameter[] parametros)
        {
            // Returns the row count reported by ExecuteNonQuery; for example, a DELETE that
            // removes three rows gives 3. As in ExecutarConsulta, the connection is closed
            // afterwards only outside a transaction, and failures are logged and wrapped in
            // DadosException.
            try
            {
                int retorno = 0;

                using (SqliteCommand command = this.Connection.CreateCommand())
                {
                    // CommandText is set before the parameters are added, because AddParameters
                    // rewrites CommandText for array values.
                    command.CommandText = query;

                    AddParameters(command, parametros);

                    command.Transaction = this._transaction;

                    retorno = command.ExecuteNonQuery();
                }

                if (_transaction == null)
                {
                    this.Connection.Close();
                }

                return retorno;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro na query: ");
                Console.WriteLine(query);
                ConsoleErro(ex);

                throw new Braneza.RecepcaoLeite.Droid.Erros.DadosException("Erro no ExecutarNonQuery", query, parametros, this.Connection, ex);
            }
        }

        /// <summary>
        /// Mirrors CommitTransaction. It returns at once when nothing is pending; otherwise it
        /// undoes every command run since BeginTransaction, clears the field and closes the
        /// connection.
        /// </summary>
        public void RollbackTransaction()
        {
            if (_transaction == null)
            {
                return;
            }

            _transaction.Rollback();

            _transaction = null;

            if (_connection.State != ConnectionState.Closed)
            {
                _connection.Close();
            }
        }

        /// <summary>
        /// Adds each caller parameter to the command as it is. A null parameter array adds nothing.
        /// </summary>
        private static void AddParameters(IDbCommand command, params IDataParameter[] parametros)
        {
            if (parametros == null)
            {
                return;
            }

            foreach (var item in parametros)
            {
                // A null Value is replaced by DBNull.Value on the caller's own parameter object,
                // since ADO.NET uses DBNull for SQL NULL. Values typed object[] are expanded
                // below. Through array covariance this also matches string[] and other arrays of
                // reference types, but not an int[], which is added as a single parameter.
                if (item.Value == null)
                {
                    item.Value = DBNull.Value;
                }
                else if (item.Value is object[])
                {
                    // An array value is expanded into one parameter per element. For @ids =
                    // {1,2,3} this adds @ids0, @ids1, @ids2 and turns "IN (@ids)" into "IN
                    // (@ids0,@ids1,@ids2)". Only the whole name is replaced, so a parameter name
                    // that is a prefix of another leaves the longer one alone; an empty array
                    // leaves nothing between the parentheses.
                    string[] itens = new string[((object[])item.Value).Length];

                    for (int i = 0, max = itens.Length; i < max; i++)
                    {
                        itens[i] = item.ParameterName + i.ToString();
                        // Each element goes through AddParameters again, so a null element becomes
                        // DBNull and a nested object[] is expanded in turn.
                        AddParameters(command, new SqliteParameter(itens[i], ((object[])item.Value)[i]));
                    }
                    command.CommandText = Regex.Replace(command.CommandText, Regex.Escape(item.ParameterName) + @"\b", string.Join(",", itens));
                    // The array parameter itself is never added to the command; only its numbered
                    // elements are.
                    continue;
                }
                command.Parameters.Add(item);
            }
        }

        /// <summary>
        /// Prints the exception and then each InnerException in turn, outermost first. Each level
        /// shows the type's full name, its message and a blank line, until the chain ends.
        /// </summary>
        private static void ConsoleErro(Exception ex)
        {
            Exception current = ex;
            while (current != null)
            {
                Console.WriteLine(current.GetType().FullName + ": ");
                Console.WriteLine(current.Message);
                Console.WriteLine(string.Empty);

                current = current.InnerException;
            }
        }

        /// <summary>
        /// Sends the whole schema script as one command on the freshly opened connection. On
        /// failure, the message is printed and the original exception is rethrown unchanged, so it
        /// reaches the caller of Connection.
        /// </summary>
        private void CreateDataBase(IDbConnection connection)
        {
            try
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = GetStringCreateBd();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Creates twelve tables. Produto is keyed by ProdutoId, Produtor by IdNumero, Propriedade
        /// by IdPropriedade and Tanque by IdTanque. Coleta is keyed by IdTanque plus DataHora, so
        /// one tank can hold several collections; RotasConvencionais has no key. Only a newly
        /// created file, such as one named after a raised BdVersion, receives changes made here.
        /// </summary>
        private string GetStringCreateBd()
        {
            return @"
                                Create table Produto (
	                                ProdutoId Varchar(16) NOT NULL,
	                                Descricao Varchar(255) NOT NULL,
                                 Primary Key (ProdutoId)) ;

                                Create table Produtor (
	                                IdNumero Varchar(16) NOT NULL,
	                                RazaoSocial Varchar(255) NOT NULL,
	                                Matricula Varchar(255) NOT NULL,
                                 Primary Key (IdNumero)) ;

                                Create table Configuracoes (
	                                Codigo Varchar(100) NOT NULL,
	                                Valor Varchar(225) NOT NULL,
                                 Primary Key (Codigo)) ;

                                Create table Coleta (
	                                IdTanque Int NOT NULL,
	                                DataHora Datetime NOT NULL,
	                                ProdutoId Varchar(16) NOT NULL,
	                                TanqueComunitario Bool NOT NULL,
	                                Quantidade Decimal(12,4) NOT NULL,
	                                Temperatura Decimal(10,2) NOT NULL,
	                                [CodigoRotaConvencional] nvarchar(10)  NULL,
                                    PontoDeColetaConvencional Int NULL,
                                    CodeBar varchar(13) NULL,
                                    FreteiroRotaConvencional varchar(50) NULL,
                                    TotalizadorTanque Bool NULL,
                                 Primary Key (IdTanque,DataHora)) ;

                                Create table Rota (
	                                IdRota Varchar(100) NOT NULL,
	                                Codigo Varchar(10) NOT NULL,
	                                Nome Varchar(200) NOT NULL,
	                                Tipo Varchar(20) NOT NULL,
	                                UNIQUE (IdRota),
                                 Primary Key (IdRota)) ;

                                Create table Propriedade (
	                                IdPropriedade Varchar(20) NOT NULL,
	                                IdNumero Varchar(16) NOT NULL,
	                                Sequencial Int NOT NULL,
	                                Descricao Varchar(255) NOT NULL,
	                                UNIQUE (IdPropriedade),
                                 Primary Key (IdPropriedade)) ;

                                Create table RotaItens (
	                                IdRotaItens Int NOT NULL,
	                                IdRota Varchar(100) NOT NULL,
	                                IdResponsavelTanque Varchar(20) NOT NULL,
	                                Sequencia Int NOT NULL,
	                                PagtoIndividual Int NOT NULL,
                                 Primary Key (IdRotaItens)) ;

                                Create table Tanque (
	                                IdTanque Int NOT NULL,
	                                IdRotaItens Int NOT NULL,
	                                IdAssociado Varchar(20),
	                                PontoDeColeta Int NOT NULL,
	                                EfetuouColeta Bool NOT NULL,
                                 Primary Key (IdTanque)) ;
 
 
                                 CREATE TABLE [DadosRecepcaoColeta] (
                                [Rota] nvarCHAR(50)  NOT NULL,
                                [ColetaInicio] datetime  NOT NULL,
                                [ColetaFinal] datetime  NULL,
                                [TipoRota] decimal(18,0)  NOT NULL,
                                [Freteiro] nvarCHAR(50)  NOT NULL,
                                [Veiculo] nvarCHAR(50)  NULL,
                                [VolumeColeta] decimal(18,4)  NULL,
                                [RecepcaoInicio] datetime  NULL,
                                [RecepcaoFinal] datetime  NULL,
                                [Temperatura] decimal(18,2)  NULL,
                                [VolumeRecepcao] decimal(18,4)  NULL,
                                [IdTanque] Int NOT NULL,
                                PRIMARY KEY (IdTanque));

                                CREATE TABLE [Freteiro] (
                                [IdNumero] NVARCHAR(255)  NOT NULL PRIMARY KEY,
                                [NomeRazaoSocial] NVARCHAR(255)  NULL,
                                [Matricula] nvarchar(255)  NULL,
                                [VeiculoPlaca] nvarchar(255)  NULL
                                );


                                CREATE TABLE [Filial] (
								[Codigo] nvarchar(4)  PRIMARY KEY NOT NULL,
								[Nome] nvarchar(255)  NULL
								);


                                CREATE TABLE [RotasConvencionais] (
                                [CodigoRota] nvarchar(10)  NULL,
                                [Produtor] nvarCHAR(255)  NULL,
                                [NomeRota] nvarchar(50)  NULL, 
                                PontoDeColeta Int NULL, 
                                CalculoPagtProdutores Int NULL,  
                                ProprietarioLinha nvarchar(50) NULL)";
        }
    }
}
