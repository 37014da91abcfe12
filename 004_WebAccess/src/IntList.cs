/*
 * A list of ints that supports appending, reading by index and copying out.
 */
using System;

internal class IntList
{
	private int[] items;
	private int count;

	public int Count
	{
		get
		{
			return count;
		}
	}

	/// <summary>
	/// This reads the array directly, so an index between Count and the capacity returns 0.
	/// </summary>
	public int this[int index]
	{
		get
		{
			return items[index];
		}
	}

	public IntList()
	{
		items = new int[16];
	}

	/// <summary>
	/// Capacity starts at 16 and doubles when full; the index where the value was stored is
	/// returned.
	/// </summary>
	public int Add(int value)
	{
		if (count == items.Length)
		{
			int[] grown = new int[count * 2];
			Array.Copy(items, 0, grown, 0, count);
			items = grown;
		}
		items[count] = value;
		return count++;
	}

	public int[] ToArray()
	{
		int[] result = new int[count];
		Array.Copy(items, 0, result, 0, count);
		return result;
	}
}
