/// <summary>
/// Holds the literal and length tree and the distance tree for one block.
/// </summary>
internal sealed class HuffmanTrees
{
	internal HuffmanNode LiteralTree;
	internal HuffmanNode DistanceTree;
}
