/*
 * A node with a red flag, a ushort level, left and right child links, and a static lookup from
 * integer keys to fixed negative constants.
 */
using System.Runtime.CompilerServices;

internal sealed class RedBlackNode
{
    internal bool IsRed;
    internal ushort Level;
    internal RedBlackNode Left;
    internal RedBlackNode Right;

    internal static int ResolveConstant(int key)
    {
        switch (key)
        {
            case 118:
                return -247;

            case 119:
                return -252;

            case 122:
                return -254;

            case 123:
                return -250;

            case 124:
                return -253;

            case 126:
                return -248;

            case 127:
                return -249;

            case 130:
                return -246;

            case 132:
                return -245;
        }
        // Keys outside the nine listed cases, such as 120 or 125, fall through to -1.
        return -1;
    }
}
