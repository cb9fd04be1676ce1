using System.Collections.Generic;
using System.Text;

namespace Braneza.RecepcaoLeite.Droid.Printer
{
	/// <summary>
	/// Monta os comandos ESC/POS dos trechos e os envia pela conexão aberta.
	/// </summary>
	public class PrinterFactory
	{
		private const byte Esc = 0x1B;
		private const byte Gs = 0x1D;
		// Latin-1 coincide com a página WPC1252 (ESC t 16) nos acentos do português.
		private static readonly Encoding Codificacao = Encoding.GetEncoding("ISO-8859-1");

		public PrinterFactory(PrinterType type)
		{
			Type = type;
		}

		/// <summary>
		/// Só há impressoras Bluetooth com comandos ESC/POS.
		/// </summary>
		public PrinterType Type { get; }

		public void Print(PrintConnection connection, params DataToPrint[] dataToPrintList)
		{
			var bytes = new List<byte> { Esc, (byte)'@', Esc, (byte)'t', 16 };
			foreach (var data in dataToPrintList)
			{
				// ESC ! 1 escolhe a fonte B (menor); ESC ! 0 volta à fonte A.
				bytes.AddRange(new byte[] { Esc, (byte)'!', (byte)(data.FontSize == FontSize.Small ? 1 : 0) });
				if (data.CodeBar)
				{
					// Altura 80 pontos, largura 2, texto legível abaixo, GS k m com o texto terminado em NUL.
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
