// Stand-in for Android's Android.Locations: one in-memory GPS that Host feeds with fixes.
using System.Collections.Generic;
using Android.App;
using Android.OS;

namespace Android.Locations
{
    public enum Availability { }
    public enum Accuracy { NoRequirement }
    public enum Power { NoRequirement }

    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
        public Power PowerRequirement { get; set; }
    }

    public class Location : Java.Lang.Object
    {
        public double Latitude { get; internal set; }
        public double Longitude { get; internal set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    /// <summary>Only the "gps" provider exists; it is on while Host.GpsLigado.</summary>
    public sealed class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        internal readonly List<ILocationListener> Ouvintes = new List<ILocationListener>();
        internal Location Ultima;
        internal LocationManager() { }
        public bool IsProviderEnabled(string provider) => provider == GpsProvider && Host.GpsLigado;
        public string GetBestProvider(Criteria criteria, bool enabledOnly) => Host.GpsLigado || !enabledOnly ? GpsProvider : null;
        public Location GetLastKnownLocation(string provider) => provider == GpsProvider ? Ultima : null;
        /// <summary>
        /// minTime and minDistance are ignored here, and every registered listener gets every fix,
        /// while Android uses them to space out the updates it delivers.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (provider != GpsProvider) throw new System.ArgumentException("no provider " + provider);
            lock (Ouvintes) if (!Ouvintes.Contains(listener)) Ouvintes.Add(listener);
        }
        public void RemoveUpdates(ILocationListener listener) { lock (Ouvintes) Ouvintes.Remove(listener); }
    }
}
