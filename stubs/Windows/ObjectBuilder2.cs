// Stand-in for Unity's Microsoft.Practices.ObjectBuilder2 ForEach extension, which the Unity
// package served today no longer has.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence)
                action(item);
        }
    }
}
