/*
 * Plain holder of two RedBlackNode references with no behavior.
 */
using System.Runtime.CompilerServices;

internal sealed class NodePair
{
    internal RedBlackNode First;
    internal RedBlackNode Second;
}
