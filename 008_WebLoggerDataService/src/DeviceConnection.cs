/*
 * Talks to one device endpoint over short-lived TCP connections, and each public operation opens
 * its own socket, sends one request and polls for the reply until a deadline passes. SendRequest
 * sends a built request and reads a one-byte reply code, followed by length-prefixed frames split
 * into a trailer and a payload. UploadData, WriteConfig and WriteEeprom share TransferData, which
 * sends a header with the chunk count and then sends the chunks one by one, and the device must
 * echo the command byte after each. ReadData and ReadStatus share ReadBlock, which reads
 * size-prefixed blocks. VerifyHandshake and VerifyAck each check for a single expected reply byte.
 */
using ZALVERO.ReportHandlerLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class DeviceConnection
{
	IPEndPoint endPoint;
	TimeSpan timeout = new TimeSpan(0, 3, 0);
	/// <summary>
	/// Reply codes are ASCII characters, so the first received byte can be cast straight to this
	/// enum.
	/// </summary>
	private enum ReplyCode : int
	{
		Yes = (byte)'Y',
		No = (byte)'N',
		Busy = (byte)'B',
		Idle = (byte)'I',
	}
	internal DeviceConnection(IPEndPoint param)
	{
		endPoint = param;
	}

	/// <summary>
	/// Holds the outcome of SendRequest, where Payload is the data after the zero-length separator
	/// frame and Trailer is the data before it.
	/// </summary>
	internal struct CommandResponse
	{
		internal ResultStatus Status;
		internal byte[] Payload;
		internal byte[] Trailer;
		internal enum ResultStatus : int {
			Ok = 0,
			Retry = 1,
			Rejected = 2,
			Failed = 3,
			// The names Cr2Ethernet uses (0-update, 1-fixed, 2-change, 3-error).
			Update = Ok,
			Fixed = Retry,
			Change = Rejected,
			Error = Failed,
		};

		/// <summary>
		/// Sets both arrays to empty rather than null, so callers can read their Length without
		/// first checking for null.
		/// </summary>
		internal CommandResponse(ResultStatus status)
			: this()
		{
			Status = status;
			Payload = new byte[0];
			Trailer = new byte[0];
		}
		internal CommandResponse(ResultStatus status, byte[] payload, byte[] trailer)
			: this()
		{
			Status = status;
			Payload = payload;
			Trailer = trailer;
		}
	}
	/// <summary>
	/// Polls Available with Sleep(0) for at most 60 s, until the first bytes arrive, and throws a
	/// SocketException if none do. Reply 'N' maps to Rejected and an unknown byte to Failed. Busy
	/// maps to Ok and Idle maps to Retry.
	/// </summary>
	internal CommandResponse SendRequest(ushort command, string request)
	{
		byte[] info = Crc16Calculator.BuildRequest(command, true, request);
		byte[] buffer = new byte[1024 * 16];
		DateTime dt = DateTime.Now.AddSeconds(60);

		using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
		{
			socket.Connect(endPoint);

			ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19036) + endPoint.ToString());

			// send request
			socket.Send(info);

			// wait for socket to be readable
			int count = 0;
			while (dt > DateTime.Now && count == 0)
			{
				if (socket.Available > 0)
				{
					count = socket.Receive(buffer);
				}
				else
				{
					Thread.Sleep(0);
				}
			}

			if (count == 0)
			{
				throw new SocketException(10060);
			}

			ReplyCode reply = (ReplyCode)buffer[0];
			switch (reply)
			{
				case ReplyCode.Busy:
				case ReplyCode.Idle:
					// Drops the reply-code byte, so that the frame parser sees a length prefix at
					// offset 0.
					if ((count -= 1) > 0)
					{
						Array.Copy(buffer, 1, buffer, 0, count);
					}

					ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19389) + endPoint.ToString());

					// pos is the header size in front of the frame data. fileLenTemp is -1 while
					// no length has been read yet, and count2 selects the target list (0 =
					// trailer, 1 = payload).
					int pos = 2;
					int fileLenTemp = -1;
					bool bFirst = count > 0;
					int count2 = 0;
					List<byte>[] list = new List<byte>[] { new List<byte>(), new List<byte>() };

					DateTime dtReadDataGood = DateTime.Now;
					// Allows 90 s for the first frame, and each complete frame later resets the
					// deadline to 60 s. If the deadline passes, whatever has been collected so far
					// is returned.
					DateTime dtTransferTimeOut = dtReadDataGood.AddSeconds(90);

					while (dtTransferTimeOut > DateTime.Now && count2 < 2)
					{
						if (socket.Available > 0 || bFirst)
						{
							// Caps the read so that count plus the new bytes never runs past the
							// 16 KiB buffer.
							int i = count + socket.Available > buffer.Length ? buffer.Length - count : socket.Available;
							// When bFirst is set and a full header is already buffered, receiving
							// is skipped so the leftover bytes are parsed first.
							if (!bFirst || count < pos)
							{
								count += socket.Receive(buffer, count, i, SocketFlags.None);
							}

							bFirst = false;

							if (count >= pos)
							{
								if (fileLenTemp == -1)
								{
									// A zero length is a separator. The first one moves output to
									// list[1] and consumes three bytes (pos = 3). The second one
									// ends the loop. Example: 05 00 a b c d e 00 00 x 02 00 f g 00
									// 00 gives trailer "abcde" and payload "fg".
									fileLenTemp = System.BitConverter.ToUInt16(buffer, 0);
									if (fileLenTemp == 0)
									{
										if (++count2 > 1)
										{
											break;
										}
										else
										{
											pos = 3;
										}
									}
									else
									{
										pos = 2;
									}
								}

								if (count >= fileLenTemp + pos)
								{
									byte[] arrayBytes = new byte[fileLenTemp];
									Array.Copy(buffer, pos, arrayBytes, 0, fileLenTemp);

									list[count2].AddRange(arrayBytes);

									if (count > fileLenTemp + pos)
									{
										// Shifts any bytes beyond this frame to the buffer start,
										// and sets bFirst, so the next frame is parsed without
										// waiting on the socket.
										Array.Copy(buffer, fileLenTemp + pos, buffer, 0, count - (fileLenTemp + pos));

										count -= fileLenTemp + pos;
										bFirst = true; //To ensure that we check the buffer that we just copied data into
									}
									else
									{
										count = 0;
									}

									fileLenTemp = -1;
									dtReadDataGood = DateTime.Now;
									dtTransferTimeOut = dtReadDataGood.AddSeconds(60);
								}
							}
						}
						else
						{
							Thread.Sleep(0);
						}
					}
					return new CommandResponse(reply != ReplyCode.Busy ? CommandResponse.ResultStatus.Retry : CommandResponse.ResultStatus.Ok, list[1].ToArray(), list[0].ToArray());

				case ReplyCode.No:
					return new CommandResponse(CommandResponse.ResultStatus.Rejected);
			}

			ServiceLogging.CLogIF.WriteDebugLine(String.Format(ResourceStrings.GetString(19009), buffer[0].ToString("X2"), endPoint.ToString()));

			return new CommandResponse(CommandResponse.ResultStatus.Failed);
		}
	}

	internal bool UploadData(byte[] data)
	{
		return TransferData((Crc16Calculator.CommandCode)'R', 256, true, data);
	}

	private bool SendCommandData(Crc16Calculator.CommandCode command, int chunkSize, byte[] data)
	{
		return TransferData(command, chunkSize, false, data);
	}

	/// <summary>
	/// Returns false on null or empty data before connecting. The chunk count is rounded up, so 300
	/// bytes at chunkSize 256 make 2 chunks, the second holding 44 bytes.
	/// </summary>
	private bool TransferData(Crc16Calculator.CommandCode command, int chunkSize, bool isUpload, byte[] data)
	{
		if (data == null || data.Length == 0)
		{
			return false;
		}

		int chunks = data.Length / chunkSize;
		byte[] reply = new byte[1024 * 8];

		using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
		{
			socket.Connect(endPoint);

			if (data.Length % chunkSize > 0)
			{
				//There is a last partial chunk that needs to be sent
				chunks++;
			}

			ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19369) + command.ToString());

			// Discards any bytes already waiting, so a stale byte is not taken as the reply to the
			// header.
			if (socket.Available > 0)
			{
				socket.Receive(reply);
			}

			byte[] buffer = Crc16Calculator.BuildUploadHeader(command, chunks, isUpload);
			socket.Send(buffer);

			DateTime dt = DateTime.Now.AddSeconds(60);
			int count = 0;
			// Waits up to 60 s for at least two reply bytes. Only reply[0] is checked, and it must
			// equal the command byte.
			while (dt > DateTime.Now && count < 2)
			{
				if (socket.Available > 1)
				{
					count += socket.Receive(reply);
				}
				else
				{
					Thread.Sleep(0);
				}
			}

			if (count < 2)
			{
				ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19404) + endPoint.ToString());

				return false;
			}
			if (reply[0] != (byte)command)
			{
				ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19220) + reply[0].ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(19258));
				return false;
			}

			byte[] partialTransfer = new byte[chunkSize];
			int temp = 0;
			do
			{
				// Full chunks reuse partialTransfer. The final short chunk gets a fresh array of
				// exact size, so no stale bytes are sent.
				if (((temp + 1) * chunkSize) <= data.Length)
				{
					Array.Copy(data, temp * chunkSize, partialTransfer, 0, chunkSize);
				}
				else
				{
					int i = data.Length - (temp * chunkSize);
					partialTransfer = new byte[i];
					Array.Copy(data, temp * chunkSize, partialTransfer, 0, i);
				}

				count = 0;
				// Each chunk gets its own 90 s window for a reply of at least two bytes that
				// echoes the command.
				dt = DateTime.Now.AddSeconds(90);

				socket.Send(partialTransfer);

				while (dt > DateTime.Now && count < 2)
				{
					if (socket.Available > 1)
					{
						count += socket.Receive(reply);
					}
					else
					{
						Thread.Sleep(0);
					}
				}

				if (count < 2)
				{
					ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19237) + temp.ToString(CultureInfo.InvariantCulture));
					return false;
				}
				if (reply[0] != (byte)command)
				{
					ServiceLogging.CLogIF.WriteDebugLine(String.Format(ResourceStrings.GetString(19271), reply[0].ToString(CultureInfo.InvariantCulture), temp.ToString(CultureInfo.InvariantCulture)));
					return false;
				}

				++temp;

			} while (temp < chunks);

			// Reaching this line means every chunk was acknowledged, because each failure returns
			// early.
			return temp == chunks;
		}
	}
	/// <summary>
	/// Sends the handshake frame and succeeds only if at least two bytes arrive within 60 s and the
	/// first is 'X'.
	/// </summary>
	internal bool VerifyHandshake()
	{
		byte[] buffer = new byte[1024 * 4];

		using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
		{
			socket.Connect(endPoint);
			ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19609) + endPoint.ToString());

			if (socket.Available > 0)
			{
				socket.Receive(buffer);
			}

			socket.Send(Crc16Calculator.BuildHandshake());
			DateTime dt = DateTime.Now.AddSeconds(60);
			int count = 0;
			while (dt > DateTime.Now && count < 2)
			{
				if (socket.Available > 1)
				{
					count += socket.Receive(buffer);
				}
				else
				{
					Thread.Sleep(0);
				}
			}

			if (count < 2)
			{
				ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19589) + endPoint.ToString());
				return false;
			}
			if (buffer[0] != 'X')
			{
				ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19220) + buffer[0].ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(19659));
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Same exchange as VerifyHandshake, but with the ack frame, and the expected first byte is
	/// 'K'.
	/// </summary>
	internal bool VerifyAck()
	{
		byte[] buffer = new byte[1024 * 4];

		using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
		{
			socket.Connect(endPoint);

			ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19696) + endPoint.ToString());

			if (socket.Available > 0)
			{
				socket.Receive(buffer);
			}

			socket.Send(Crc16Calculator.BuildAck());

			DateTime dt = DateTime.Now.AddSeconds(60);
			int count = 0;
			while (dt > DateTime.Now && count < 2)
			{
				if (socket.Available > 1)
				{
					count += socket.Receive(buffer);
				}
				else
				{
					Thread.Sleep(0);
				}
			}

			if (count < 2)
			{
				ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19486) + endPoint.ToString());
				return false;
			}

			if (buffer[0] != 'K')
			{
				ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19220) + buffer[0].ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(19659));
				return false;
			}
			return true;
		}
	}

	internal bool WriteConfig(byte[] data)
	{
		return SendCommandData((Crc16Calculator.CommandCode)'C', 64, data);
	}

	internal bool WriteEeprom(byte[] data)
	{
		return SendCommandData((Crc16Calculator.CommandCode)'E', 64, data);
	}

	/// <summary>
	/// Only IOException-free paths return true. Timeouts and oversize lengths throw IOException,
	/// which propagates to the caller. An unsupported command is logged and returns false, with
	/// data left empty.
	/// </summary>
	private bool ReadBlock(Crc16Calculator.CommandCode command, byte length, out byte[] data)
	{
		byte[] buffer = new byte[1024 * 16];

		data = new byte[0];

		try
		{
			using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
			{
				socket.Connect(endPoint);

				ServiceLogging.CLogIF.WriteDebugLine(ResourceStrings.GetString(19497) + endPoint.ToString());

				if (socket.Available > 0)
				{
					socket.Receive(buffer);
				}
				socket.Send(Crc16Calculator.BuildReadCommand(command, length));

				int count = 0;
				int size = 0;
				int count2 = 0;

				// Command 0x63 ('c', from ReadData) reads two blocks in a row. 0x50 ('P', from
				// ReadStatus) reads one.
				int times = (command == (Crc16Calculator.CommandCode)0x63 ? 2 : 1);
				do
				{
					DateTime dt = DateTime.Now.AddSeconds(90);
					while (dt > DateTime.Now && socket.Available < 2)
					{
						System.Threading.Thread.Sleep(0);
					}
					if (DateTime.Now > dt)
					{
						throw new System.IO.IOException(ResourceStrings.GetString(19528) + command.ToString());
					}

					// Reads the 2-byte header. For 'P' the first byte plus 3 gives the body size.
					// For 'c' the two bytes form a little-endian length, so 10 01 means 0x0110 =
					// 272.
					socket.Receive(buffer, 2, SocketFlags.None);

					switch (command)
					{
						case (Crc16Calculator.CommandCode)0x50:
							count = buffer[0] + 3;
							break;
						case (Crc16Calculator.CommandCode)0x63:
							count = buffer[1] * 256 + buffer[0];
							// Rejects lengths above 16 KiB, because the body is received into the
							// 16 KiB buffer.
							if (count > 1024 * 16)
							{
								throw new System.IO.IOException(ResourceStrings.GetString(19556) + command.ToString());
							}
							break;

						default:
							throw new System.ArgumentException(ResourceStrings.GetString(19840) + command.ToString());
					}

					// Grows data by each block's size, so after two 'c' blocks it holds both
					// bodies back to back.
					System.Array.Resize(ref data, data.Length + count);

					if (count > 0)
					{
						// The timeout scales with the size: 5 s plus 1 s per 100 bytes, so 1000
						// bytes allow 15 s.
						dt = DateTime.Now.AddSeconds(5 + (count / 100));

						while (DateTime.Now < dt && socket.Available < count)
						{
							System.Threading.Thread.Sleep(50);
						}

						if (DateTime.Now > dt)
						{
							throw new System.IO.IOException(ResourceStrings.GetString(19885) + command.ToString());
						}

						socket.Receive(buffer, count, SocketFlags.None);

						Array.Copy(buffer, count2, data, size, count);
						size += count;
					}
				} while (--times > 0);

				return true;
			}
		}
		catch (ArgumentException arex)
		{
			ServiceLogging.CLogIF.WriteEventLogEntry(arex.Message, EventLogEntryType.Error, 14101);
			return false;
		}
	}

	internal bool ReadData(out byte[] data)
	{
		return ReadBlock((Crc16Calculator.CommandCode)'c', 0, out data);
	}

	internal bool ReadStatus(out byte[] data)
	{
		return ReadBlock((Crc16Calculator.CommandCode)'P', 0, out data);
	}
}
