using System;
using System.Data;

namespace Braneza.RecepcaoLeite.Droid.Erros
{
	/// <summary>
	/// A database failure, with the query and the parameters that caused it.
	/// </summary>
	public class DadosException : Exception
	{
		public DadosException(string message, string query, IDataParameter[] parametros, IDbConnection connection, Exception innerException)
			: base(message + ": " + innerException?.Message, innerException)
		{
			Query = query;
			Parametros = parametros;
		}

		public IDataParameter[] Parametros { get; }
		public string Query { get; }
	}
}
