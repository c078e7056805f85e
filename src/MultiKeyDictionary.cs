/*
 * Implements a two-level dictionary keyed by T1 and then T2. Its indexer creates an empty inner
 * map on first access, so d[a][b] = v needs no setup. ContainsKey(a, b) checks both levels and
 * creates nothing.
 */
using System.Collections.Generic;


public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!ContainsKey(key))
                Add(key, new Dictionary<T2, T3>());
            Dictionary<T2, T3> pvalue;
            TryGetValue(key, out pvalue);
            return pvalue;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> pvalue;
        TryGetValue(key1, out pvalue);

        if (pvalue == null)
            return false;

        return pvalue.ContainsKey(key2);
    }
}
