using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;

namespace Braneza.RecepcaoLeite.Droid.Extender
{
	public static class Extensions
	{
		/// <summary>
		/// The exception's message followed by those of its inner exceptions, one per line.
		/// </summary>
		public static string ToCascade(this Exception ex)
		{
			var mensagens = new List<string>();
			for (var atual = ex; atual != null; atual = atual.InnerException)
			{
				mensagens.Add(atual.GetType().Name + ": " + atual.Message);
			}
			return string.Join(Environment.NewLine, mensagens);
		}

		/// <summary>
		/// Fills the spinner with each item's text, in the array's order, so the selected position
		/// indexes the array.
		/// </summary>
		public static void SetDataSourceFromArray<T>(this Spinner spinner, IEnumerable<T> items, Func<T, string> text)
		{
			spinner.Adapter = new ArrayAdapter<string>(spinner.Context, Android.Resource.Layout.SimpleSpinnerItem, items.Select(text).ToArray());
		}

		/// <summary>
		/// Sets every optional XxxSpecified property of the proxy objects, so the SOAP serializer
		/// sends their values.
		/// </summary>
		public static void SetPropertySpecifiedToTrue<T>(this IEnumerable<T> items)
		{
			var propriedades = typeof(T).GetProperties()
				.Where(p => p.Name.EndsWith("Specified") && p.PropertyType == typeof(bool) && p.CanWrite).ToArray();
			foreach (var item in items)
			{
				foreach (var propriedade in propriedades)
				{
					propriedade.SetValue(item, true);
				}
			}
		}
	}
}
