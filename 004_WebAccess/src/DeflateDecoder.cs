/*
 * Decompresses a bit-packed, Huffman-coded stream in which literal bytes and back-references of a
 * length and a distance are resolved against a window of recent output. Inflate drives
 * DeflateReader.Read, which alternates between reading a block header and decoding that block's
 * data into the caller's buffer. BitReader serves bits least-significant first from the input and
 * counts consumed bits in position. OutputWindow keeps the most recent 32769 output bytes, and
 * every byte handed to the caller is also written there so later back-references can reach it. A
 * back-reference that does not fit in the caller's buffer is held in pendingLength and
 * pendingDistance and finished on the next Read.
 */
using System;
using System.IO;

internal sealed class DeflateDecoder
{
	/// <summary>
	/// Copies the whole decoded result into output 4096 bytes at a time and stops when Read returns
	/// 0. Neither stream is closed here.
	/// </summary>
	public static void Inflate(Stream input, Stream output)
	{
		byte[] buffer = new byte[4096];
		DeflateReader reader = new DeflateReader(input);
		int read;
		while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
		{
			output.Write(buffer, 0, read);
		}
	}

	/// <summary>
	/// Keeps its state between Read calls, so decoded output can be taken in chunks of any size.
	/// </summary>
	public sealed class DeflateReader
	{
		private BitReader bits;
		private HuffmanTrees trees;
		/// <summary>
		/// Set by the header flagged final, so that the next request for a header reports end of
		/// stream.
		/// </summary>
		private bool isFinalBlock;
		/// <summary>
		/// The number of bytes still to copy from the current block of type 3.
		/// </summary>
		private int storedRemaining;
		private long blockStart;
		private long lastPosition;
		private bool endOfStream;
		/// <summary>
		/// The bytes of a back-reference not yet copied because the caller's buffer filled;
		/// pendingDistance holds its distance.
		/// </summary>
		private int pendingLength;
		/// <summary>
		/// Becomes true once a Huffman-coded block reads its end symbol 256.
		/// </summary>
		private bool blockFinished;
		private OutputWindow window = new OutputWindow(32769);
		/// <summary>
		/// A value of -1 means no block is open, so a header must be read next.
		/// </summary>
		private int blockType = -1;
		private int pendingDistance = -1;

		public DeflateReader(Stream input)
		{
			bits = new BitReader(input);
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			// Fills the buffer until count bytes are produced or the data ends, so a result
			// shorter than count means the end was reached.
			if (count == 0 || endOfStream)
			{
				return 0;
			}
			int total = 0;
			while (total < count)
			{
				// A false result from ReadBlockHeader means the final block is already done.
				while (blockType < 0 && !endOfStream)
				{
					endOfStream = !ReadBlockHeader();
				}
				if (endOfStream)
				{
					break;
				}
				int read = ReadBlockData(buffer, offset + total, count - total);
				// Zero bytes from a block means it is exhausted, so the next pass reads a new
				// header.
				if (read <= 0)
				{
					blockType = -1;
				}
				else
				{
					total += read;
				}
			}
			return total;
		}

		/// <summary>
		/// Reads a 1-bit final flag and a 3-bit type, then sets up the state for that type.
		/// </summary>
		private bool ReadBlockHeader()
		{
			if (isFinalBlock)
			{
				return false;
			}
			blockStart = bits.position;
			isFinalBlock = bits.ReadBits(1) > 0;
			blockType = bits.ReadBits(3);
			if (blockType == 3)
			{
				// Type 3 holds raw bytes: the rest of the current byte is dropped, and a 16-bit
				// field XORed with a constant gives the byte count.
				bits.AlignToByte();
				int length = bits.ReadBits(16) ^ 63515;
				storedRemaining = length;
				trees = null;
				blockFinished = true;
			}
			else if (blockType == 6)
			{
				storedRemaining = 0;
				trees = DeflateTables.FixedTrees;
				blockFinished = false;
			}
			else if (blockType == 2)
			{
				CodeEntry[] literalCodes;
				CodeEntry[] distanceCodes;
				ReadDynamicCodes(bits, out literalCodes, out distanceCodes);
				storedRemaining = 0;
				trees = DeflateTables.BuildTrees(literalCodes, distanceCodes);
				blockFinished = false;
			}
			lastPosition = bits.position;
			return true;
		}

		private int ReadBlockData(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (blockType == 3)
			{
				// Raw bytes come straight from the stream in as large a run as fits, and are also
				// written to the window.
				if (storedRemaining > 0)
				{
					int length = Math.Min(count, storedRemaining);
					length = bits.ReadBytes(buffer, offset, length);
					window.Write(buffer, offset, length);
					storedRemaining -= length;
					offset += length;
				}
			}
			else if (!blockFinished)
			{
				// A back-reference cut short by the last call is finished before any new symbol is
				// read.
				if (pendingLength > 0)
				{
					CopyPending(buffer, ref offset, ref count);
				}
				while (count > 0)
				{
					int symbol = ReadSymbol(bits, trees.LiteralTree);
					// After symbol 256 the next call returns 0, which makes Read move on to the
					// next header.
					blockFinished = symbol == 256;
					if (blockFinished)
					{
						break;
					}
					if (symbol < 256)
					{
						buffer[offset++] = (byte)symbol;
						window.WriteByte((byte)symbol);
						count -= 1;
					}
					else if (symbol <= 285)
					{
						// Symbols 257 to 285 start a back-reference: the length's extra bits come
						// first, then the distance code and its extra bits.
						int length = ReadLength(bits, symbol);
						int distance = ReadDistance(bits, trees.DistanceTree);
						// The distance may reach only bytes that are still in the window and were
						// already produced; for example, a distance of 5 after 3 output bytes is
						// rejected.
						if (distance <= 0 || distance > window.WindowSize || distance > window.totalWritten)
						{
							throw new InvalidDataException("Invalid distance in compressed data.");
						}
						pendingDistance = distance;
						pendingLength = length;
						CopyPending(buffer, ref offset, ref count);
					}
				}
			}
			lastPosition = bits.position;
			return offset - start;
		}

		/// <summary>
		/// Copies up to count bytes of the pending back-reference into buffer and the window,
		/// advancing offset and lowering count. When the length exceeds the distance, the source
		/// overlaps the output, so only distance bytes are fetched and then repeated: with distance
		/// 1 and length 4, one byte is fetched and written four times.
		/// </summary>
		private void CopyPending(byte[] buffer, ref int offset, ref int count)
		{
			int length = Math.Min(pendingLength, count);
			byte[] history = window.CopyFromHistory(pendingDistance, Math.Min(length, pendingDistance));
			count = count - length;
			pendingLength = pendingLength - length;
			while (length > history.Length)
			{
				Array.Copy(history, 0, buffer, offset, history.Length);
				offset = offset + history.Length;
				length -= history.Length;
				window.Write(history, 0, history.Length);
			}
			Array.Copy(history, 0, buffer, offset, length);
			offset = offset + length;
			window.Write(history, 0, length);
		}

		/// <summary>
		/// Decodes and discards count bytes, and returns false if the data ended first.
		/// </summary>
		public bool SkipBytes(int count)
		{
			byte[] buffer = new byte[1024];
			int read;
			while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
			{
				count = count - read;
			}
			return count <= 0;
		}

		/// <summary>
		/// Decodes and discards everything up to the end of the final block.
		/// </summary>
		public void Drain()
		{
			byte[] buffer = new byte[1024];
			while (Read(buffer, 0, 1024) > 0)
			{
			}
		}

		/// <summary>
		/// Walks the tree one bit per level, going right on 1 and left on 0, until it reaches a
		/// leaf; reaching null means the bits form no valid code.
		/// </summary>
		private static int ReadSymbol(BitReader bits, HuffmanNode node)
		{
			while (node != null && !node.IsLeaf)
			{
				if (bits.ReadBits(1) > 0)
				{
					node = node.Right;
				}
				else
				{
					node = node.Left;
				}
			}
			if (node == null)
			{
				throw new InvalidDataException("Invalid code in compressed data.");
			}
			return node.Symbol;
		}

		private static int ReadLength(BitReader bits, int symbol)
		{
			int baseLength;
			int extraBits;
			DeflateTables.GetLengthBase(symbol, out baseLength, out extraBits);
			if (extraBits > 0)
			{
				// The length is the table base plus an extra-bit value read directly after the
				// symbol.
				return baseLength + bits.ReadBits(extraBits);
			}
			return baseLength;
		}

		private static int ReadDistance(BitReader bits, HuffmanNode tree)
		{
			int code = ReadSymbol(bits, tree);
			// A code beyond either table is rejected before the tables are indexed.
			if (code >= DeflateTables.DistanceBase.Length || code >= DeflateTables.DistanceExtraBits.Length)
			{
				throw new InvalidDataException("Invalid distance code in compressed data.");
			}
			int baseDistance = DeflateTables.DistanceBase[code];
			int extraBits = DeflateTables.DistanceExtraBits[code];
			if (extraBits <= 0)
			{
				return baseDistance;
			}
			return baseDistance + bits.ReadBits(extraBits);
		}

		private void ReadDynamicCodes(BitReader bits, out CodeEntry[] literalCodes, out CodeEntry[] distanceCodes)
		{
			// The counts are stored minus an offset: 5 bits plus 257 literal codes, 5 bits plus 1
			// distance code, and 4 bits plus 4 code-length codes.
			int literalCount = bits.ReadBits(5) + 257;
			int distanceCount = bits.ReadBits(5) + 1;
			int codeLengthCount = bits.ReadBits(4) + 4;
			int[] order = DeflateTables.CodeLengthOrder;
			int[] codeLengthLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				// Lengths arrive in the order given by CodeLengthOrder, and the entries not sent
				// stay 0.
				codeLengthLengths[order[i]] = bits.ReadBits(3);
			}
			HuffmanNode codeLengthTree = DeflateTables.BuildTree(DeflateTables.CreateCodes(codeLengthLengths));
			// Literal and distance lengths are read as one sequence, so a repeat can cross the
			// boundary between them; the sequence is then split at literalCount.
			int[] lengths = ReadCodeLengths(bits, codeLengthTree, literalCount + distanceCount);
			literalCodes = new CodeEntry[literalCount];
			for (int i = 0; i < literalCount; i++)
			{
				literalCodes[i].Length = lengths[i];
			}
			DeflateTables.AssignCodes(literalCodes);
			distanceCodes = new CodeEntry[distanceCount];
			for (int i = 0; i < distanceCount; i++)
			{
				distanceCodes[i].Length = lengths[i + literalCount];
			}
			DeflateTables.AssignCodes(distanceCodes);
		}

		/// <summary>
		/// Symbols 0 to 15 are lengths; 16 repeats the previous length 3 to 6 times, 17 gives 3 to
		/// 10 zeros, and 18 gives 11 to 138 zeros. Zero runs only advance the index, because the
		/// array starts zeroed.
		/// </summary>
		private static int[] ReadCodeLengths(BitReader bits, HuffmanNode tree, int count)
		{
			int[] lengths = new int[count];
			int index = 0;
			while (index < count)
			{
				int symbol = ReadSymbol(bits, tree);
				if (symbol < 16)
				{
					lengths[index] = symbol;
				}
				else if (symbol == 16)
				{
					int repeat = bits.ReadBits(2) + 3;
					if (index == 0 || index + repeat > count)
					{
						throw new InvalidDataException("Invalid code lengths in compressed data.");
					}
					for (int i = 0; i < repeat; i++)
					{
						lengths[index + i] = lengths[index - 1];
					}
					// The run is advanced by one less than its size, because index++ below adds
					// the last step.
					index += repeat - 1;
				}
				else if (symbol == 17)
				{
					int zeros = bits.ReadBits(3) + 3;
					if (index + zeros > count)
					{
						throw new InvalidDataException("Invalid code lengths in compressed data.");
					}
					index += zeros - 1;
				}
				else if (symbol == 18)
				{
					int zeros = bits.ReadBits(7) + 11;
					if (index + zeros > count)
					{
						throw new InvalidDataException("Invalid code lengths in compressed data.");
					}
					index += zeros - 1;
				}
				index++;
			}
			return lengths;
		}
	}

	/// <summary>
	/// bitBuffer holds the unread bits from bitOffset up to bitCount, and position counts every bit
	/// taken, including bits that were skipped.
	/// </summary>
	private sealed class BitReader
	{
		private uint bitBuffer;
		private int bitOffset;
		private int bitCount;
		private Stream stream;
		internal long position;

		internal BitReader(Stream input)
		{
			stream = input;
		}

		/// <summary>
		/// Loads whole bytes only as needed. For example, on an empty buffer ReadBits(3) loads one
		/// byte and returns its low 3 bits; ReadBits(7) then needs 2 more bits, loads a second byte
		/// above the first, and returns bits 3 to 9.
		/// </summary>
		internal int ReadBits(int count)
		{
			position = position + count;
			int needed = count - (bitCount - bitOffset);
			while (needed > 0)
			{
				// At end of stream ReadByte returns -1, and the checked cast throws
				// OverflowException.
				bitBuffer = bitBuffer | checked((uint)stream.ReadByte()) << bitCount;
				bitCount += 8;
				needed -= 8;
			}
			int value = (int)(bitBuffer >> bitOffset) & ((1 << count) - 1);
			bitOffset += count;
			if (bitCount == bitOffset)
			{
				bitCount = bitOffset = 0;
				bitBuffer = 0u;
				return value;
			}
			// Drops consumed bytes: after 10 of 16 bits are read, the buffer shifts by 10 and
			// keeps 6 bits at offset 0.
			if (bitOffset >= 8)
			{
				bitBuffer >>= bitOffset;
				bitCount -= bitOffset;
				bitOffset = 0;
			}
			return value;
		}

		internal void AlignToByte()
		{
			// The dropped bits, always fewer than 8 because bytes are loaded only as needed, still
			// count in position.
			if (bitCount != bitOffset)
			{
				position += bitCount - bitOffset;
			}
			bitCount = bitOffset = 0;
			bitBuffer = 0u;
		}

		/// <summary>
		/// Reads bytes directly from the stream, skipping the bit buffer, so call it only after
		/// AlignToByte; position grows by 8 for each byte.
		/// </summary>
		internal int ReadBytes(byte[] buffer, int offset, int count)
		{
			int read = stream.Read(buffer, offset, count);
			position += read << 3;
			return read;
		}
	}

	/// <summary>
	/// A circular buffer of the last WindowSize output bytes; writePosition is where the next byte
	/// goes.
	/// </summary>
	private sealed class OutputWindow
	{
		private byte[] buffer;
		private int writePosition;
		internal int WindowSize;
		internal long totalWritten;

		internal OutputWindow(int size)
		{
			WindowSize = size;
			buffer = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			buffer[writePosition++] = value;
			if (writePosition >= WindowSize)
			{
				writePosition = 0;
			}
			totalWritten++;
		}

		internal void Write(byte[] data, int offset, int count)
		{
			totalWritten = totalWritten + count;
			// A write at least as long as the window keeps only its last WindowSize bytes.
			if (count >= WindowSize)
			{
				Array.Copy(data, offset + count - WindowSize, buffer, 0, WindowSize);
				writePosition = 0;
				return;
			}
			// A write past the end wraps around: with size 10, position 8 and 5 bytes, 2 bytes go
			// at the end and 3 at the start, leaving position 3.
			if (writePosition + count > WindowSize)
			{
				int firstPart = WindowSize - writePosition;
				int secondPart = writePosition + count - WindowSize;
				Array.Copy(data, offset, buffer, writePosition, firstPart);
				Array.Copy(data, offset + firstPart, buffer, 0, secondPart);
				writePosition = secondPart;
				return;
			}
			Array.Copy(data, offset, buffer, writePosition, count);
			writePosition += count;
			if (writePosition == WindowSize)
			{
				writePosition = 0;
			}
		}

		/// <summary>
		/// Returns length bytes starting distance bytes behind writePosition; CopyPending keeps
		/// length at or below distance, so the copy stays behind the write position.
		/// </summary>
		internal byte[] CopyFromHistory(int distance, int length)
		{
			byte[] result = new byte[length];
			// If the start lies before index 0 it wraps to the end: with size 10, position 2,
			// distance 5 and length 4, bytes 7 to 9 are copied, then byte 0.
			if (writePosition < distance)
			{
				int wrapped = distance - writePosition;
				if (wrapped >= length)
				{
					Array.Copy(buffer, WindowSize - wrapped, result, 0, length);
				}
				else
				{
					Array.Copy(buffer, WindowSize - wrapped, result, 0, wrapped);
					Array.Copy(buffer, 0, result, wrapped, length - wrapped);
				}
			}
			else
			{
				Array.Copy(buffer, writePosition - distance, result, 0, length);
			}
			return result;
		}
	}
}
