/*
 * Builds a hotkey display string from a modifier bit mask and a key code: one piece per set bit in
 * a fixed order, joined by a separator, then the Keys name of the code; one context and text
 * pairing returns GetDefaultSession's result instead.
 */
using System;
using System.Windows.Forms;

namespace App.Export
{
    internal partial class BindingHelpers
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static String FormatHotkey(Int32 modifiers, Int32 keyCode, Object context)
        {
            String text = "";
            String result = null;

            // Bits are tested in the order 2, 4, 1, 8, which sets the order of pieces in the text.
            if ((modifiers & 2) == 2)
                text = (String)ConcatTwo(text, BoxInt(730918));

            if ((modifiers & 4) == 4)
            {
                // The separator only goes between pieces; modifiers 6 give piece, separator,
                // piece.
                if (GetTextLength(text) != 0)
                    text = (String)ConcatTwo(text, BoxInt(730930));
                text = (String)ConcatTwo(text, BoxInt(730940));
            }

            if ((modifiers & 1) == 1)
            {
                if (GetTextLength(text) != 0)
                    text = (String)ConcatTwo(text, BoxInt(730930));
                text = (String)ConcatTwo(text, BoxInt(730954));
            }

            if ((modifiers & 8) == 8)
            {
                if (GetTextLength(text) != 0)
                    text = (String)ConcatTwo(text, BoxInt(730930));
                text = (String)ConcatTwo(text, BoxInt(730964));
            }

            if (GetTextLength(text) != 0)
                text = (String)ConcatTwo(text, BoxInt(730930));
            // With modifiers 0 the key name is the whole text.
            text = (String)ConcatTwo(text, ((Keys)keyCode).ToString());

            // The default is returned only when the context matches and the text compares equal to
            // the fixed value.
            if (!AreStringsEqual(context, BoxInt(70686)) || CompareStrings(text, BoxInt(730974), true) != 0)
                result = text;
            else
                result = (String)GetDefaultSession();

            return result;
        }
    }
}
