/*
 * Converts emoji tokens in text between two textual forms using one shared lookup table of string
 * pairs, with every pattern, key and value fetched by integer id through GetString. The WBEmoji
 * property builds the table on its first read and stores it in a static field, so both public
 * methods see the same table. ReplaceWBEmoji checks matched names against the table's keys only
 * and rewrites each hit into a delimited form that still carries the name, while RestoreWBEmoji
 * strips a token's outer characters and swaps the whole token for the value stored under that key.
 * Both methods return an empty string for null, empty or non-string input and whenever anything
 * inside them throws.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace ZenteTo.common
{
    /// <summary>
    /// Static-only helper: there is no instance state, and all data lives in the static table built
    /// by the WBEmoji getter.
    /// </summary>
    class WeiboEmoji
    {
        /// <summary>
        /// Holds the table once built, typed as object, so every read casts it back to Hashtable;
        /// it stays null until the first WBEmoji read, and nothing in this class ever clears it.
        /// </summary>
        private static object _WBEmoji;
        /// <summary>
        /// Lookup table in which each entry maps a key string to its replacement, both from
        /// GetString; ReplaceWBEmoji reads only its keys, RestoreWBEmoji reads keys and values.
        /// </summary>
        public static Hashtable WBEmoji
        {
            // NoInlining makes the JIT compile this getter as a separate call rather than folding
            // it into its callers; the same attribute sits on both public methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The table is built only when the field is still null, so the many GetString
                // calls below run on the first read and later reads return the stored table
                // directly.
                if (_WBEmoji == null)
                {
                    // The new table is stored in the field before any entry is added;
                    // Hashtable.Add throws ArgumentException on a duplicate key, so every key id
                    // below must yield a distinct string or the first read fails partway through
                    // filling.
                    _WBEmoji = new Hashtable();
                    ((Hashtable)_WBEmoji).Add(GetString(69808), GetString(69816));
                    ((Hashtable)_WBEmoji).Add(GetString(70088), GetString(70098));
                    ((Hashtable)_WBEmoji).Add(GetString(70384), GetString(70398));
                    ((Hashtable)_WBEmoji).Add(GetString(70688), GetString(70704));
                    ((Hashtable)_WBEmoji).Add(GetString(70992), GetString(71000));
                    ((Hashtable)_WBEmoji).Add(GetString(71270), GetString(71278));
                    ((Hashtable)_WBEmoji).Add(GetString(71552), GetString(71560));
                    ((Hashtable)_WBEmoji).Add(GetString(71836), GetString(71844));
                    ((Hashtable)_WBEmoji).Add(GetString(72112), GetString(72118));
                    ((Hashtable)_WBEmoji).Add(GetString(72386), GetString(72394));
                    ((Hashtable)_WBEmoji).Add(GetString(72664), GetString(72684));
                    ((Hashtable)_WBEmoji).Add(GetString(72972), GetString(72984));
                    ((Hashtable)_WBEmoji).Add(GetString(73270), GetString(73278));
                    ((Hashtable)_WBEmoji).Add(GetString(73556), GetString(73568));
                    ((Hashtable)_WBEmoji).Add(GetString(73846), GetString(73854));
                    ((Hashtable)_WBEmoji).Add(GetString(74124), GetString(74132));
                    ((Hashtable)_WBEmoji).Add(GetString(74406), GetString(74414));
                    ((Hashtable)_WBEmoji).Add(GetString(74692), GetString(74700));
                    ((Hashtable)_WBEmoji).Add(GetString(74976), GetString(74984));
                    ((Hashtable)_WBEmoji).Add(GetString(75260), GetString(75268));
                    ((Hashtable)_WBEmoji).Add(GetString(75544), GetString(75554));
                    ((Hashtable)_WBEmoji).Add(GetString(75840), GetString(75848));
                    ((Hashtable)_WBEmoji).Add(GetString(76124), GetString(76130));
                    ((Hashtable)_WBEmoji).Add(GetString(76398), GetString(76404));
                    ((Hashtable)_WBEmoji).Add(GetString(76668), GetString(76676));
                    ((Hashtable)_WBEmoji).Add(GetString(76950), GetString(76958));
                    ((Hashtable)_WBEmoji).Add(GetString(77232), GetString(77240));
                    ((Hashtable)_WBEmoji).Add(GetString(77516), GetString(77524));
                    ((Hashtable)_WBEmoji).Add(GetString(77804), GetString(77812));
                    ((Hashtable)_WBEmoji).Add(GetString(78092), GetString(78100));
                    ((Hashtable)_WBEmoji).Add(GetString(78376), GetString(78384));
                    ((Hashtable)_WBEmoji).Add(GetString(78660), GetString(78668));
                    ((Hashtable)_WBEmoji).Add(GetString(78942), GetString(78954));
                    ((Hashtable)_WBEmoji).Add(GetString(79246), GetString(79252));
                    ((Hashtable)_WBEmoji).Add(GetString(79518), GetString(79526));
                    ((Hashtable)_WBEmoji).Add(GetString(79800), GetString(79808));
                    ((Hashtable)_WBEmoji).Add(GetString(80082), GetString(80090));
                    ((Hashtable)_WBEmoji).Add(GetString(80360), GetString(80366));
                    ((Hashtable)_WBEmoji).Add(GetString(80632), GetString(80644));
                    ((Hashtable)_WBEmoji).Add(GetString(80930), GetString(80938));
                    ((Hashtable)_WBEmoji).Add(GetString(81214), GetString(81222));
                    ((Hashtable)_WBEmoji).Add(GetString(81502), GetString(81512));
                    ((Hashtable)_WBEmoji).Add(GetString(81794), GetString(81802));
                    ((Hashtable)_WBEmoji).Add(GetString(82080), GetString(82086));
                    ((Hashtable)_WBEmoji).Add(GetString(82350), GetString(82356));
                    ((Hashtable)_WBEmoji).Add(GetString(82628), GetString(82636));
                    ((Hashtable)_WBEmoji).Add(GetString(82916), GetString(82928));
                    ((Hashtable)_WBEmoji).Add(GetString(83210), GetString(83216));
                    ((Hashtable)_WBEmoji).Add(GetString(83480), GetString(83486));
                    ((Hashtable)_WBEmoji).Add(GetString(83756), GetString(83762));
                    ((Hashtable)_WBEmoji).Add(GetString(84030), GetString(84038));
                    ((Hashtable)_WBEmoji).Add(GetString(84310), GetString(84316));
                    ((Hashtable)_WBEmoji).Add(GetString(84580), GetString(84588));
                    ((Hashtable)_WBEmoji).Add(GetString(84864), GetString(84870));
                    ((Hashtable)_WBEmoji).Add(GetString(85138), GetString(85144));
                    ((Hashtable)_WBEmoji).Add(GetString(85410), GetString(85418));
                    ((Hashtable)_WBEmoji).Add(GetString(85696), GetString(85704));
                    ((Hashtable)_WBEmoji).Add(GetString(85978), GetString(85984));
                    ((Hashtable)_WBEmoji).Add(GetString(86248), GetString(86258));
                    ((Hashtable)_WBEmoji).Add(GetString(86544), GetString(86552));
                    ((Hashtable)_WBEmoji).Add(GetString(86828), GetString(86836));
                    ((Hashtable)_WBEmoji).Add(GetString(87110), GetString(87118));
                    ((Hashtable)_WBEmoji).Add(GetString(87392), GetString(87400));
                    ((Hashtable)_WBEmoji).Add(GetString(87672), GetString(87680));
                    ((Hashtable)_WBEmoji).Add(GetString(87952), GetString(87960));
                    ((Hashtable)_WBEmoji).Add(GetString(88230), GetString(88238));
                    ((Hashtable)_WBEmoji).Add(GetString(88516), GetString(88524));
                    ((Hashtable)_WBEmoji).Add(GetString(88796), GetString(88802));
                    ((Hashtable)_WBEmoji).Add(GetString(89072), GetString(89080));
                    ((Hashtable)_WBEmoji).Add(GetString(89352), GetString(89360));
                    ((Hashtable)_WBEmoji).Add(GetString(89630), GetString(89638));
                    ((Hashtable)_WBEmoji).Add(GetString(89912), GetString(89920));
                    ((Hashtable)_WBEmoji).Add(GetString(90194), GetString(90200));
                    ((Hashtable)_WBEmoji).Add(GetString(90480), GetString(90488));
                    ((Hashtable)_WBEmoji).Add(GetString(90768), GetString(90776));
                    ((Hashtable)_WBEmoji).Add(GetString(91042), GetString(91048));
                    ((Hashtable)_WBEmoji).Add(GetString(91314), GetString(91322));
                    ((Hashtable)_WBEmoji).Add(GetString(91594), GetString(91602));
                    ((Hashtable)_WBEmoji).Add(GetString(5194), GetString(91876));
                    ((Hashtable)_WBEmoji).Add(GetString(92142), GetString(92154));
                    ((Hashtable)_WBEmoji).Add(GetString(92428), GetString(92434));
                    ((Hashtable)_WBEmoji).Add(GetString(92700), GetString(92708));
                    ((Hashtable)_WBEmoji).Add(GetString(92982), GetString(92988));
                    ((Hashtable)_WBEmoji).Add(GetString(93260), GetString(93266));
                    ((Hashtable)_WBEmoji).Add(GetString(93530), GetString(93542));
                    ((Hashtable)_WBEmoji).Add(GetString(93828), GetString(93840));
                    ((Hashtable)_WBEmoji).Add(GetString(94126), GetString(94138));
                    ((Hashtable)_WBEmoji).Add(GetString(94426), GetString(94438));
                    ((Hashtable)_WBEmoji).Add(GetString(94712), GetString(94724));
                    ((Hashtable)_WBEmoji).Add(GetString(94996), GetString(95008));
                    ((Hashtable)_WBEmoji).Add(GetString(95284), GetString(95294));
                    ((Hashtable)_WBEmoji).Add(GetString(95586), GetString(95598));
                    ((Hashtable)_WBEmoji).Add(GetString(95880), GetString(95892));
                    ((Hashtable)_WBEmoji).Add(GetString(96190), GetString(96204));
                    ((Hashtable)_WBEmoji).Add(GetString(96498), GetString(96512));
                    ((Hashtable)_WBEmoji).Add(GetString(96804), GetString(96816));
                    ((Hashtable)_WBEmoji).Add(GetString(97096), GetString(97108));
                    ((Hashtable)_WBEmoji).Add(GetString(97398), GetString(97410));
                    ((Hashtable)_WBEmoji).Add(GetString(97688), GetString(97700));
                    ((Hashtable)_WBEmoji).Add(GetString(97992), GetString(98004));
                    ((Hashtable)_WBEmoji).Add(GetString(98298), GetString(98308));
                    ((Hashtable)_WBEmoji).Add(GetString(98592), GetString(98604));
                    ((Hashtable)_WBEmoji).Add(GetString(98890), GetString(98898));
                    ((Hashtable)_WBEmoji).Add(GetString(99174), GetString(99182));
                    ((Hashtable)_WBEmoji).Add(GetString(99458), GetString(99468));
                    ((Hashtable)_WBEmoji).Add(GetString(99758), GetString(99766));
                    ((Hashtable)_WBEmoji).Add(GetString(100044), GetString(100056));
                    ((Hashtable)_WBEmoji).Add(GetString(100354), GetString(100364));
                    ((Hashtable)_WBEmoji).Add(GetString(100646), GetString(100654));
                    ((Hashtable)_WBEmoji).Add(GetString(100934), GetString(100942));
                    ((Hashtable)_WBEmoji).Add(GetString(101222), GetString(101232));
                    ((Hashtable)_WBEmoji).Add(GetString(101520), GetString(101528));
                    ((Hashtable)_WBEmoji).Add(GetString(101806), GetString(101818));
                    ((Hashtable)_WBEmoji).Add(GetString(102110), GetString(102118));
                    ((Hashtable)_WBEmoji).Add(GetString(102412), GetString(102420));
                    ((Hashtable)_WBEmoji).Add(GetString(102702), GetString(102714));
                    ((Hashtable)_WBEmoji).Add(GetString(102996), GetString(103004));
                    ((Hashtable)_WBEmoji).Add(GetString(103284), GetString(103292));
                    ((Hashtable)_WBEmoji).Add(GetString(103576), GetString(103586));
                    ((Hashtable)_WBEmoji).Add(GetString(103868), GetString(103878));
                    ((Hashtable)_WBEmoji).Add(GetString(104160), GetString(104172));
                    ((Hashtable)_WBEmoji).Add(GetString(104460), GetString(104476));
                    ((Hashtable)_WBEmoji).Add(GetString(104748), GetString(104764));
                    ((Hashtable)_WBEmoji).Add(GetString(105036), GetString(105052));
                    ((Hashtable)_WBEmoji).Add(GetString(105328), GetString(105342));
                    ((Hashtable)_WBEmoji).Add(GetString(105608), GetString(105624));
                    ((Hashtable)_WBEmoji).Add(GetString(105898), GetString(105910));
                    ((Hashtable)_WBEmoji).Add(GetString(106180), GetString(106192));
                    ((Hashtable)_WBEmoji).Add(GetString(106474), GetString(106486));
                    ((Hashtable)_WBEmoji).Add(GetString(106764), GetString(106776));
                    ((Hashtable)_WBEmoji).Add(GetString(107052), GetString(107064));
                    ((Hashtable)_WBEmoji).Add(GetString(107340), GetString(107354));
                    ((Hashtable)_WBEmoji).Add(GetString(107624), GetString(107640));
                    ((Hashtable)_WBEmoji).Add(GetString(107914), GetString(107930));
                    ((Hashtable)_WBEmoji).Add(GetString(108206), GetString(108222));
                    ((Hashtable)_WBEmoji).Add(GetString(108498), GetString(108514));
                    ((Hashtable)_WBEmoji).Add(GetString(108790), GetString(108804));
                    ((Hashtable)_WBEmoji).Add(GetString(109084), GetString(109100));
                    ((Hashtable)_WBEmoji).Add(GetString(109390), GetString(109404));
                    ((Hashtable)_WBEmoji).Add(GetString(109680), GetString(109694));
                    ((Hashtable)_WBEmoji).Add(GetString(109974), GetString(109988));
                    ((Hashtable)_WBEmoji).Add(GetString(110270), GetString(110284));
                    ((Hashtable)_WBEmoji).Add(GetString(110560), GetString(110574));
                    ((Hashtable)_WBEmoji).Add(GetString(110860), GetString(110874));
                    ((Hashtable)_WBEmoji).Add(GetString(111152), GetString(111166));
                    ((Hashtable)_WBEmoji).Add(GetString(111442), GetString(111456));
                    ((Hashtable)_WBEmoji).Add(GetString(111730), GetString(111742));
                    ((Hashtable)_WBEmoji).Add(GetString(112018), GetString(112030));
                    ((Hashtable)_WBEmoji).Add(GetString(112310), GetString(112322));
                    ((Hashtable)_WBEmoji).Add(GetString(112598), GetString(112610));
                    ((Hashtable)_WBEmoji).Add(GetString(112894), GetString(112906));
                    ((Hashtable)_WBEmoji).Add(GetString(113182), GetString(113194));
                    ((Hashtable)_WBEmoji).Add(GetString(113470), GetString(113482));
                    ((Hashtable)_WBEmoji).Add(GetString(113754), GetString(113766));
                    ((Hashtable)_WBEmoji).Add(GetString(114040), GetString(114054));
                    ((Hashtable)_WBEmoji).Add(GetString(114330), GetString(114342));
                    ((Hashtable)_WBEmoji).Add(GetString(114614), GetString(114622));
                    ((Hashtable)_WBEmoji).Add(GetString(114896), GetString(114904));
                    ((Hashtable)_WBEmoji).Add(GetString(115174), GetString(115182));
                    ((Hashtable)_WBEmoji).Add(GetString(115454), GetString(115464));
                    ((Hashtable)_WBEmoji).Add(GetString(115740), GetString(115750));
                    ((Hashtable)_WBEmoji).Add(GetString(116024), GetString(116036));
                    ((Hashtable)_WBEmoji).Add(GetString(116312), GetString(116322));
                    ((Hashtable)_WBEmoji).Add(GetString(116604), GetString(116616));
                    ((Hashtable)_WBEmoji).Add(GetString(116904), GetString(116912));
                    ((Hashtable)_WBEmoji).Add(GetString(117182), GetString(117188));
                    ((Hashtable)_WBEmoji).Add(GetString(117456), GetString(117464));
                    ((Hashtable)_WBEmoji).Add(GetString(117742), GetString(117750));
                    ((Hashtable)_WBEmoji).Add(GetString(118026), GetString(118034));
                    ((Hashtable)_WBEmoji).Add(GetString(118292), GetString(118302));
                    ((Hashtable)_WBEmoji).Add(GetString(118580), GetString(118588));
                    ((Hashtable)_WBEmoji).Add(GetString(118864), GetString(118872));
                    ((Hashtable)_WBEmoji).Add(GetString(119146), GetString(119156));
                    ((Hashtable)_WBEmoji).Add(GetString(119434), GetString(119446));
                    ((Hashtable)_WBEmoji).Add(GetString(119704), GetString(119714));
                    ((Hashtable)_WBEmoji).Add(GetString(119992), GetString(120000));
                    ((Hashtable)_WBEmoji).Add(GetString(120278), GetString(120284));
                    ((Hashtable)_WBEmoji).Add(GetString(120558), GetString(120568));
                    ((Hashtable)_WBEmoji).Add(GetString(120842), GetString(120850));
                    ((Hashtable)_WBEmoji).Add(GetString(121124), GetString(121132));
                    ((Hashtable)_WBEmoji).Add(GetString(121404), GetString(121412));
                    ((Hashtable)_WBEmoji).Add(GetString(121682), GetString(121690));
                    ((Hashtable)_WBEmoji).Add(GetString(121968), GetString(121976));
                    ((Hashtable)_WBEmoji).Add(GetString(122256), GetString(122266));
                    ((Hashtable)_WBEmoji).Add(GetString(122534), GetString(122542));
                    ((Hashtable)_WBEmoji).Add(GetString(122814), GetString(122822));
                    ((Hashtable)_WBEmoji).Add(GetString(123088), GetString(123096));
                    ((Hashtable)_WBEmoji).Add(GetString(123368), GetString(123380));
                    ((Hashtable)_WBEmoji).Add(GetString(123648), GetString(123656));
                    ((Hashtable)_WBEmoji).Add(GetString(123932), GetString(123940));
                    ((Hashtable)_WBEmoji).Add(GetString(124222), GetString(124230));
                    ((Hashtable)_WBEmoji).Add(GetString(124504), GetString(124514));
                    ((Hashtable)_WBEmoji).Add(GetString(124780), GetString(124790));
                    ((Hashtable)_WBEmoji).Add(GetString(125054), GetString(125062));
                    ((Hashtable)_WBEmoji).Add(GetString(125338), GetString(125348));
                    ((Hashtable)_WBEmoji).Add(GetString(125610), GetString(125620));
                    ((Hashtable)_WBEmoji).Add(GetString(125898), GetString(125908));
                    ((Hashtable)_WBEmoji).Add(GetString(126192), GetString(126200));
                    ((Hashtable)_WBEmoji).Add(GetString(126458), GetString(126466));
                    ((Hashtable)_WBEmoji).Add(GetString(126740), GetString(126748));
                    ((Hashtable)_WBEmoji).Add(GetString(127026), GetString(127034));
                    ((Hashtable)_WBEmoji).Add(GetString(127310), GetString(127316));
                    ((Hashtable)_WBEmoji).Add(GetString(127586), GetString(127594));
                    ((Hashtable)_WBEmoji).Add(GetString(127866), GetString(127874));
                    ((Hashtable)_WBEmoji).Add(GetString(128146), GetString(128154));
                    ((Hashtable)_WBEmoji).Add(GetString(128428), GetString(128434));
                    ((Hashtable)_WBEmoji).Add(GetString(128700), GetString(128708));
                    ((Hashtable)_WBEmoji).Add(GetString(128978), GetString(128990));
                    ((Hashtable)_WBEmoji).Add(GetString(129278), GetString(129284));
                    ((Hashtable)_WBEmoji).Add(GetString(129534), GetString(129542));
                    ((Hashtable)_WBEmoji).Add(GetString(129814), GetString(129826));
                    ((Hashtable)_WBEmoji).Add(GetString(130116), GetString(130130));
                    ((Hashtable)_WBEmoji).Add(GetString(130420), GetString(130430));
                    ((Hashtable)_WBEmoji).Add(GetString(130718), GetString(130734));
                    ((Hashtable)_WBEmoji).Add(GetString(131026), GetString(131034));
                    ((Hashtable)_WBEmoji).Add(GetString(131300), GetString(131308));
                    ((Hashtable)_WBEmoji).Add(GetString(131570), GetString(131578));
                    ((Hashtable)_WBEmoji).Add(GetString(131852), GetString(131870));
                }
                // The field is copied to a local and cast on the way out, which gives the caller
                // the same shared Hashtable instance each time, not a copy.
                object m = _WBEmoji;
                return (Hashtable)m;
            }
        }

        /// <summary>
        /// Finds candidate tokens with one pattern, extracts a named group from each with a second
        /// pattern, and rewrites a token only when its cleaned name is a key of WBEmoji.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReplaceWBEmoji(object txt)
        {
            // The result starts empty and is only set to the working text after every match has
            // been processed without an exception.
            string s = "";
            // The try covers the casts, both regex constructions and every replacement, so any
            // failure in them yields an empty string instead of an exception.
            try
            {
                // The explicit cast throws InvalidCastException for a non-string argument, which
                // the catch below turns into an empty result; a null argument casts to null and
                // takes the empty-string branch instead.
                if (string.IsNullOrEmpty((string)txt) == false)
                {
                    // Outer pattern, fetched by id, that picks out every candidate token in the
                    // whole input.
                    string pattern = GetString(132148);
                    // IgnoreCase applies to the pattern match only; the later lookup in the
                    // Hashtable still compares strings with their default, case-sensitive
                    // equality.
                    Regex outerRegex = new Regex(pattern, RegexOptions.IgnoreCase);
                    // The matches are taken from the original string, so reassigning txt inside
                    // the loop does not change which tokens get visited.
                    MatchCollection jox = outerRegex.Matches((string)txt);
                    // With no match the loop is skipped and the input is returned unchanged.
                    if (jox.Count > 0)
                    {
                        // Visits each outer match in order; each rewrite below replaces every
                        // occurrence of that token in the current text, so a later identical match
                        // finds nothing left and leaves the text as it is.
                        for (int i = 0; i < jox.Count; i++)
                        {
                            // The matched token text, later used both for the inner match and as
                            // the exact substring to replace.
                            string k = jox[i].Value;
                            // Inner pattern, fetched by id, that must define the group named by
                            // GetString(10328); its regex is rebuilt on every pass of the loop.
                            string ser = GetString(132188);
                            Regex innerRegex = new Regex(ser, RegexOptions.IgnoreCase);
                            // The inner pattern runs only against the token text, not the whole
                            // input, so its group comes from within that one token.
                            Match m = innerRegex.Match(k);
                            // A token the inner pattern does not match stays as it is in the
                            // output.
                            if (m.Success)
                            {
                                // The lookup name is the group's value with every occurrence of
                                // GetString(14470) removed, so tokens whose group differs only in
                                // that substring map to the same key.
                                string name = m.Groups[GetString(10328)].Value.Replace(GetString(14470), "");
                                // Contains tests keys only; the value stored under the key is
                                // never read in this method.
                                if (WBEmoji.Contains(name))
                                {
                                    // The new token wraps the raw group value, not the cleaned
                                    // name, between GetString(132224) and GetString(132230); the
                                    // cleaning step on the next line then removes GetString(14470)
                                    // from the whole result, prefix and suffix included.
                                    name = string.Concat(GetString(132224), m.Groups[GetString(10328)].Value, GetString(132230));
                                    // String.Replace swaps every occurrence of the token k in the
                                    // current text, not just the one at this match's position.
                                    txt = ((string)txt).Replace(k, name.Replace(GetString(14470), ""));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Null or empty input returns an empty string without touching the table, so
                    // the table can stay unbuilt.
                    s = "";
                    return s;
                }
            }
            catch
            {
                // Any exception in the try, from a bad cast, an invalid pattern, a missing group
                // or a failing lookup, discards the input and yields an empty string.
                s = string.Empty;
                return s;
            }

            // Reached only after the loop finishes or finds no match; the text with all accepted
            // rewrites is cast back and returned.
            s = (string)txt;
            return s;
        }

        /// <summary>
        /// Finds tokens with one pattern, strips each token's first and last character and two
        /// further substrings to form a key, and replaces the whole token with the value stored
        /// under that key in WBEmoji.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RestoreWBEmoji(object txt)
        {
            // Stays empty unless processing completes, matching the empty-on-failure rule of
            // ReplaceWBEmoji.
            string s = "";
            try
            {
                // As in ReplaceWBEmoji, a non-string argument throws on the cast and ends in the
                // catch, while null or empty returns an empty string early.
                if (string.IsNullOrEmpty((string)txt) == false)
                {
                    // Holds the cleaned key for the current token; it is overwritten on every pass
                    // of the loop.
                    string isr;
                    // Token pattern, fetched by id; unlike ReplaceWBEmoji there is no second,
                    // inner pattern, and the key is cut out of the match text directly.
                    string pattern = GetString(132236);
                    Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                    // Matches come from the original input, so the replacements made in the loop
                    // never feed new tokens back into it.
                    MatchCollection jox = regex.Matches((string)txt);
                    if (jox.Count > 0)
                    {
                        for (int i = 0; i < jox.Count; i++)
                        {
                            // The token text, which is both the source of the key and the exact
                            // substring replaced in the output.
                            string k = jox[i].Value;
                            // Substring(1, Length - 2) drops exactly one character at each end;
                            // for a 6-character token it keeps the characters at indices 1 to 4,
                            // and a token shorter than 2 characters throws
                            // ArgumentOutOfRangeException, which empties the result through the
                            // catch; the key then has every GetString(132266) and GetString(14470)
                            // removed.
                            isr = k.Substring(1, k.Length - 2).Replace(GetString(132266), "").Replace(GetString(14470), "");
                            // Key lookup is case-sensitive even though the token pattern ran with
                            // IgnoreCase, so a token differing from a key only in letter case is
                            // not replaced.
                            bool agn = WBEmoji.Contains(isr);
                            if (agn)
                            {
                                // ToString on the stored value gives the replacement text; the key
                                // is known to be present, so the indexer does not return null
                                // here.
                                string ds = WBEmoji[isr].ToString();
                                // Every occurrence of the token in the current text is replaced at
                                // once, so repeats of the same token are handled on the first
                                // visit.
                                txt = ((string)txt).Replace(k, ds);
                            }
                        }
                    }
                }
                else
                {
                    // Null or empty input returns an empty string without building the table.
                    s = "";
                    return s;
                }
            }
            catch
            {
                // Any failure, including a short token in the Substring call or a missing
                // GetString result, returns an empty string rather than a partly restored text.
                s = string.Empty;
                return s;
            }

            // The text after all replacements is cast back and returned; tokens without a matching
            // key are left as they were.
            s = (string)txt;
            return s;
        }

        /// <summary>
        /// Every pattern, key and value in this class comes through this method; the id selects the
        /// string, and the same id always feeds the same role.
        /// </summary>
        internal static string GetString(int id)
        {
            // The explicit cast throws InvalidCastException if the returned object is not a
            // string, and a null result passes through as null, which would make the later Replace
            // calls or Hashtable.Add throw.
            return (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
    }
}
