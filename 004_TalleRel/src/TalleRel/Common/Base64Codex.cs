/*
 * Wraps Convert's Base64 conversion so that a null input, and when decoding also malformed Base64
 * text, yields null instead of an exception, which callers must check for.
 */
using System;

namespace TalleRel.Common {
    public class Base64Codex {
        public static string Encode(byte[] data) {
            if (data != null) {
                return Convert.ToBase64String(data);
            } else {
                return null;
            }
        }

        public static byte[] Decode(string data) {
            if (data != null) {
                try {
                    return Convert.FromBase64String(data);
                } catch {
                    return null;
                }
            } else {
                return null;
            }
        }
    }
}
