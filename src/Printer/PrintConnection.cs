/*
 * Bluetooth link to the printer. PrinterConnectionData carries the printer's address.
 * PrintConnection uses that address in Open to connect an RFCOMM socket, Write sends the bytes and
 * flushes them, and Dispose closes the socket. Open must come before Write, since only Open sets
 * _socket.
 */
using System;
using System.IO;
using Android.Bluetooth;

namespace Braneza.RecepcaoLeite.Droid.Printer
{
	public class PrinterConnectionData
	{
		public PrinterConnectionData(PrinterConnectionType type, string address)
		{
			Type = type;
			Address = address;
		}

		public string Address { get; }
		public PrinterConnectionType Type { get; }
	}

	/// <summary>
	/// RFCOMM (serial port profile) connection to the Bluetooth printer by its MAC address.
	/// </summary>
	public class PrintConnection : IDisposable
	{
		private static readonly Java.Util.UUID PerfilSerial = Java.Util.UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

		private readonly PrinterConnectionData _data;
		private BluetoothSocket _socket;

		public PrintConnection(PrinterConnectionData data)
		{
			_data = data;
		}

		public void Dispose()
		{
			// Clearing the socket after closing makes a second Dispose do nothing.
			_socket?.Close();
			_socket = null;
		}

		public void Open()
		{
			// GetRemoteDevice takes the printer's Bluetooth MAC address.
			var device = BluetoothAdapter.DefaultAdapter.GetRemoteDevice(_data.Address);
			_socket = device.CreateRfcommSocketToServiceRecord(PerfilSerial);
			_socket.Connect();
		}

		public void Write(byte[] bytes)
		{
			Stream stream = _socket.OutputStream;
			stream.Write(bytes, 0, bytes.Length);
			stream.Flush();
		}
	}
}
