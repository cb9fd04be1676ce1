using System.Collections.Generic;
using System.Text;

namespace Braneza.RecepcaoLeite.Droid.Printer
{
	/// <summary>
	/// Builds the ESC/POS commands of the pieces and sends them through the open connection.
	/// </summary>
	public class PrinterFactory
	{
		private const byte Esc = 0x1B;
		private const byte Gs = 0x1D;
		// Latin-1 matches code page WPC1252 (ESC t 16) for Portuguese accents.
		private static readonly Encoding Codificacao = Encoding.GetEncoding("ISO-8859-1");

		public PrinterFactory(PrinterType type)
		{
			Type = type;
		}

		/// <summary>
		/// Only Bluetooth printers with ESC/POS commands.
		/// </summary>
		public PrinterType Type { get; }

		public void Print(PrintConnection connection, params DataToPrint[] dataToPrintList)
		{
			var bytes = new List<byte> { Esc, (byte)'@', Esc, (byte)'t', 16 };
			foreach (var data in dataToPrintList)
			{
				// ESC ! 1 picks font B (smaller); ESC ! 0 goes back to font A.
				bytes.AddRange(new byte[] { Esc, (byte)'!', (byte)(data.FontSize == FontSize.Small ? 1 : 0) });
				if (data.CodeBar)
				{
					// Height 80 dots, width 2, readable text below, GS k m with the text ended by NUL.
					bytes.AddRange(new byte[] { Gs, (byte)'h', 80, Gs, (byte)'w', 2, Gs, (byte)'H', 2, Gs, (byte)'k', (byte)data.CodeBarType });
					bytes.AddRange(Codificacao.GetBytes(data.Text));
					bytes.AddRange(new byte[] { 0, (byte)'\n' });
				}
				else
				{
					bytes.AddRange(Codificacao.GetBytes(data.Text ?? string.Empty));
				}
			}
			connection.Write(bytes.ToArray());
		}
	}
}
