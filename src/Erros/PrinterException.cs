using System;

namespace Braneza.RecepcaoLeite.Droid.Erros
{
	/// <summary>
	/// A printing failure, kept apart from the others so the send asks for it to be redone.
	/// </summary>
	public class PrinterException : Exception
	{
		public PrinterException(string message) : base(message)
		{
		}
	}
}
