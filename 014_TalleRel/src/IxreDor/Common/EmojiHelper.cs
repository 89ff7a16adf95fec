/*
 * Turns text into HTML by replacing each of eighteen fixed emoji characters with an img tag that
 * points at the matching numbered image under ../emoji/.
 */
using System;
using System.Collections.Generic;

namespace IxreDor.Common
{
    class  EmojiHelper
    {
        static Dictionary<string, string> dicEmoji = new Dictionary<string, string>()
        {
            { "😊","../emoji/1.png" },
            { "😍","../emoji/2.png" },
            { "😉","../emoji/3.png" },
            { "😃","../emoji/4.png" },
            { "😁","../emoji/5.png" },
            { "😝","../emoji/6.png" },
            { "😘","../emoji/7.png" },
            { "😚","../emoji/8.png" },
            { "😷","../emoji/9.png" },
            { "😏","../emoji/10.png" },
            { "😣","../emoji/11.png" },
            { "😥","../emoji/12.png" },
            { "😜","../emoji/13.png" },
            { "😲","../emoji/14.png" },
            { "👽","../emoji/15.png" },
            { "😭","../emoji/16.png" },
            { "😡","../emoji/17.png" },
            { "😌","../emoji/18.png" }
        };

        public static string GetEmojiString(object sourceStr)
        {
            // Null or empty input returns an empty string; a non-string object throws
            // InvalidCastException here.
            if (string.IsNullOrEmpty((string)sourceStr))
            {
                return "";                
            }

            // Each emoji is replaced throughout the whole string in turn, e.g. "hi 😊😊" becomes "hi
            // " followed by two img tags for ../emoji/1.png; the inserted tags hold no emoji, so
            // later passes leave them unchanged.
            foreach (var item in dicEmoji)
            {
                string img = string.Format("<img src='{0}' style='width:20px' />", item.Value);
                sourceStr = ((string)sourceStr).Replace(item.Key, img); 
            }

            return (string)sourceStr;
        }
    }
}
