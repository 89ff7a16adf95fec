/*
 * Rewrites text by replacing each key of a fixed lookup table with that key's value wrapped in a
 * shared format string. Every key, value and the format string come from
 * CryptoHelper.DecryptString, by integer id, through GetResourceString. The static constructor
 * fills the table once, before the first call to ReplaceTokens. ReplaceTokens then runs every pair
 * over the input in turn, and each pass works on the output of the pass before it.
 */
using System;
using System.Collections.Generic;
using App.Hashing;

namespace TokenReplacement
{
    internal class TokenReplacer
    {
        /// <summary>
        /// Written only by the static constructor and read-only after that, so concurrent
        /// ReplaceTokens calls share it without locking.
        /// </summary>
        private static Dictionary<string, string> replacements;

        /// <summary>
        /// The CLR runs this once, thread-safely, before the first access to the class.
        /// Dictionary.Add throws on a duplicate key, and any exception here leaves TokenReplacer
        /// permanently unusable with TypeInitializationException, so every decrypted key must be
        /// distinct.
        /// </summary>
        static TokenReplacer()
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            // Sixty-six key/value pairs follow, each read by its own resource id. The key id comes
            // first and the value id second.
            table.Add(GetResourceString(10556), GetResourceString(10564));
            table.Add(GetResourceString(10596), GetResourceString(10604));
            table.Add(GetResourceString(10636), GetResourceString(10644));
            table.Add(GetResourceString(10676), GetResourceString(10684));
            table.Add(GetResourceString(10716), GetResourceString(10724));
            table.Add(GetResourceString(10756), GetResourceString(10764));
            table.Add(GetResourceString(10796), GetResourceString(10804));
            table.Add(GetResourceString(10836), GetResourceString(10844));
            table.Add(GetResourceString(10876), GetResourceString(10884));
            table.Add(GetResourceString(10916), GetResourceString(10924));
            table.Add(GetResourceString(10958), GetResourceString(10966));
            table.Add(GetResourceString(11000), GetResourceString(11008));
            table.Add(GetResourceString(11042), GetResourceString(11050));
            table.Add(GetResourceString(11084), GetResourceString(11092));
            table.Add(GetResourceString(11126), GetResourceString(11134));
            table.Add(GetResourceString(11168), GetResourceString(11176));
            table.Add(GetResourceString(11210), GetResourceString(11218));
            table.Add(GetResourceString(11252), GetResourceString(11260));
            table.Add(GetResourceString(11294), GetResourceString(11306));
            table.Add(GetResourceString(11338), GetResourceString(11350));
            table.Add(GetResourceString(11382), GetResourceString(11392));
            table.Add(GetResourceString(11424), GetResourceString(11436));
            table.Add(GetResourceString(11468), GetResourceString(11480));
            table.Add(GetResourceString(11512), GetResourceString(11524));
            table.Add(GetResourceString(11558), GetResourceString(11570));
            table.Add(GetResourceString(11602), GetResourceString(11614));
            table.Add(GetResourceString(11646), GetResourceString(11656));
            table.Add(GetResourceString(11688), GetResourceString(11700));
            table.Add(GetResourceString(11734), GetResourceString(11746));
            table.Add(GetResourceString(11780), GetResourceString(11792));
            table.Add(GetResourceString(11826), GetResourceString(11838));
            table.Add(GetResourceString(11872), GetResourceString(11884));
            table.Add(GetResourceString(11918), GetResourceString(11930));
            table.Add(GetResourceString(11964), GetResourceString(11974));
            table.Add(GetResourceString(12008), GetResourceString(12020));
            table.Add(GetResourceString(12054), GetResourceString(12064));
            table.Add(GetResourceString(12098), GetResourceString(12110));
            table.Add(GetResourceString(12144), GetResourceString(12156));
            table.Add(GetResourceString(12190), GetResourceString(12202));
            table.Add(GetResourceString(12236), GetResourceString(12248));
            table.Add(GetResourceString(12282), GetResourceString(12292));
            table.Add(GetResourceString(12326), GetResourceString(12338));
            table.Add(GetResourceString(12372), GetResourceString(12384));
            table.Add(GetResourceString(12418), GetResourceString(12430));
            table.Add(GetResourceString(12464), GetResourceString(12476));
            table.Add(GetResourceString(12510), GetResourceString(12522));
            table.Add(GetResourceString(12556), GetResourceString(12568));
            table.Add(GetResourceString(12602), GetResourceString(12614));
            table.Add(GetResourceString(12648), GetResourceString(12658));
            table.Add(GetResourceString(12692), GetResourceString(12702));
            table.Add(GetResourceString(12736), GetResourceString(12746));
            table.Add(GetResourceString(12780), GetResourceString(12792));
            table.Add(GetResourceString(12826), GetResourceString(12838));
            table.Add(GetResourceString(12872), GetResourceString(12884));
            table.Add(GetResourceString(12918), GetResourceString(12930));
            table.Add(GetResourceString(12964), GetResourceString(12976));
            table.Add(GetResourceString(13010), GetResourceString(13022));
            table.Add(GetResourceString(13056), GetResourceString(13068));
            table.Add(GetResourceString(13102), GetResourceString(13116));
            table.Add(GetResourceString(13150), GetResourceString(13164));
            table.Add(GetResourceString(13198), GetResourceString(13210));
            table.Add(GetResourceString(13244), GetResourceString(13256));
            table.Add(GetResourceString(13290), GetResourceString(13302));
            table.Add(GetResourceString(13336), GetResourceString(13350));
            table.Add(GetResourceString(13384), GetResourceString(13396));
            table.Add(GetResourceString(13430), GetResourceString(13442));
            // The field is assigned only after every Add has succeeded, so it never holds a
            // half-built table.
            replacements = table;
        }

        /// <summary>
        /// The object parameter is cast to string, so a non-string argument throws
        /// InvalidCastException, while null is treated like empty.
        /// </summary>
        public static string ReplaceTokens(object text)
        {
            string result;
            // Null or empty input skips all work and returns an empty string, never null.
            if (!string.IsNullOrEmpty((string)text))
            {
                // Replacements are applied one after another to the running text. If one key
                // appears in another key or in an earlier replacement's output, the result depends
                // on Dictionary enumeration order, which is not specified.
                foreach (KeyValuePair<string, string> item in replacements)
                {
                    // The format string for id 10480 is fetched on every iteration, with the
                    // pair's value as argument {0}. A format lacking valid placeholders makes
                    // string.Format throw FormatException.
                    string replacement = string.Format(GetResourceString(10480), item.Value);
                    // String.Replace is ordinal and case-sensitive and replaces every occurrence.
                    // For example, with the pair ("K", "v"), the text "aKbK" becomes "a" + F + "b"
                    // + F, where F is the formatted value.
                    text = ((string)text).Replace(item.Key, replacement);
                }
                // The text holds the output of the last pair's pass.
                result = (string)text;
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Casts the object returned by CryptoHelper.DecryptString to string. A non-string result
        /// throws InvalidCastException, which inside the static constructor also breaks type
        /// initialization.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return (string)CryptoHelper.DecryptString(id);
        }
    }
}
