// Stand-in for Android's Android.OS, Android.Runtime and Android.Util: plain in-memory objects, only what the app calls.
using System.Collections.Generic;

namespace Android.OS
{
    public interface IBinder { }
    public sealed class Bundle : Java.Lang.Object { }

    public static class Build
    {
        /// <summary>Fixed serial of this stand-in device.</summary>
        public const string Serial = "STANDIN0001";
    }
}

namespace Android.Runtime
{
    [System.AttributeUsage(System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : System.Attribute { }
}

namespace Android.Util
{
    /// <summary>Log lines go to standard error.</summary>
    public static class Log
    {
        static int Escrever(string nivel, string tag, string msg)
        {
            var linha = nivel + "/" + tag + ": " + msg;
            System.Console.Error.WriteLine(linha);
            return 0;
        }
        public static int Debug(string tag, string msg) => Escrever("D", tag, msg);
        public static int Info(string tag, string msg) => Escrever("I", tag, msg);
        public static int Error(string tag, string msg) => Escrever("E", tag, msg);
    }

    /// <summary>Positions to booleans, ordered by position (entries set to false stay, as on Android).</summary>
    public class SparseBooleanArray : Java.Lang.Object
    {
        internal readonly SortedList<int, bool> Valores = new SortedList<int, bool>();
        public int Size() => Valores.Count;
        public int KeyAt(int index) => Valores.Keys[index];
        public bool ValueAt(int index) => Valores.Values[index];
    }
}
