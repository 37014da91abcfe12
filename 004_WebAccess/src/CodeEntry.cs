/// <summary>
/// A code value and its bit length, used to build Huffman trees.
/// </summary>
internal struct CodeEntry
{
	public int Code;
	public int Length;
}
