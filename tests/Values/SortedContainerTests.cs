/*
 * Tests the ordered containers Set, Map and Multimap: sorted unique insertion, bound searches,
 * hinted inserts, iterator stepping and its errors, a seeded random run checked against SortedSet,
 * map default insertion and multimap duplicate ordering.
 */
using Xunit;
using Zaltario.UBase;

namespace Zaltario.Tests.Values
{
    public class SortedContainerTests
    {
        static int[] All(Set<int> s) => s.Forwards(s.Begin, s.End).ToArray();

        [Fact]
        public void SetKeepsOneOfEachInOrderAndFindsBounds()
        {
            var set = new Set<int>(new BaseComparer<int>());
            foreach (var v in new[] { 5, 1, 9, 3, 7, 3 })
                set.Insert(v);
            // Inserting a value already present returns End, which is how a refused duplicate is
            // signalled.
            Assert.True(set.Insert(5).Eq(set.End));
            Assert.Equal(new[] { 1, 3, 5, 7, 9 }, All(set));
            Assert.Equal(new[] { 9, 7, 5, 3, 1 }, set.Backwards(set.Rbegin, set.Rend).ToArray());
            // LowerBound(4) and LowerBound(6) land on the next larger values, 5 and 7, while
            // UpperBound(5) skips past 5 to 7.
            Assert.Equal((5, 7, 5, 7), (set.Find(5).Value, set.UpperBound(5).Value, set.LowerBound(4).Value, set.LowerBound(6).Value));
            Assert.True(set.Find(4).Eq(set.End) && set.UpperBound(9).Eq(set.End));
            Assert.Equal((1, 0), (set.Count(3), set.Count(4)));

            // Hints near and far from the place still give order and refuse duplicates.
            set.Insert(6, set.Find(9));
            set.Insert(8, set.Begin);
            Assert.True(set.Insert(3, set.Find(9)).Eq(set.End));
            set.Erase(5);
            set.Erase(set.Begin);
            // Erasing by key removes 5 and erasing at Begin removes 1, leaving 3, 6, 7, 8 and 9.
            Assert.Equal(new[] { 3, 6, 7, 8, 9 }, All(set));
            var it = set.Find(7);
            it.Decrement();
            Assert.Equal(6, it.Value);
            it = set.Rbegin;
            it.Increment();
            // Rbegin is the last element, 9, so stepping forward from it lands on End.
            Assert.True(it.Eq(set.End));
            // Value at End throws ArgumentException, and Current on an empty range throws
            // InvalidOperationException.
            Assert.Throws<ArgumentException>(() => it.Value);
            Assert.Throws<InvalidOperationException>(() => set.Forwards(set.End, set.End).Current);
        }

        [Fact]
        public void TreeStaysOrderedThroughManyInsertsAndErases()
        {
            // The fixed seed makes the run repeatable; about a third of the steps erase, including
            // values never inserted, and every insert uses Begin as its hint.
            var rnd = new Random(7);
            var set = new Set<int>(new BaseComparer<int>());
            var model = new SortedSet<int>();
            for (int i = 0; i < 2000; i++)
            {
                int v = rnd.Next(300);
                if (rnd.Next(3) == 0) { set.Erase(v); model.Remove(v); }
                else { set.Insert(v, set.Begin); model.Add(v); }
            }
            Assert.Equal(model, All(set));
            Assert.Equal(model.Reverse(), set.Backwards(set.Rbegin, set.Rend));
        }

        [Fact]
        public void MapsAndMultiContainers()
        {
            var map = new Map<string, int>(new BaseComparer<string>());
            map["b"] = 2;
            map["a"] = 1;
            map["b"] = 3;
            // Reading a missing key inserts it with the default 0, which is why "c" appears in the
            // next listing.
            Assert.Equal(0, map["c"]);
            Assert.Equal(new[] { 1, 3, 0 }, map.Forwards(map.Begin, map.End).ToArray());
            map.Assign(map.Find("a"), 4);
            map.Erase("c");
            Assert.Equal(new[] { "a", "b" }, map.ForwardsPair(map.Begin, map.End).Select(kv => kv.Key));
            Assert.Equal((4, 1, 0), (map.Find("a").Value.Value, map.Count("b"), map.Count("c")));

            var multi = new Multimap<string, int>(new BaseComparer<string>());
            foreach (var (k, v) in new[] { ("x", 1), ("y", 2), ("x", 3), ("x", 4) })
                multi.Insert(new KeyValuePair<string, int>(k, v));
            Assert.Equal(3, multi.Count("x"));
            // The range from LowerBound to UpperBound covers every "x" entry, in insertion order
            // 1, 3, 4.
            Assert.Equal(new[] { 1, 3, 4 }, multi.Forwards(multi.LowerBound("x"), multi.UpperBound("x")).ToArray());
            multi.Erase(multi.Find("x"));
            // Find removed the first "x" entry, 1; walking backwards gives y's 2 and then the
            // remaining x entries in reverse, 4 then 3.
            Assert.Equal(new[] { 2, 4, 3 }, multi.Backwards(multi.Rbegin, multi.Rend).ToArray());
            multi.Clear();
            Assert.True(multi.Empty && multi.Begin.Eq(multi.End));
        }
    }
}
