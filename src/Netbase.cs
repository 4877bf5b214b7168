using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// TCP client of the game server. Each message goes with its length (int) in front; a background
/// thread reads the replies into a queue that the main thread empties.
/// </summary>
public class Netbase
{
	// The connection to the access server, through which all messages go.
	public int m_asSid = 0;
	// The purchase order counter.
	public int UsedOrderId = 0;

	TcpClient mClient;
	NetworkStream mStream;
	readonly ConcurrentQueue<byte[]> mReceived = new ConcurrentQueue<byte[]>();
	readonly object mSendLock = new object();

	public void Connect(string host, int port)
	{
		Close();
		mClient = new TcpClient(host, port);
		mClient.NoDelay = true;
		mStream = mClient.GetStream();
		m_asSid++;
		Thread reader = new Thread(ReadLoop);
		reader.IsBackground = true;
		reader.Start(mStream);
	}

	void ReadLoop(object state)
	{
		NetworkStream stream = (NetworkStream)state;
		BinaryReader reader = new BinaryReader(stream);
		try
		{
			while (true)
			{
				byte[] msg = reader.ReadBytes(reader.ReadInt32());
				// Replies of a closed connection are dropped.
				if (stream == mStream)
					mReceived.Enqueue(msg);
			}
		}
		catch (Exception)
		{
			// The connection was closed.
		}
	}

	public void SendMsg(int sid, byte[] data)
	{
		byte[] frame = new byte[data.Length + 4];
		BitConverter.GetBytes(data.Length).CopyTo(frame, 0);
		data.CopyTo(frame, 4);
		lock (mSendLock)
			mStream.Write(frame, 0, frame.Length);
	}

	public bool TryReceive(out byte[] msg)
	{
		return mReceived.TryDequeue(out msg);
	}

	public void Close()
	{
		if (mClient != null)
		{
			mClient.Close();
			mClient = null;
			mStream = null;
		}
		byte[] dropped;
		while (mReceived.TryDequeue(out dropped))
		{
		}
	}
}
