namespace Braneza.RecepcaoLeite.Droid.Printer
{
	/// <summary>
	/// Um trecho a imprimir: texto no tamanho de fonte dado ou, com CodeBar, o código de barras
	/// do texto.
	/// </summary>
	public class DataToPrint
	{
		public DataToPrint(string text, FontSize fontSize)
		{
			Text = text;
			FontSize = fontSize;
		}

		public bool CodeBar { get; set; }
		public CodeBarType CodeBarType { get; set; }
		public FontSize FontSize { get; }
		public string Text { get; }
	}
}
