using System.Collections.Generic;

/*
 * Extension methods for the List class. A list used as a stack or a queue is read at its end:
 * Push adds to the end and Enqueue to the front, so Peek is the next Pop and the next Dequeue.
 */
namespace BRANOLIO.Extensions.System.Collections.Generic {
  public static class ListExtensions {
    /// <summary>Removes the item at an index and returns it.</summary>
    public static T Extract<T>(this List<T> list, int index) {
      T item = list[index];
      list.RemoveAt(index);
      return item;
    }

    public static void Push<T>(this List<T> list, T value) {
      list.Add(value);
    }

    public static T Pop<T>(this List<T> list) {
      return list.Extract(list.Count - 1);
    }

    public static void Enqueue<T>(this List<T> list, T value) {
      list.Insert(0, value);
    }

    public static T Dequeue<T>(this List<T> list) {
      return list.Extract(list.Count - 1);
    }

    public static T Peek<T>(this List<T> list) {
      return list[list.Count - 1];
    }
  }
}
