/*
 * Button sets a message box offers, and which button was pressed.
 */
namespace Braneza.RecepcaoLeite.Droid.Util
{
	public enum MessageBoxButton
	{
		Ok,
		SimNao
	}

	public enum MessageBoxButtonPress
	{
		Ok,
		Sim,
		Nao
	}
}
