/*
 * Owns one TCP connection: Start connects and launches a background reader, Send writes
 * length-prefixed messages, and Recv drains what the reader queued without blocking. Every failure
 * goes through Fail, which closes the socket; Running turns false then or after Shutdown.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using ProtoBuf.Meta;

namespace FENVIBEXCloudService
{
	/// <summary>
	/// TCP connection to the cloud server. Each message goes as a Message with a base-128 length prefix (field 1); a
	/// background thread reads what arrives and Recv hands it over.
	/// </summary>
	public class ServiceClient
	{
		readonly ConcurrentQueue<Message> _received = new ConcurrentQueue<Message>();
		readonly object _sendLock = new object();
		TcpClient _tcp;
		NetworkStream _stream;
		/// <summary>
		/// Volatile because the reader thread polls it while the caller's thread clears it.
		/// </summary>
		volatile bool _running;

		public TypeModel TypeModel { get; set; }
		public bool Running { get { return _running; } }
		public Exception Error { get; private set; }

		public void Start(IPEndPoint endPoint)
		{
			try
			{
				_tcp = new TcpClient(endPoint.AddressFamily) { NoDelay = true };
				_tcp.Connect(endPoint);
				_stream = _tcp.GetStream();
				// Set before the thread starts, so its loop does not exit at once.
				_running = true;
				new Thread(Receive) { IsBackground = true, Name = "ServiceClient" }.Start();
			}
			catch (Exception e) { Fail(e); }
		}

		public void Send(Message message)
		{
			// The lock stops concurrent senders from interleaving their frames.
			try { lock (_sendLock) TypeModel.SerializeWithLengthPrefix(_stream, message, typeof(Message), PrefixStyle.Base128, 1); }
			catch (Exception e) { Fail(e); }
		}

		public bool Recv(out Message message)
		{
			return _received.TryDequeue(out message);
		}

		public void Shutdown()
		{
			// Cleared before Close so the reader's resulting exception is not recorded as Error.
			_running = false;
			if (_tcp != null) _tcp.Close();
		}

		void Receive()
		{
			try
			{
				while (_running)
				{
					var message = (Message)TypeModel.DeserializeWithLengthPrefix(_stream, null, typeof(Message), PrefixStyle.Base128, 1);
					if (message == null) throw new EndOfStreamException("connection closed by the server");
					_received.Enqueue(message);
				}
			}
			catch (Exception e) { if (_running) Fail(e); }
		}

		void Fail(Exception e)
		{
			// Keeps only the first failure.
			if (Error == null) Error = e;
			_running = false;
			if (_tcp != null) _tcp.Close();
		}
	}
}
