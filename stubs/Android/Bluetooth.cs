// Stand-in for Android's Android.Bluetooth: a socket to a printer paired in Host appends every byte sent to <devices folder>/<MAC with '-'>.bin.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Android.App;

namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        BluetoothAdapter() { }
        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();
        /// <summary>As on Android, the address must be upper case, e.g. "00:11:22:AA:BB:CC".</summary>
        public BluetoothDevice GetRemoteDevice(string address)
        {
            if (address == null || !Regex.IsMatch(address, "^([0-9A-F]{2}:){5}[0-9A-F]{2}$"))
                throw new ArgumentException("not a Bluetooth address: " + address);
            return new BluetoothDevice(address);
        }
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice(string address) { Address = address; }
        public string Address { get; }
        /// <summary>
        /// The UUID is ignored here and every socket targets the device address alone; on Android
        /// it names the RFCOMM service to look up on the remote device.
        /// </summary>
        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(Address);
    }

    public sealed class BluetoothSocket : Java.Lang.Object
    {
        readonly string mac;
        bool conectado, fechado;
        internal BluetoothSocket(string address) { mac = address; OutputStream = new Saida(this); }
        public Stream OutputStream { get; }
        /// <summary>Fails unless the address is paired in the host (Host.Impressoras).</summary>
        public void Connect()
        {
            if (fechado) throw new IOException("socket closed");
            if (!Host.Impressoras.Contains(mac)) throw new IOException("no paired printer at " + mac);
            conectado = true;
        }
        public void Close() { fechado = true; conectado = false; }
        protected override void Dispose(bool disposing) => Close();

        sealed class Saida : Stream
        {
            readonly BluetoothSocket s;
            public Saida(BluetoothSocket socket) { s = socket; }
            public override void Write(byte[] buffer, int offset, int count)
            {
                if (!s.conectado) throw new IOException("socket closed");
                var arquivo = Host.ArquivoDispositivo(s.mac);
                Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
                using (var f = new FileStream(arquivo, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) f.Write(buffer, offset, count);
            }
            public override void Flush() { }
            public override bool CanRead => false;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}
