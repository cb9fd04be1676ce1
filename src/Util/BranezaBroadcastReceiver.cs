/*
 * Starts LocationService when the device finishes booting, as the boot-completed intent filter
 * declares; any exception is logged with its full cascade instead of escaping the receiver.
 */
using Android.App;
using Android.Content;

namespace Braneza.RecepcaoLeite.Droid.Util
{
    [BroadcastReceiver(Exported = true)]
    [IntentFilter(new[] { Intent.ActionBootCompleted })]
    public class BranezaBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                var start = new Intent(context, typeof(LocationService));
                Application.Context.StartService(start);
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Debug("Braneza", Extender.Extensions.ToCascade(ex));
            }
        }
    }
}
