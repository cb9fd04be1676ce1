using System;

namespace Braneza.RecepcaoLeite.Droid.Erros
{
	/// <summary>
	/// Falha de impressão, separada das demais para que o envio peça para ser refeito.
	/// </summary>
	public class PrinterException : Exception
	{
		public PrinterException(string message) : base(message)
		{
		}
	}
}
