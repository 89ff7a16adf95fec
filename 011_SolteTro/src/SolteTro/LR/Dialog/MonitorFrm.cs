/*
 * Builds an HTML fragment for one panel model and board and stores it in Html, and offers a regex
 * helper that rewrites text between pattern markers. BuildHtmlReport picks a data source, wraps it
 * in a format template, finds matching rows and fills the template from the first one, or writes a
 * header div when none match; exceptions are logged, not thrown.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MonitorFrm : Form
    {
        private String ApplyPatternReplace(String target, String pattrn, String temp)
        {
            String result = string.Empty;

            // The lookarounds keep both pattrn markers, so only the shortest text between them
            // becomes "real"; the bracket is a character class excluding each single character of
            // "(#include)", not the whole word.
            result = Regex.Replace(target, string.Format("(?<={0})[^{1}]*?(?={0})", pattrn, @"(#include)"), "real", RegexOptions.IgnoreCase);
            // Only a pattrn sitting directly between "<#include" and "#>" is replaced by temp.
            result = Regex.Replace(result, string.Format("(?<=<#include){0}(?={1})", pattrn, "#>"), temp, RegexOptions.IgnoreCase);

            return result;
        }

        private void BuildHtmlReport(String panel, String main)
        {
            try
            {
                StringBuilder html = new StringBuilder();

                string source = string.Empty;

                if (string.IsNullOrEmpty(documentUrl) || string.Compare(GetLocalizedString(36514), documentUrl) != 0)
                {
                    source = (string)GetRemoteDataTable();
                }
                else
                {
                    source = (string)GetLocalDataTable();
                }

                string path = GetLocalizedString(149196) + source + GetLocalizedString(149824);

                // Rows are sorted by template_name, so index 0 below is the first name in that
                // order.
                DataRow[] scr_ss_p = GetOperatorChat(GetPublicDataInstance().ods).Select(String.Format("panel_model='{0}' and board='{1}'", panel, main), "template_name");

                if (scr_ss_p != null && scr_ss_p.Length > 0)
                {
                    // When this check fails, nothing is appended and Html becomes an empty string.
                    if (!IsSiteIdValid() || IsMrrOperateAllowed(scr_ss_p[0]))
                    {
                        html.Append(string.Format(path,
                            scr_ss_p[0][GetLocalizedString(16166)].ToString() + GetLocalizedString(1280) + scr_ss_p[0][GetLocalizedString(16186)].ToString(),
                            scr_ss_p[0][GetLocalizedString(16260)].ToString()));
                    }
                }
                else
                {
                    html.Append("<div class='div_header'>");
                    html.Append(GetLocalizedString(47188) + GetUserProfileRecords());
                    html.Append(GetLocalizedString(47206));
                    html.Append("</div>");
                }

                // Skipped when an exception is thrown, so Html then keeps its earlier value.
                Html = html.ToString();

            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }
    }
}
