/*
 * Background Android service that records device locations. OnStartCommand creates the
 * CrudLocalizacao store and gets the system LocationManager, then StartLocationUpdates registers
 * this instance as listener on the best enabled provider. Each fix arrives in OnLocationChanged
 * and is inserted. OnDestroy removes the listener and releases the manager.
 */
using System;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Braneza.RecepcaoLeite.Droid.Extender;
using Braneza.RecepcaoLeite.Droid.Dados;

namespace Braneza.RecepcaoLeite.Droid.Util
{
    [Service(Exported = true)]
    public class LocationService : Service, ILocationListener
    {
        private const string LogTag = "BranezaColetor_Location_Service";
        private LocationManager locMgr;
        public CrudLocalizacao CrudLocalizacao { get; set; }

        public override Android.OS.IBinder OnBind(Intent intent)
        {
            // Returning null means the service can only be started, not bound.
            return null;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Updates are removed before the manager is disposed, and both calls tolerate a
            // manager that was never obtained.
            locMgr?.RemoveUpdates(this);
            locMgr?.Dispose();
        }

        public void OnLocationChanged(Location location)
        {
            try
            {
                // CrudLocalizacao is assigned in OnStartCommand before updates are requested, so
                // it is set by the time fixes arrive; insert errors are logged and do not stop
                // later updates.
                CrudLocalizacao.Insert(location);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error(LogTag, ex.ToCascade());
            }
        }

        public void OnProviderDisabled(string provider)
        {

        }

        public void OnProviderEnabled(string provider)
        {

        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            try
            {
                CrudLocalizacao = new CrudLocalizacao();
                locMgr = Android.App.Application.Context.GetSystemService("location") as LocationManager;
                StartLocationUpdates();
                // Sticky asks Android to recreate the service after the system kills it.
                return StartCommandResult.Sticky;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error(LogTag, ex.ToCascade());
                throw;
            }
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {

        }

        void StartLocationUpdates()
        {
            try
            {
                Log.Info(LogTag, "StartLocationUpdates");
                if (locMgr == null)
                {
                    Log.Info(LogTag, "Sem location manager");
                    return;
                }

                var criteria = new Criteria();
                // With no accuracy or power requirement, any enabled provider can be chosen; the
                // true argument restricts the choice to enabled ones.
                criteria.Accuracy = Accuracy.NoRequirement;
                criteria.PowerRequirement = Power.NoRequirement;

                var bestProvider = locMgr.GetBestProvider(criteria, true);
                if (string.IsNullOrWhiteSpace(bestProvider))
                {
                    Log.Info(LogTag, "Sem provider");
                    return;
                }

                Log.Info(LogTag, "Utiliza gps");
                // Seven minutes is 420000 ms; together with the 10 metre minimum distance, this
                // throttles how often fixes are delivered.
                var minTime = Convert.ToInt64(new TimeSpan(0, 0, 7, 0).TotalMilliseconds);
                locMgr.RequestLocationUpdates(bestProvider, minTime, 10, this);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error(LogTag, ex.ToCascade());
            }
        }
    }
}
