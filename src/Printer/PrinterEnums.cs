namespace Braneza.RecepcaoLeite.Droid.Printer
{
	public enum PrinterType
	{
		Bluetooth
	}

	public enum PrinterConnectionType
	{
		Bluetooth
	}

	public enum FontSize
	{
		Normal,
		Small
	}

	/// <summary>
	/// The value is the ESC/POS bar code system of GS k (function A).
	/// </summary>
	public enum CodeBarType
	{
		Code39 = 4
	}
}
