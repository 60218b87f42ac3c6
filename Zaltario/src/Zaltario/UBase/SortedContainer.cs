/*
 * Provides ordered set, multiset, map and multimap collections on top of GenericRedBlackTree, with
 * iterator-style access in place of indexes. SortedContainer owns the tree, the value comparer and
 * the end iterator, and supplies the bound-based lookups. Multiset keeps duplicates, while Set
 * refuses a value its comparer calls equal to one already stored. Map and Multimap store
 * KeyValuePair entries and look them up by key through probe pairs whose value half is a
 * placeholder. Derived classes use the protected parameterless constructors and then call
 * initialise, which must run before any other member because it creates the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zaltario.UBase
{
    //! Base that doesn't allow inserting iterators using copyconstructor or assignment so can't invalidate semantics
    public class SortedContainer<TValue>
    {
        /// <summary>
        /// Holds one node per stored value, ordered by the node comparer passed to initialise.
        /// </summary>
        internal GenericRedBlackTree<RedBlackValueNode<TValue>> tree;
        internal IComparer<TValue> value_comparer;
        /// <summary>
        /// Built once from tree.NotFound, so it compares equal to any iterator a lookup builds from
        /// that same node.
        /// </summary>
        internal Iterator<TValue> end_iterator;

        //! The end is returned from what are essentially lookup operations if the value in question wasn't found
        public Iterator<TValue> End
        {
            get { return end_iterator; }
        }

        public bool Empty
        {
            get { return (0 == tree.Count); }
        }

        public void Clear()
        {
            tree.Clear();
        }

        public int Count() { return tree.Count; }
        /// <summary>
        /// Walks from the lower to the upper bound of x, counting nodes; Multimap relies on this
        /// version because Multiset does not override it. Example: when the bounds enclose the two
        /// 5s in 3,5,5,7, the loop counts 2.
        /// </summary>
        public virtual int Count(TValue x)
        {
            var result = 0;
            var lower = LowerBound(x);
            var upper = UpperBound(x);
            while (lower.Neq(upper))
            {
                // Covers a lower bound that lands on a larger value: if the first node does not
                // compare equal to x, the range holds no match and 0 is returned before anything
                // is counted.
                if ((0 == result) && (0 != value_comparer.Compare(lower.Value, x))) return 0;
                ++result;
                lower.Increment();
            }
            return result;
        }

        /// <summary>
        /// Wraps x in a new node and inserts it with no duplicate check; Set overrides both
        /// overloads to refuse equal values.
        /// </summary>
        public virtual Iterator<TValue> Insert(TValue x)
        {
            return new Iterator<TValue>(tree.Insert(new RedBlackValueNode<TValue>(x)));
        }

        public virtual Iterator<TValue> Insert(TValue x, Iterator<TValue> hint)
        {
            return new Iterator<TValue>(tree.Insert(new RedBlackValueNode<TValue>(x), hint.Node));
        }

        public virtual void Erase(Iterator<TValue> x)
        {
            tree.Delete(x.Node);
        }

        /// <summary>
        /// Each lookup builds a throwaway node carrying x, because the tree searches by node rather
        /// than by value.
        /// </summary>
        public Iterator<TValue> Find(TValue x)
        {
            var result = new RedBlackValueNode<TValue>(); result.Value = x;
            return new Iterator<TValue>(tree.FindNode(result, true, true));
        }

        public Iterator<TValue> LowerBound(TValue x)
        {
            var result = new RedBlackValueNode<TValue>(); result.Value = x;
            return new Iterator<TValue>(tree.FindNode(result, true, false));
        }

        public Iterator<TValue> UpperBound(TValue x)
        {
            var result = new RedBlackValueNode<TValue>(); result.Value = x;
            var retval = new Iterator<TValue>(tree.FindNode(result, false, false));
            // FindNode with both flags false may stop on a node equal to x; stepping once past it
            // moves the result beyond that match.
            if (retval.Neq(End) && (0 == value_comparer.Compare(retval.Value, x))) retval.Increment();
            return retval;
        }

        /// <summary>
        /// Starts at the smallest value; Rbegin mirrors it from the rightmost node for backward
        /// walks, which stop at Rend.
        /// </summary>
        public Iterator<TValue> Begin
        {
            get { return new Iterator<TValue>(tree.Leftmost()); }
        }

        public Iterator<TValue> Rbegin
        {
            get { return new Iterator<TValue>(tree.Rightmost()); }
        }

        /// <summary>
        /// Backward ranges end at the same sentinel as forward ones, so Rend and End are
        /// interchangeable.
        /// </summary>
        public Iterator<TValue> Rend
        {
            get { return End; }
        }
        /// <summary>
        /// Orders the tree with ValueNodeComparer over the given comparer, and lookups compare
        /// values with that same comparer, so the two orders agree.
        /// </summary>
        public SortedContainer(IComparer<TValue> comparer)
        {
            initialise(comparer, new ValueNodeComparer<TValue>(comparer));
        }

        /// <summary>
        /// Each constructor must call this before use; it sets value_comparer, builds the tree and
        /// derives end_iterator from that tree, so all three describe one tree.
        /// </summary>
        internal void initialise(IComparer<TValue> comparer, IComparer<RedBlackValueNode<TValue>> node_comparer)
        {
            value_comparer = comparer;
            tree = new GenericRedBlackTree<RedBlackValueNode<TValue>>(node_comparer);
            end_iterator = new Iterator<TValue>(tree.NotFound);
        }

        //! \brief Called by the Multiset derived class.
        protected SortedContainer() { }
    }

    //! \brief Allows multiple values (as a binary copy) to be added. Only allows erasing 
    //! a single member (does not delete all 'equal' values).
    public class Multiset<TValue> : SortedContainer<TValue>
    {
        /// <summary>
        /// Any begin and end pair from this container works, such as Begin with End, or a
        /// LowerBound with an UpperBound.
        /// </summary>
        public SetEnumerator<TValue> Forwards(Iterator<TValue> begin, Iterator<TValue> end)
        {
            return new SetEnumerator<TValue>(begin, end, true);
        }

        public SetEnumerator<TValue> Backwards(Iterator<TValue> begin, Iterator<TValue> end)
        {
            return new SetEnumerator<TValue>(begin, end, false);
        }

        /// <summary>
        /// Uses the protected base constructor, so initialise runs once, here.
        /// </summary>
        public Multiset(IComparer<TValue> comparer)
        {
            initialise(comparer, new ValueNodeComparer<TValue>(comparer));
        }

        //! \brief Called by the Multimap derived class.
        protected Multiset() { }
    }

    //! \brief Allows multiple pairs (as a binary copy) with the same Key to be added. Only 
    //! allows erasing a single member (does not delete all Key matches). Derived from 
    //! Multiset so shares the same enumerators.
    public class Multimap<TKey, TValue> : Multiset<KeyValuePair<TKey, TValue>>
    {
        /// <summary>
        /// Never assigned, so it holds default(TValue); it fills the value half of the pairs used
        /// only for key lookups.
        /// </summary>
        TValue dummy_not_intended_to_be_assigned_to;

        //! This returns the number of elements matching Parameter \a x.
        public int Count(TKey x)
        {
            // Builds a probe pair from x and the placeholder value and passes it to the pair-based
            // base count, whose comparer was built from the key comparer.
            return Count(new KeyValuePair<TKey, TValue>(x, dummy_not_intended_to_be_assigned_to));
        }

        public Iterator<KeyValuePair<TKey, TValue>> Find(TKey x)
        {
            return Find(new KeyValuePair<TKey, TValue>(x, dummy_not_intended_to_be_assigned_to));
        }

        public Iterator<KeyValuePair<TKey, TValue>> LowerBound(TKey x)
        {
            return LowerBound(new KeyValuePair<TKey, TValue>(x, dummy_not_intended_to_be_assigned_to));
        }

        public Iterator<KeyValuePair<TKey, TValue>> UpperBound(TKey x)
        {
            return UpperBound(new KeyValuePair<TKey, TValue>(x, dummy_not_intended_to_be_assigned_to));
        }

        /// <summary>
        /// Keeps the node's own key and replaces only the value through CopyFrom, so the node stays
        /// where it is in the tree; nothing is written at End.
        /// </summary>
        public void Assign(Iterator<KeyValuePair<TKey, TValue>> position, TValue value)
        {
            var node = new RedBlackValueNode<KeyValuePair<TKey, TValue>>(new KeyValuePair<TKey, TValue>(position.Node.Value.Key, value));
            if (position.Neq(End)) position.Node.CopyFrom(node);
        }

        public MapEnumerator<TKey, TValue> Forwards(Iterator<KeyValuePair<TKey, TValue>> begin, Iterator<KeyValuePair<TKey, TValue>> end)
        {
            return new MapEnumerator<TKey, TValue>(begin, end, true);
        }

        public MapEnumerator<TKey, TValue> Backwards(Iterator<KeyValuePair<TKey, TValue>> begin, Iterator<KeyValuePair<TKey, TValue>> end)
        {
            return new MapEnumerator<TKey, TValue>(begin, end, false);
        }
        /// <summary>
        /// Enumerates whole pairs rather than values by forwarding to Multiset's methods, which the
        /// MapEnumerator overloads above hide.
        /// </summary>
        public SetEnumerator<KeyValuePair<TKey, TValue>> ForwardsPair(Iterator<KeyValuePair<TKey, TValue>> begin, Iterator<KeyValuePair<TKey, TValue>> end)
        {
            return base.Forwards(begin, end);
        }

        public SetEnumerator<KeyValuePair<TKey, TValue>> BackwardsPair(Iterator<KeyValuePair<TKey, TValue>> begin, Iterator<KeyValuePair<TKey, TValue>> end)
        {
            return base.Backwards(begin, end);
        }
        /// <summary>
        /// Orders pairs with a value comparer and a node comparer that are both built from the key
        /// comparer.
        /// </summary>
        public Multimap(IComparer<TKey> comparer)
        {
            initialise(new KeyValueComparer<TKey, TValue>(comparer), new KeyValueNodeComparer<TKey, TValue>(comparer));
        }
    }

    //! \brief Does non-binary copies & tests for equality using user-supplied comparison function.
    public class Set<TValue> : SortedContainer<TValue>
    {
        /// <summary>
        /// Because at most one equal value is stored, a single LowerBound check replaces the range
        /// walk: the result is 1 if it lands on a value equal to x, otherwise 0.
        /// </summary>
        public override int Count(TValue x)
        {
            var lower = LowerBound(x);
            return lower.Eq(End) || 0 != value_comparer.Compare(lower.Value, x) ? 0 : 1;
        }
        public override Iterator<TValue> Insert(TValue x)
        {
            var hint = LowerBound(x);
            // A value equal to one already stored is not inserted, and End is returned rather than
            // the existing element; otherwise the lower bound serves as the insert hint.
            return hint.Eq(End) || 0 != value_comparer.Compare(hint.Value, x) ?
                base.Insert(x, hint) : End;
        }

        /// <summary>
        /// Starts the duplicate search from the caller's hint rather than from the root, then
        /// inserts with the node it found as the hint.
        /// </summary>
        public override Iterator<TValue> Insert(TValue x, Iterator<TValue> hint)
        {
            //Empty object or hint is end so no hinting possible
            if (hint.Eq(End)) return Insert(x);

            // Example: with 2 and 8 stored and the hint at 8, inserting 5 gives cmp < 0 and
            // searches before 8, while inserting 8 gives cmp 0 and checks the hint node itself.
            int cmp = value_comparer.Compare(x, hint.Value);
            //If x < hint then it's possible that before hint will also be less
            
            RedBlackValueNode<TValue> node;
            if (cmp == 0) 
            {
                node = hint.Node;   //value equals hint
            }
            else
            {
                //Create a node because otherwise we can't do the search. The node doesn't ever get added to the tree
                RedBlackValueNode<TValue> tmp = new RedBlackValueNode<TValue>();
                tmp.Value = x;

                if (cmp < 0) 
                {
                    node = tree.SearchBefore(hint.Node, tmp);
                }
                else
                {
                    node = tree.SearchAfter(hint.Node, tmp);
                }
            }
            // An equal value found near the hint means a duplicate, so End is returned and nothing
            // is inserted; in the example, inserting 8 takes this branch.
            return (value_comparer.Compare(x, node.Value) != 0) ? 
                base.Insert(x, new Iterator<TValue>(node)) : End;
        }

        public void Erase(TValue x)
        {
            Erase(Find(x));
        }
        public SetEnumerator<TValue> Forwards(Iterator<TValue> begin, Iterator<TValue> end)
        {
            return new SetEnumerator<TValue>(begin, end, true);
        }

        public SetEnumerator<TValue> Backwards(Iterator<TValue> begin, Iterator<TValue> end)
        {
            return new SetEnumerator<TValue>(begin, end, false);
        }
        /// <summary>
        /// Runs the base constructor and then initialise again, so the tree and end iterator left
        /// in place are the ones built in this body.
        /// </summary>
        public Set(IComparer<TValue> comparer)
            : base(comparer)
        {
            initialise(comparer, new ValueNodeComparer<TValue>(comparer));
        }

        //! \brief Called by the Map derived class.
        protected Set() { }
    }

    /// <summary>
    /// Stores one pair per key as judged by the comparer built from the key comparer, reusing Set's
    /// duplicate-refusing inserts.
    /// </summary>
    public class Map<TKey, TValue> : Set<KeyValuePair<TKey, TValue>>
    {
        TValue dummy_not_intended_to_be_assigned_to;

        //! This returns the number of elements matching Parameter \a x.
        public int Count(TKey x)
        {
            return Count(new KeyValuePair<TKey, TValue>(x, dummy_not_intended_to_be_assigned_to));
        }

        public Iterator<KeyValuePair<TKey, TValue>> Find(TKey x)
        {
            return Find(new KeyValuePair<TKey, TValue>(x, dummy_not_intended_to_be_assigned_to));
        }

        public Iterator<KeyValuePair<TKey, TValue>> LowerBound(TKey x)
        {
            return LowerBound(new KeyValuePair<TKey, TValue>(x, dummy_not_intended_to_be_assigned_to));
        }

        public Iterator<KeyValuePair<TKey, TValue>> UpperBound(TKey x)
        {
            return UpperBound(new KeyValuePair<TKey, TValue>(x, dummy_not_intended_to_be_assigned_to));
        }

        public void Erase(TKey key)
        {
            Erase(Find(key));
        }

        //This doesn't re-insert into the tree if not needed
        public void Assign(Iterator<KeyValuePair<TKey, TValue>> position, TValue value)
        {
            // Builds the replacement pair from the node's existing key, and CopyFrom overwrites
            // the node only when position is not End.
            var node = new RedBlackValueNode<KeyValuePair<TKey, TValue>>();
            node.Value = new KeyValuePair<TKey, TValue>(position.Node.Value.Key, value);
            if (position.Neq(End)) position.Node.CopyFrom(node);
        }

        //This doesn't re-insert into the tree if not needed
        public TValue this[TKey x]
        {
            get
            {
                // Reading a missing key inserts it. Example: on an empty map, m[4] finds End,
                // inserts (4, default(TValue)) with that End as the hint, and returns
                // default(TValue).
                KeyValuePair<TKey, TValue> kv = new KeyValuePair<TKey,TValue>(x, dummy_not_intended_to_be_assigned_to);
                var ret = base.LowerBound(kv);
                // The lower bound both tests for the key and, on a miss, is reused as the insert
                // hint.
                if (ret.Eq(End) || 0 != value_comparer.Compare(kv, ret.Value))
                    return Insert(kv, ret).Value.Value;  //x not found - insert a value
                return ret.Value.Value;
            }
            set
            {
                KeyValuePair<TKey, TValue> kv = new KeyValuePair<TKey, TValue>(x, (TValue)value);
                var ret = base.LowerBound(kv);
                if (ret.Eq(End) || 0 != value_comparer.Compare(kv, ret.Value))
                {
                    Insert(kv, ret);  //x not found - insert a value
                }
                else //Avoid reinsertion
                {
                    // On a hit, CopyFrom overwrites the found node in place with the new pair,
                    // whose key compares equal, so the tree order is unchanged.
                    RedBlackValueNode<KeyValuePair<TKey, TValue>> tmp = new RedBlackValueNode<KeyValuePair<TKey, TValue>>();
                    tmp.Value = kv;
                    ret.Node.CopyFrom(tmp);
                }
            }
        }

        public MapEnumerator<TKey, TValue> Forwards(Iterator<KeyValuePair<TKey, TValue>> begin, Iterator<KeyValuePair<TKey, TValue>> end)
        {
            return new MapEnumerator<TKey, TValue>(begin, end, true);
        }

        public MapEnumerator<TKey, TValue> Backwards(Iterator<KeyValuePair<TKey, TValue>> begin, Iterator<KeyValuePair<TKey, TValue>> end)
        {
            return new MapEnumerator<TKey, TValue>(begin, end, false);
        }

        public SetEnumerator<KeyValuePair<TKey, TValue>> ForwardsPair(Iterator<KeyValuePair<TKey, TValue>> begin, Iterator<KeyValuePair<TKey, TValue>> end)
        {
            return base.Forwards(begin, end);
        }

        public SetEnumerator<KeyValuePair<TKey, TValue>> BackwardsPair(Iterator<KeyValuePair<TKey, TValue>> begin, Iterator<KeyValuePair<TKey, TValue>> end)
        {
            return base.Backwards(begin, end);
        }
        /// <summary>
        /// Uses Set's protected constructor, so the pair comparers passed here are the only ones
        /// initialise receives.
        /// </summary>
        public Map(IComparer<TKey> comparer)
        {
            initialise(new KeyValueComparer<TKey, TValue>(comparer), new KeyValueNodeComparer<TKey, TValue>(comparer));
        }
    }
}
