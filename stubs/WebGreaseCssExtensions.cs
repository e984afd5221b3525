// Stand-in for WebGrease's collection extensions (WebGrease.Css.Extensions, not available here):
// only the ForEach extension method this site uses.

using System;
using System.Collections.Generic;

namespace WebGrease.Css.Extensions
{
    public static class ListExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            foreach (T item in list)
                action(item);
        }
    }
}
