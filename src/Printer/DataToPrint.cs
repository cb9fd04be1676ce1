namespace Braneza.RecepcaoLeite.Droid.Printer
{
	/// <summary>
	/// A piece to print: text in the given font size or, with CodeBar, the text's bar code.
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
