/*
 * Adds a dictionary comparison that is true when both dictionaries are the same instance, or hold
 * the same keys with equal values.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DORLERIA.Fortis.OAL.Internal
{
    public static class ExtensionHelper
    {
        public static bool DictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            if (first == second) return true;
            if ((first == null) || (second == null)) return false;
            // With equal counts, finding every key of first in second with an equal value proves
            // that both hold the same entries.
            if (first.Count != second.Count) return false;

            var valueComparer = EqualityComparer<TValue>.Default;

            foreach (var kvp in first)
            {
                TValue secondValue;
                if (!second.TryGetValue(kvp.Key, out secondValue)) return false;
                if (!valueComparer.Equals(kvp.Value, secondValue)) return false;
            }
            return true;
        }
    }
}
