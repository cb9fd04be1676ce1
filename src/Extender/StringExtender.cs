using System;
using System.Globalization;

namespace Braneza.RecepcaoLeite.Droid.Extender
{
	public static class StringExtender
	{
		// Os segundos vêm de DateTime.Now.Second, sem zero à esquerda, por isso "s".
		private static readonly string[] FormatosData = { "dd/MM/yyyy HH:mm:s", "dd/MM/yyyy", "HH:mm" };

		public static string Formatar(this string formato, params object[] valores)
		{
			return string.Format(formato, valores);
		}

		public static bool IsNullOrEmpty(this string texto)
		{
			return string.IsNullOrEmpty(texto);
		}

		/// <summary>
		/// Lê datas nos formatos dos campos das telas; um texto que não é data devolve o valor
		/// padrão informado.
		/// </summary>
		public static DateTime ToDateTime(this string texto, DateTime padrao)
		{
			return DateTime.TryParseExact(texto?.Trim(), FormatosData, CultureInfo.InvariantCulture, DateTimeStyles.None, out var data) ? data : padrao;
		}

		/// <summary>
		/// Um texto vazio ou que não é Guid devolve Guid.Empty.
		/// </summary>
		public static Guid ToGuid(this string texto)
		{
			return Guid.TryParse(texto, out var guid) ? guid : Guid.Empty;
		}
	}
}
