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

	public enum CodeBarType
	{
		Code39
	}
}
