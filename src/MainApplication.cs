using Android.App;
using Braneza.RecepcaoLeite.Droid.Dados;

namespace Braneza.RecepcaoLeite.Droid
{
	[Application(Label = "Recepção de Leite", Icon = "@drawable/app")]
	public class MainApplication : Application
	{
		/// <summary>
		/// Runs before any activity, service or receiver, so every entry finds the database up to
		/// date.
		/// </summary>
		public override void OnCreate()
		{
			base.OnCreate();
			new BdUpdater().CompatibilizarBd();
		}
	}
}
