/*
 * Rewrites explanation text for display, using text that GetString fetches by numeric id.
 * HideShuoMingInfoByPurview returns the text unchanged when canShowArea is set; otherwise it masks
 * one '>'-separated segment that holds a marker. CleanInstructionHidePLabel removes every
 * case-insensitive match of a fetched regex pattern. Both methods return their input when anything
 * inside throws.
 */
using System;
using System.Text.RegularExpressions;

namespace HistoryRecord.Common
{
    public class ByteDanceTGManage
    {
        public const string ByteDanceTGVisitorIdentityPrefix = "LRBYTETG_";

        internal static string HideShuoMingInfoByPurview(object explain)
        {
            try
            {
                bool canShowArea = PublicData.Instance.HistoryInitData.canShowArea;
                if (canShowArea)
                {
                    return (string)explain;
                }

                string[] parts = ((string)explain).Split(new char[1] { '>' });
                if (parts.Length == 0)
                {
                    return (string)explain;
                }

                string marker = GetString(5682);
                string found = string.Empty;
                foreach (string part in parts)
                {
                    // Only the first segment that contains the marker and ends with string 5696 is
                    // taken, and that suffix is removed before the replace.
                    if (part.Contains(marker) && part.EndsWith(GetString(5696)) && string.IsNullOrEmpty(found))
                    {
                        found = part.Replace(GetString(5696), "");
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(found))
                {
                    // The found text is replaced wherever it occurs in the whole string, not only
                    // inside its segment, with the marker followed by string 5710.
                    explain = ((string)explain).Replace(found, string.Concat(marker, GetString(5710)));
                }
            }
            catch
            {
                return (string)explain;
            }
            return (string)explain;
        }

        internal static string CleanInstructionHidePLabel(object instructionData)
        {
            try
            {
                // The pattern is fetched at each call, and every match is replaced with an empty
                // string.
                return Regex.Replace((string)instructionData, GetString(5716), "", RegexOptions.IgnoreCase);
            }
            catch
            {
                return (string)instructionData;
            }
        }

        private static string GetString(int id)
        {
            return (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
    }
}
