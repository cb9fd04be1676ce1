using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;

namespace Braneza.RecepcaoLeite.Droid.Extender
{
	public static class Extensions
	{
		/// <summary>
		/// Mensagem da exceção seguida das mensagens das exceções internas, uma por linha.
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
		/// Preenche o spinner com o texto de cada item, na mesma ordem do array, para que a
		/// posição selecionada sirva de índice no array.
		/// </summary>
		public static void SetDataSourceFromArray<T>(this Spinner spinner, IEnumerable<T> items, Func<T, string> text)
		{
			spinner.Adapter = new ArrayAdapter<string>(spinner.Context, Android.Resource.Layout.SimpleSpinnerItem, items.Select(text).ToArray());
		}

		/// <summary>
		/// Marca como informadas todas as propriedades opcionais (XxxSpecified) dos objetos do
		/// proxy, para que o serializador SOAP envie seus valores.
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
