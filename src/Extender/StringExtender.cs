using System;
using System.Globalization;

namespace Braneza.RecepcaoLeite.Droid.Extender
{
	public static class StringExtender
	{
		// The seconds come from DateTime.Now.Second, without a leading zero, hence "s".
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
		/// Reads dates in the shapes of the screens' fields; a text that is no date returns the
		/// given default.
		/// </summary>
		public static DateTime ToDateTime(this string texto, DateTime padrao)
		{
			return DateTime.TryParseExact(texto?.Trim(), FormatosData, CultureInfo.InvariantCulture, DateTimeStyles.None, out var data) ? data : padrao;
		}

		/// <summary>
		/// An empty text or one that is no Guid returns Guid.Empty.
		/// </summary>
		public static Guid ToGuid(this string texto)
		{
			return Guid.TryParse(texto, out var guid) ? guid : Guid.Empty;
		}
	}
}
