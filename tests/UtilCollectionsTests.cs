/*
 * Checks the utility collections by changing small instances and comparing the result with
 * expected strings or arrays. Priority queues are turned into priority-and-value pairs by
 * Contents, so one string shows both the order and which priorities survive. The other tests cover
 * the stack, the queue, the n-ary tree and a comparer made from a lambda.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRANOLIO.Util;
using BRANOLIO.Util.Collections;
using Xunit;
using Queue = BRANOLIO.Util.Collections.PriorityQueue<int, string>;

namespace BRANOLIO.Tests
{
	public class UtilCollectionsTests : SceneTest
	{
		/// <summary>
		/// Reads the queue as KeyValuePair items in queue order and writes the priority and then
		/// the value, so 5 and "a" become "5a".
		/// </summary>
		private static string Contents(Queue queue)
		{
			return string.Join(",", queue.Cast<KeyValuePair<int, string>>().Select(p => p.Key + p.Value));
		}

		[Fact]
		public void PriorityQueueKeepsPriorityOrder()
		{
			Queue queue = new Queue(Comparer<int>.Default);
			queue.Enqueue(5, "a");
			queue.Enqueue(9, "b");
			queue.Enqueue(1, "c");
			queue.Enqueue(7, "a");
			queue.Enqueue(5, "d");

			// In ascending order the queue is 1c,5a,5d,7a,9b, so c is first, b is last, and the
			// first "a" is at index 1.
			Assert.Equal("c", queue.PeekValue());
			Assert.Equal("b", queue.PeekLastValue());
			Assert.Equal(1, queue.IndexOf("a"));
			queue.ChangePriority("b", 0);
			// Remove drops one "a", and the expected string shows that 7a went while 5a stayed.
			queue.Remove("a");
			Assert.Equal("0b,1c,5a,5d", Contents(queue));
			queue.RemoveAll("c");
			Assert.Equal("b", queue.DequeueValue());
			Assert.Equal(2, queue.Count);
		}

		[Fact]
		public void ForbiddenDuplicatesCollapseToTheBestPriority()
		{
			// With duplicates forbidden, a value keeps its best priority: 1 replaces 5 for a,
			// while 7 loses to b's 3.
			Queue queue = new Queue(Comparer<int>.Default, false);
			queue.Enqueue(5, "a");
			queue.Enqueue(3, "b");
			queue.Enqueue(1, "a");
			queue.Enqueue(7, "b");
			Assert.Equal("1a,3b", Contents(queue));

			Queue later = new Queue(Comparer<int>.Default);
			later.Enqueue(4, "a");
			later.Enqueue(2, "a");
			later.Enqueue(6, "b");
			later.Enqueue(3, "b");
			// Clearing the flag collapses the existing duplicates to 2a and 3b, and a later
			// Enqueue still lowers b to 1.
			later.AllowDuplicatedValues = false;
			Assert.Equal("2a,3b", Contents(later));
			later.Enqueue(1, "b");
			Assert.Equal("1b,2a", Contents(later));
		}

		[Fact]
		public void MergeJoinsQueuesAndRefusesMismatchedOnes()
		{
			IComparer<int> descending = ComparerGenerator.GetComparer<int>((x, y) => y.CompareTo(x));
			Queue first = new Queue(descending, false);
			first.Enqueue(2, "a");
			first.Enqueue(8, "b");
			Queue second = new Queue(descending, false);
			second.Enqueue(5, "a");
			second.Enqueue(4, "c");

			// Under the descending comparer higher numbers come first. A null side yields the
			// other queue's contents, merging keeps 5 for the shared "a", and first itself is left
			// as it was.
			Assert.Equal("5a,4c", Contents(Queue.Merge(null, second)));
			Assert.Equal("5a,4c", Contents(Queue.Merge(second, null, descending, false)));
			Assert.Equal("8b,5a,4c", Contents(Queue.Merge(first, second)));
			Assert.Equal("8b,2a", Contents(first));
			Assert.Throws<InvalidOperationException>(() => Queue.Merge(first, new Queue(Comparer<int>.Default, false)));
			Assert.Throws<InvalidOperationException>(() => Queue.Merge(first, new Queue(descending, true)));
		}

		[Fact]
		public void StackIsLastInFirstOut()
		{
			BRANOLIO.Util.Collections.Stack<int> stack = new BRANOLIO.Util.Collections.Stack<int>();
			stack.Push(1);
			stack.Push(2);
			stack.Push(3);

			Assert.Equal(3, stack.Peek());
			Assert.Equal(3, stack.Pop());
			Assert.Equal(2, stack.Pop());
			Assert.Equal(1, stack.Peek());
		}

		[Fact]
		public void QueueIsFirstInFirstOut()
		{
			BRANOLIO.Util.Collections.Queue<int> queue = new BRANOLIO.Util.Collections.Queue<int>();
			queue.Enqueue(1);
			queue.Enqueue(2);
			queue.Enqueue(3);

			Assert.Equal(1, queue.Peek());
			Assert.Equal(1, queue.Dequeue());
			Assert.Equal(2, queue.Dequeue());
			Assert.Equal(3, queue.Peek());
		}

		[Fact]
		public void TreeAnswersAncestorsLeavesLevelAndTraversal()
		{
			NTree<string> root = new NTree<string>("A");
			NTree<string> b = root.AddChild("B");
			// Passing root as the parent attaches C as root's second child.
			NTree<string> c = new NTree<string>("C", root);
			NTree<string> d = b.AddChild("D");
			List<string> visited = new List<string>();

			root.Traverse(visited.Add);

			// Traversal is depth first, with each node before its children, so D comes before C.
			Assert.Equal("A,B,D,C", string.Join(",", visited));
			Assert.Equal(new[] { b, root }, d.GetAncestors());
			Assert.Equal(new[] { d, b, root }, d.GetAncestors(true));
			Assert.Equal(new[] { d, c }, root.GetLeafs());
			Assert.Equal(2, d.GetLevel());
			Assert.Same(root, d.GetRoot());
			Assert.Equal(1, root.IndexOf("C"));
			Assert.Equal(1, root.IndexOf(c));
			// Removing child 0 detaches B with D under it, so B becomes D's root and C is the only
			// leaf left.
			Assert.True(root.RemoveChild(0));
			Assert.Same(b, d.GetRoot());
			Assert.Equal(new[] { c }, root.GetLeafs());
		}

		[Fact]
		public void GeneratedComparerOrdersByTheComparison()
		{
			List<int> list = new List<int> { 2, 9, 4 };

			list.Sort(ComparerGenerator.GetComparer<int>((x, y) => y - x));

			Assert.Equal(new[] { 9, 4, 2 }, list);
		}
	}
}
