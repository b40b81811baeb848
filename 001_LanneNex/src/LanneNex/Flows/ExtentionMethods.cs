/*
 * Adds extension methods that run an action on each item of a sequence, optionally with its
 * position, and that read the first or last element of a list by index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace LanneNex.Flows
{
    static class ExtentionMethods
    {
        [DebuggerStepThrough]
        public static void ForEach<T>(this IEnumerable<T> enumerator, Action<T> action)
        {
            foreach (T item in enumerator)
            {
                action(item);
            }
        }
        [DebuggerStepThrough]
        public static void ForEach<T>(this IEnumerable<T> enumerator, Action<T,int> action)
        {
            int index = 0;
            foreach (T item in enumerator)
            {
                // The post-increment passes the current index before advancing, so the first item
                // gets 0.
                action(item,index++);
            }
        }
        [DebuggerStepThrough]
        public static T First<T>(this IList<T> list)
        {
            // The caller must pass a non-empty list, since index 0 must exist.
            return list[0];
        }
        [DebuggerStepThrough]
        public static T Last<T>(this IList<T> list)
        {
            // For an empty list this index is -1.
            return list[list.Count - 1];
        }
    }
}
