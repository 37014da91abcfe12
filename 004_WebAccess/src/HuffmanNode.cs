/// <summary>
/// A decoding tree node: a leaf holds a symbol, and inner nodes branch on one bit.
/// </summary>
internal sealed class HuffmanNode
{
	internal bool IsLeaf;
	internal ushort Symbol;
	internal HuffmanNode Left;
	internal HuffmanNode Right;
}
