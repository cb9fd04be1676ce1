/*
 * Stores the app's settings as Codigo/Valor rows in the Configuracoes table, one row per setting
 * name. Each typed property maps to one setting name: it reads the single Valor for that name
 * through GetValor and writes it through SetValor, converting between the stored value and int,
 * string, bool or enum. Nothing is cached, so every property get or set is its own database call,
 * and reading a property twice may see a newer value. Several getters substitute a default when
 * the stored value is blank.
 */
using Mono.Data.Sqlite;
using Braneza.RecepcaoLeite.Droid.Printer;
using System;
using System.Data;
using System.Globalization;
using Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService;


namespace Braneza.RecepcaoLeite.Droid.Dados
{
	public class CrudConfiguracoes
	{
		public int ContadorCodigoBarras
		{
			// A stored DBNull reads as 0; otherwise the setting is queried a second time and that
			// value is converted.
			get => Convert.ToInt32(GetValor("ContadorCodigoBarras") == DBNull.Value ? 0 : GetValor("ContadorCodigoBarras"));
			set => SetValor("ContadorCodigoBarras", value);
		}

		public int DiasLimiteColetaLeiteMaximo
		{
			get => Convert.ToInt32(GetValor("DiasLimiteColetaLeiteMaximo"));
			// Saved as an invariant-culture string so the digits read back the same under any
			// device culture.
			set => SetValor("DiasLimiteColetaLeiteMaximo", value.ToString(CultureInfo.InvariantCulture));
		}

		public int DiasLimiteColetaLeiteMinimo
		{
			get => Convert.ToInt32(GetValor("DiasLimiteColetaLeiteMinimo"));
			set => SetValor("DiasLimiteColetaLeiteMinimo", value.ToString(CultureInfo.InvariantCulture));
		}

		public string Filial
		{
			get => Convert.ToString(GetValor("Filial"));
			set => SetValor("Filial", value);
		}

		public string FreteiroIdNumero
		{
			get => Convert.ToString(GetValor("FreteiroIdNumero"));
			set => SetValor("FreteiroIdNumero", value);
		}

		public string FreteiroMatricula
		{
			get => Convert.ToString(GetValor("FreteiroMatricula"));
			set => SetValor("FreteiroMatricula", value);
		}

		public string FreteiroNome
		{
			get => Convert.ToString(GetValor("FreteiroNome"));
			set => SetValor("FreteiroNome", value);
		}

		public string FreteiroPlaca
		{
			get => Convert.ToString(GetValor("FreteiroPlaca"));
			set => SetValor("FreteiroPlaca", value);
		}

		public bool IconeAdicionado
		{
			// Booleans are saved as "True" or "False" by Convert.ToString and parsed back by
			// Convert.ToBoolean, which accepts either case; a null read gives false.
			get => Convert.ToBoolean(GetValor("IconeAdicionado"));
			set => SetValor("IconeAdicionado", Convert.ToString(value));
		}

		public bool InformarReguaObrigatorio
		{
			get => Convert.ToBoolean(GetValor("InformarReguaObrigatorio"));
			set => SetValor("InformarReguaObrigatorio", Convert.ToString(value));
		}

		public string MacImpressora
		{
			get => Convert.ToString(GetValor("MacImpressora"));
			set => SetValor("MacImpressora", value);
		}

		public string NomeServidor
		{
			get => Convert.ToString(GetValor("NomeServidor"));
			set => SetValor("NomeServidor", value);
		}

		public string Usuario
		{
			get => Convert.ToString(GetValor("Usuario"));
			set => SetValor("Usuario", value);
		}

		public string UsuarioCnpjCpf
		{
			get => Convert.ToString(GetValor("UsuarioCnpjCpf"));
			set => SetValor("UsuarioCnpjCpf", value);
		}

		public int QuantidadeBocas 
		{ 
			get => Convert.ToInt32(GetValor("QuantidadeBocas") == DBNull.Value ? 0 : GetValor("QuantidadeBocas"));
			set => SetValor("QuantidadeBocas", value);
		}

		public int NumeroViasTicket
		{
			get
			{
				var numeroVias = GetValor("NumeroViasTicket");
				// Null, empty or whitespace gives 1 copy; a stored "2" gives 2.
				return string.IsNullOrWhiteSpace(numeroVias?.ToString()) ? 1 : Convert.ToInt32(numeroVias);
			}
			set => SetValor("NumeroViasTicket", value);
		}

		public ESituacaoFrete SituacaoFrete
		{
			get => (ESituacaoFrete)Convert.ToInt32(GetValor("SituacaoFrete"));
			// Kept as the enum's integer text, e.g. a member with value 2 is stored as "2", and
			// cast back on read.
			set => SetValor("SituacaoFrete", ((int)value).ToString());
		}

		public bool UtilizaImpressora
		{
			get => Convert.ToBoolean(GetValor("UtilizaImpressora"));
			set => SetValor("UtilizaImpressora", Convert.ToString(value));
		}
		public PrinterType TipoImpressora 
		{ 
			// The is-var pattern always matches, so the test is only whether the value is blank;
			// DBNull's ToString is empty, so missing or DBNull values become "0" and map to the
			// enum member with value 0.
			get => (PrinterType)Convert.ToInt32(GetValor("TipoImpressora") is var tipoImpressora 
				&& string.IsNullOrWhiteSpace(tipoImpressora?.ToString()) ? "0" : tipoImpressora);
			set => SetValor("TipoImpressora", ((int)value).ToString());
		}
		
		public PrinterConnectionType TipoConexaoImpressora 
		{ 
			get => (PrinterConnectionType)Convert.ToInt32(GetValor("TipoConexaoImpressora") is var tipoConexao &&
			                                            string.IsNullOrWhiteSpace(tipoConexao?.ToString()) ? "0" : tipoConexao);
			set => SetValor("TipoConexaoImpressora", ((int)value).ToString());
		}
        public bool ImprimirNoEnvioTotalPorRota
        {
			// A blank value defaults to true here and for ImprimirCodigoBarrasTicket, but to false
			// for ImprimirNoEnvioTotalPorProdutor and ImprimirNoEnvioSegundaViaTicket.
			get => Convert.ToBoolean(GetValor("ImprimirNoEnvioTotalPorRota") is var imprimeNoEnvioTotalPorRota 
				&& string.IsNullOrWhiteSpace(imprimeNoEnvioTotalPorRota?.ToString()) ? "True" : imprimeNoEnvioTotalPorRota);
			set => SetValor("ImprimirNoEnvioTotalPorRota", value.ToString());
        }

        public bool ImprimirCodigoBarrasTicket 
		{ 
			get => Convert.ToBoolean(GetValor("ImprimirCodigoBarrasTicket") is var imprimirCodigoBarras &&
			                         string.IsNullOrWhiteSpace(imprimirCodigoBarras?.ToString()) ? "True" : imprimirCodigoBarras);
			set => SetValor("ImprimirCodigoBarrasTicket", value.ToString());
		}

		public bool ImprimirNoEnvioTotalPorProdutor
        {
			get => Convert.ToBoolean(GetValor("ImprimirNoEnvioTotalPorProdutor") is var envioPorProdutor &&string.IsNullOrWhiteSpace(envioPorProdutor?.ToString()) ? "False" : envioPorProdutor);
			set => SetValor("ImprimirNoEnvioTotalPorProdutor", value.ToString());
        }

        public bool ImprimirNoEnvioSegundaViaTicket 
		{ 
			get => Convert.ToBoolean(GetValor("ImprimirNoEnvioSegundaViaTicket") is var imprimirNoEnvioSegundaVia &&
			                         string.IsNullOrWhiteSpace(imprimirNoEnvioSegundaVia?.ToString()) ? "False" : imprimirNoEnvioSegundaVia);
			set => SetValor("ImprimirNoEnvioSegundaViaTicket", value.ToString());
		}

		public DadosExportacao BuscarDadosExportacao()
        {
			// Reads three settings, one query each; Rota and TipoLeite are left at their defaults
			// for the caller to fill.
			return new DadosExportacao
			{
				Filial = Filial,
				FreteiroCpf = FreteiroIdNumero,
				FreteiroPlaca = FreteiroPlaca
			};
        }

		private object GetValor(string codigo)
		{
			// Reads the single Valor whose Codigo matches; the getters above treat DBNull and
			// blank results as their defaults.
			return CrudGeneric.Instance.ExecutarConsultaLinhaUnica(@"SELECT Valor FROM Configuracoes WHERE Codigo = @codigo",
				r => r.GetValue(0),
				new SqliteParameter("@codigo", codigo));
		}
		private void SetValor(string codigo, object valor)
		{
			// INSERT OR REPLACE overwrites the earlier row only when Codigo conflicts with a
			// unique key on the table; callers pass strings or ints, which are saved as given.
			CrudGeneric.Instance.ExecutarNonQuery(@"INSERT OR REPLACE INTO Configuracoes (Codigo, Valor) VALUES (@codigo, @valor)",
				new SqliteParameter("@codigo", codigo), new SqliteParameter("@valor", valor));
		}

		public class DadosExportacao
		{
			public string Filial { get; set; }
			public string FreteiroCpf { get; set; }
			public string FreteiroPlaca { get; set; }
			public string Rota { get; set; }
			public ERota TipoLeite { get; set; }
		}
	}
}
