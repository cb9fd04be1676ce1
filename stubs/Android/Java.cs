// Stand-in for Android's Java.Lang and Java.Util bindings: plain in-memory objects, only what the app calls.
namespace Java.Lang
{
    /// <summary>Base of every Android object. Nothing is native here, so Dispose frees nothing.</summary>
    public class Object : System.IDisposable
    {
        public void Dispose() => Dispose(true);
        protected virtual void Dispose(bool disposing) { }
        /// <summary>Java's wait() blocks until notify(); the app reaches it only with wait=false (MessageBox), so it just returns.</summary>
        public void Wait() { }
    }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        UUID() { }
        /// <summary>The stand-in's sockets have one profile, so the value is not kept.</summary>
        public static UUID FromString(string uuid) => new UUID();
    }
}
