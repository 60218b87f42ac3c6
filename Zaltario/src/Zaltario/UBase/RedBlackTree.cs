using System.Collections.Generic;

namespace Zaltario.UBase
{
    /// <summary>
    /// Links and colour of a node of GenericRedBlackTree. Every tree has one sentinel node: it is
    /// the missing child of every leaf, the parent of the root, and the End position.
    /// </summary>
    public abstract class RedBlackNode<TNode> where TNode : RedBlackNode<TNode>
    {
        internal TNode left, right, parent;
        internal RedBlackColour colour;
        internal bool sentinel;

        public bool IsSentinel
        {
            get { return sentinel; }
        }
    }

    /// <summary>
    /// A tree node holding one value. Nodes are compared by reference.
    /// </summary>
    public class RedBlackValueNode<T> : RedBlackNode<RedBlackValueNode<T>>
    {
        public RedBlackValueNode() { }
        public RedBlackValueNode(T value) { Value = value; }

        public T Value { get; set; }

        /// <summary>
        /// Copies the value only; the node keeps its place in its tree.
        /// </summary>
        public void CopyFrom(RedBlackValueNode<T> other)
        {
            Value = other.Value;
        }
    }

    /// <summary>
    /// A red-black tree of nodes ordered by a node comparer. Equal nodes may be inserted more than
    /// once; a node is inserted after those equal to it.
    /// </summary>
    public class GenericRedBlackTree<TNode> where TNode : RedBlackNode<TNode>, new()
    {
        private readonly IComparer<TNode> comparer;
        private readonly TNode nil;
        private TNode root;
        private int count;

        public GenericRedBlackTree(IComparer<TNode> comparer)
        {
            this.comparer = comparer;
            nil = new TNode();
            nil.sentinel = true;
            nil.colour = RedBlackColour.Black;
            nil.left = nil.right = nil.parent = nil;
            root = nil;
        }

        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// The sentinel: returned when a search finds nothing, and the End position.
        /// </summary>
        public TNode NotFound
        {
            get { return nil; }
        }

        public void Clear()
        {
            root = nil;
            count = 0;
        }

        public TNode Insert(TNode node)
        {
            TNode parent = nil;
            bool left = false;
            for (TNode x = root; !x.sentinel; x = left ? x.left : x.right)
            {
                parent = x;
                left = comparer.Compare(node, x) < 0;
            }
            return Attach(node, parent, left);
        }

        /// <summary>
        /// Inserts the node next to hint when the order allows it there, otherwise as Insert(node)
        /// does. A hint of NotFound means the end of the tree.
        /// </summary>
        public TNode Insert(TNode node, TNode hint)
        {
            TNode before = hint.sentinel ? Rightmost() : PreviousNode(hint);
            if ((hint.sentinel || comparer.Compare(node, hint) <= 0) && (before.sentinel || comparer.Compare(before, node) <= 0))
            {
                if (hint.sentinel)
                    return before.sentinel ? Attach(node, nil, false) : Attach(node, before, false);
                if (hint.left.sentinel)
                    return Attach(node, hint, true);
                return Attach(node, Maximum(hint.left), false);
            }
            if (!hint.sentinel && comparer.Compare(hint, node) <= 0)
            {
                TNode after = NextNode(hint);
                if (after.sentinel || comparer.Compare(node, after) <= 0)
                {
                    if (hint.right.sentinel)
                        return Attach(node, hint, false);
                    return Attach(node, Minimum(hint.right), true);
                }
            }
            return Insert(node);
        }

        /// <summary>
        /// Removes the node from the tree; deleting NotFound does nothing.
        /// </summary>
        public void Delete(TNode z)
        {
            if (z.sentinel)
                return;
            TNode y = z, x;
            RedBlackColour removed = y.colour;
            if (z.left.sentinel)
            {
                x = z.right;
                Transplant(z, z.right);
            }
            else if (z.right.sentinel)
            {
                x = z.left;
                Transplant(z, z.left);
            }
            else
            {
                y = Minimum(z.right);
                removed = y.colour;
                x = y.right;
                if (y.parent == z)
                    x.parent = y;
                else
                {
                    Transplant(y, y.right);
                    y.right = z.right;
                    y.right.parent = y;
                }
                Transplant(z, y);
                y.left = z.left;
                y.left.parent = y;
                y.colour = z.colour;
            }
            if (removed == RedBlackColour.Black)
                DeleteFixup(x);
            --count;
        }

        /// <summary>
        /// With lowerBound the first node not less than probe, otherwise the first node greater
        /// than it. With exact, NotFound unless that node equals probe.
        /// </summary>
        public TNode FindNode(TNode probe, bool lowerBound, bool exact)
        {
            TNode result = nil;
            for (TNode x = root; !x.sentinel; )
            {
                int c = comparer.Compare(probe, x);
                if (c < 0 || (lowerBound && c == 0))
                {
                    result = x;
                    x = x.left;
                }
                else
                    x = x.right;
            }
            if (exact && (result.sentinel || comparer.Compare(probe, result) != 0))
                return nil;
            return result;
        }

        public TNode Leftmost()
        {
            return root.sentinel ? nil : Minimum(root);
        }

        public TNode Rightmost()
        {
            return root.sentinel ? nil : Maximum(root);
        }

        /// <summary>
        /// For a probe ordered before from: the first node not less than probe, which is at or
        /// before from.
        /// </summary>
        public TNode SearchBefore(TNode from, TNode probe)
        {
            return FindNode(probe, true, false);
        }

        /// <summary>
        /// For a probe ordered after from: the last node not greater than probe, which is at or
        /// after from.
        /// </summary>
        public TNode SearchAfter(TNode from, TNode probe)
        {
            TNode next = FindNode(probe, false, false);
            return next.sentinel ? Rightmost() : PreviousNode(next);
        }

        /// <summary>
        /// The next node in order; the sentinel after the last node and after the sentinel.
        /// </summary>
        public static TNode NextNode(TNode node)
        {
            if (node.sentinel)
                return node;
            if (!node.right.sentinel)
                return Minimum(node.right);
            TNode p = node.parent;
            while (!p.sentinel && node == p.right)
            {
                node = p;
                p = p.parent;
            }
            return p;
        }

        /// <summary>
        /// The previous node in order; the sentinel before the first node and before the
        /// sentinel.
        /// </summary>
        public static TNode PreviousNode(TNode node)
        {
            if (node.sentinel)
                return node;
            if (!node.left.sentinel)
                return Maximum(node.left);
            TNode p = node.parent;
            while (!p.sentinel && node == p.left)
            {
                node = p;
                p = p.parent;
            }
            return p;
        }

        private static TNode Minimum(TNode x)
        {
            while (!x.left.sentinel)
                x = x.left;
            return x;
        }

        private static TNode Maximum(TNode x)
        {
            while (!x.right.sentinel)
                x = x.right;
            return x;
        }

        private TNode Attach(TNode node, TNode parent, bool left)
        {
            node.parent = parent;
            node.left = node.right = nil;
            node.colour = RedBlackColour.Red;
            if (parent.sentinel)
                root = node;
            else if (left)
                parent.left = node;
            else
                parent.right = node;
            ++count;
            InsertFixup(node);
            return node;
        }

        private void InsertFixup(TNode z)
        {
            while (z.parent.colour == RedBlackColour.Red)
            {
                TNode g = z.parent.parent;
                bool parentLeft = z.parent == g.left;
                TNode uncle = parentLeft ? g.right : g.left;
                if (uncle.colour == RedBlackColour.Red)
                {
                    z.parent.colour = uncle.colour = RedBlackColour.Black;
                    g.colour = RedBlackColour.Red;
                    z = g;
                    continue;
                }
                if (z == (parentLeft ? z.parent.right : z.parent.left))
                {
                    z = z.parent;
                    Rotate(z, parentLeft);
                }
                z.parent.colour = RedBlackColour.Black;
                g.colour = RedBlackColour.Red;
                Rotate(g, !parentLeft);
            }
            root.colour = RedBlackColour.Black;
        }

        private void DeleteFixup(TNode x)
        {
            while (x != root && x.colour == RedBlackColour.Black)
            {
                bool xLeft = x == x.parent.left;
                TNode w = xLeft ? x.parent.right : x.parent.left;
                if (w.colour == RedBlackColour.Red)
                {
                    w.colour = RedBlackColour.Black;
                    x.parent.colour = RedBlackColour.Red;
                    Rotate(x.parent, xLeft);
                    w = xLeft ? x.parent.right : x.parent.left;
                }
                TNode near = xLeft ? w.left : w.right, far = xLeft ? w.right : w.left;
                if (near.colour == RedBlackColour.Black && far.colour == RedBlackColour.Black)
                {
                    w.colour = RedBlackColour.Red;
                    x = x.parent;
                    continue;
                }
                if (far.colour == RedBlackColour.Black)
                {
                    near.colour = RedBlackColour.Black;
                    w.colour = RedBlackColour.Red;
                    Rotate(w, !xLeft);
                    w = xLeft ? x.parent.right : x.parent.left;
                }
                w.colour = x.parent.colour;
                x.parent.colour = RedBlackColour.Black;
                (xLeft ? w.right : w.left).colour = RedBlackColour.Black;
                Rotate(x.parent, xLeft);
                x = root;
            }
            x.colour = RedBlackColour.Black;
        }

        /// <summary>
        /// Left rotation when toLeft, otherwise right rotation, about x.
        /// </summary>
        private void Rotate(TNode x, bool toLeft)
        {
            TNode y = toLeft ? x.right : x.left;
            TNode inner = toLeft ? y.left : y.right;
            if (toLeft)
                x.right = inner;
            else
                x.left = inner;
            if (!inner.sentinel)
                inner.parent = x;
            y.parent = x.parent;
            if (x.parent.sentinel)
                root = y;
            else if (x == x.parent.left)
                x.parent.left = y;
            else
                x.parent.right = y;
            if (toLeft)
                y.left = x;
            else
                y.right = x;
            x.parent = y;
        }

        private void Transplant(TNode u, TNode v)
        {
            if (u.parent.sentinel)
                root = v;
            else if (u == u.parent.left)
                u.parent.left = v;
            else
                u.parent.right = v;
            v.parent = u.parent;
        }
    }

    /// <summary>
    /// Orders nodes by their values.
    /// </summary>
    public sealed class ValueNodeComparer<T> : IComparer<RedBlackValueNode<T>>
    {
        private readonly IComparer<T> comparer;
        public ValueNodeComparer(IComparer<T> comparer) { this.comparer = comparer; }
        public int Compare(RedBlackValueNode<T> x, RedBlackValueNode<T> y) { return comparer.Compare(x.Value, y.Value); }
    }

    /// <summary>
    /// Orders pairs by their keys alone.
    /// </summary>
    public sealed class KeyValueComparer<TKey, TValue> : IComparer<KeyValuePair<TKey, TValue>>
    {
        private readonly IComparer<TKey> comparer;
        public KeyValueComparer(IComparer<TKey> comparer) { this.comparer = comparer; }
        public int Compare(KeyValuePair<TKey, TValue> x, KeyValuePair<TKey, TValue> y) { return comparer.Compare(x.Key, y.Key); }
    }

    /// <summary>
    /// Orders nodes of pairs by the keys alone.
    /// </summary>
    public sealed class KeyValueNodeComparer<TKey, TValue> : IComparer<RedBlackValueNode<KeyValuePair<TKey, TValue>>>
    {
        private readonly IComparer<TKey> comparer;
        public KeyValueNodeComparer(IComparer<TKey> comparer) { this.comparer = comparer; }
        public int Compare(RedBlackValueNode<KeyValuePair<TKey, TValue>> x, RedBlackValueNode<KeyValuePair<TKey, TValue>> y)
        {
            return comparer.Compare(x.Value.Key, y.Value.Key);
        }
    }
}
