/*
 * Walks the red-black trees behind the sorted containers. Iterator holds one tree node and steps
 * to the next or previous node through GenericRedBlackTree's static helpers. SetEnumerator and
 * MapEnumerator pair a begin and an end Iterator so that a range can be consumed by foreach or
 * LINQ. An end iterator wraps a sentinel node, and reading Value there throws ArgumentException,
 * which the enumerators turn into the InvalidOperationException that IEnumerator callers expect.
 * MapEnumerator walks key-value pairs but yields only the value half.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zaltario.UBase
{
    /// <summary>
    /// Position in a tree, held by value: copying an Iterator copies the node reference, so two
    /// copies move independently while pointing at the same shared node.
    /// </summary>
    public struct Iterator<TValue>
    {
        private RedBlackValueNode<TValue> node;
        internal RedBlackValueNode<TValue> Node
        {
            get { return node; }
        }

        public TValue Value
        {
            get
            {
                if (Node.IsSentinel)
                {
                    throw new ArgumentException(PublicELNEZA.Resources.Messages.NullIteratorDereference); //If TValue is a "struct" type (vs. a class) there is no way to return "null" so we must throw an exception
                }
                return Node.Value;
            }
        }

        /// <summary>
        /// Moves only this copy; callers holding other copies of the iterator keep their old
        /// position.
        /// </summary>
        public void Increment()
        {
            node = GenericRedBlackTree<RedBlackValueNode<TValue>>.NextNode(node);
        }

        public void Decrement()
        {
            node = GenericRedBlackTree<RedBlackValueNode<TValue>>.PreviousNode(node);
        }

        /// <summary>
        /// Two iterators are equal when they wrap the same node by ==, which is how the enumerators
        /// detect that they have reached their end iterator.
        /// </summary>
        public bool Eq(Iterator<TValue> other)
        {
            return Node == other.Node;
        }

        public bool Neq(Iterator<TValue> other)
        {
            return !(Node == other.Node);
        }

        internal Iterator(RedBlackValueNode<TValue> n)
        {
            node = n;
        }
    }

    /// <summary>
    /// Enumerates from begin up to, but not including, end, stepping forwards with Increment or
    /// backwards with Decrement.
    /// </summary>
    public struct SetEnumerator<TValue> : IEnumerator<TValue>, IEnumerable<TValue>
    {
        Iterator<TValue> begin, current, end;
        bool forwards;
        /// <summary>
        /// True until the first MoveNext after construction or Reset, which then places current on
        /// begin without stepping.
        /// </summary>
        bool reset;

        public TValue Current
        {
            get
            {
                try
                {
                    return current.Value;
                }
                catch (ArgumentException)
                {
                    throw new InvalidOperationException();
                }
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returning the struct as an interface boxes a copy, so a foreach loop advances that copy
        /// and this variable keeps its own position.
        /// </summary>
        public IEnumerator<TValue> GetEnumerator()
        {
            return this;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                try
                {
                    return current.Value;
                }
                catch (ArgumentException)
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// When begin equals end, the first call sets current to begin and returns false at once.
        /// Otherwise each later call steps once and reports whether end is still ahead, and once
        /// current reaches end it stays there.
        /// </summary>
        public bool MoveNext()
        {
            if (reset)
            {
                current = begin;
                reset = false;
            }
            else if (current.Neq(end))
            {
                if (forwards)
                {
                    current.Increment();
                }
                else
                {
                    current.Decrement();
                }
            }
            return current.Neq(end);
        }

        public void Reset()
        {
            reset = true;
        }

        /// <summary>
        /// current starts at begin too, but reset makes the first MoveNext reload it, so Current is
        /// only meaningful after that call.
        /// </summary>
        public SetEnumerator(Iterator<TValue> begin_it, Iterator<TValue> end_it, bool forwards_flag)
        {
            current = begin_it;
            begin = begin_it;
            end = end_it;
            reset = true;
            forwards = forwards_flag;
        }        
    }

    /// <summary>
    /// Steps exactly like SetEnumerator over pair iterators, except that Current drops the key and
    /// returns the pair's value.
    /// </summary>
    public struct MapEnumerator<TKey, TValue> : IEnumerator<TValue>, IEnumerable<TValue>
    {
        Iterator<KeyValuePair<TKey, TValue>> begin, current, end;
        bool forwards;
        bool reset;

        public TValue Current
        {
            get
            {
                try
                {
                    var result = current.Value;
                    return result.Value;
                }
                catch (ArgumentException)
                {
                    throw new InvalidOperationException();
                }
            }
        }

        public void Dispose()
        {
        }

        public IEnumerator<TValue> GetEnumerator()
        {
            return this;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                try
                {
                    var result = current.Value;
                    return result.Value;
                }
                catch (ArgumentException)
                {
                    throw new InvalidOperationException();
                }
            }
        }

        public bool MoveNext()
        {
            if (reset)
            {
                current = begin;
                reset = false;
            }
            else if (current.Neq(end))
            {
                if (forwards)
                {
                    current.Increment();
                }
                else
                {
                    current.Decrement();
                }
            }
            return current.Neq(end);
        }

        public void Reset()
        {
            reset = true;
        }

        public MapEnumerator(Iterator<KeyValuePair<TKey, TValue>> begin_it, Iterator<KeyValuePair<TKey, TValue>> end_it, bool forwards_flag)
        {
            begin = begin_it;
            current = begin_it;
            end = end_it;
            reset = true;
            forwards = forwards_flag;
        }        
    }
}
