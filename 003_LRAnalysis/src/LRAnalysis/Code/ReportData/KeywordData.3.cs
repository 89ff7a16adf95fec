/*
 * Two static helpers for the partial KeywordData class turn raw query-string values into report
 * text, and each returns an empty string rather than null. GetSourceURL keeps only the redirect
 * link found before its search term. FormartKeyword removes markup, entities and separators from a
 * search term. Both percent-decode their input before any other step.
 */
using System;
using C1.EasyExcel;
using Net.HtmlUI.UIBinding;
using DataPermission;
using Net.HtmlUI;
using BaseData;
using System.Data.SQLite;
using DataProcessor;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System.Security.Cryptography;

namespace LRAnalysis.Code.ReportData {
	public partial class KeywordData{
		/// <summary>
		/// Gives "" for null input or for text without "/url?". Otherwise it returns the decoded
		/// text up to its first "q=", so "/url?sa=t&amp;q=abc" becomes "/url?sa=t&amp;".
		/// </summary>
		static string GetSourceURL(object strRefer)
		{
			if (strRefer == null) return "";
			// The "/url?" and "q=" checks below run on the decoded text, so encoded forms of these
			// markers are matched as well.
			strRefer = Uri.UnescapeDataString(strRefer.ToString());
			string result = strRefer as string;
			if (!result.Contains("/url?"))
			{
				return "";
			}
			// This stripping runs after the "/url?" check, so it cannot change whether a value is
			// kept.
			result = result.Replace("&ast;","").Replace("&nvsp;","");
			// If there is no "q=", the whole cleaned text is returned.
			int num = result.IndexOf("q=", 0);
			bool flag = num == -1;
			if (!flag)
			{
				result = result.Substring(0, num);
			}
			return result;
		}
		/// <summary>
		/// Returns the decoded term with a fixed list of fragments removed. The result is "" for
		/// null, for empty text, or for text containing "oq=".
		/// </summary>
		static string FormartKeyword(object _o)
		{
			if (_o == null) return "";
			string text = Uri.UnescapeDataString(_o.ToString());
			string result;
			if (text.Length == 0)
			{
				result = "";
			}
			else if (text.IndexOf("oq=") != -1)
			{
				result = "";
			}else{
				// The removals run in the order written, and each one acts on the previous result.
				// UnescapeDataString leaves '+' as it is, so removing "+" joins words: "a+b" gives
				// "ab".
				text = text
					.Replace("&ltif gte mso 9&gt&ltxml&gt&ltw:WordDocument&gt&ltw:View&gtNormal&lt/w:View&gt&ltw:Zoom&gt0&lt/w:Zoom&gt&ltw:TrackMoves/&gt&ltw:TrackFormatting/&gt&ltw:PunctuationKerning/&gt&ltw:ValidateAgainstSchemas/&gt&ltw:SaveIfXMLInvalid&gtfalse&lt/w:SaveIfXMLInvalid&gt&ltw:IgnoreMixedContent&gtfalse&lt/w:IgnoreMixedContent&gt&ltw:AlwaysShowPlaceholderText&gtfalse&lt/w:AlwaysShowPlaceholderText&gt&ltw:DoNotPromoteQF/&gt&ltw:LidThemeOther&gtEN-US&lt/w:LidThemeOther&gt&ltw:LidThemeAsian&gtZH-CN&lt/w:LidThemeAsian&gt&ltw:LidThemeComplexScript&gtAR-SA&lt/w:LidThemeComplexScript&gt&ltw:Compatibility&gt&ltw:BreakWrappedTables/&gt&ltw:SnapToGridInCell/&gt&ltw:WrapTextWithPunct/&gt&ltw:UseAsianBreakRules/&gt&ltw:DontGrowAutofit/&gt&ltw:SplitPgBreakAndParaMark/&gt&ltw:EnableOpenTypeKerning/&gt&ltw:DontFlipMirrorIndents/&gt&ltw:OverrideTableStyleHps/&gt&ltw:UseFELayout/NonBreakingSpace&gt", "")
					.Replace("&ltw:DontUseIndentAsNumberingTabStopalt;/w:Compatibalt;/w:WordDocumentgt&ltw:Browsergt&gtTargetBrowsergt&ltw:TargetBrowsergt&gt&ltw:DisplayHorizontalDrawingGridEvery&gt0&lt/w:DisplayHorizontalDrawingGridEvery&gt&ltw:DisplayVerticalDrawingGridEvery&gt0&lt/w:DisplayVerticalDrawingGridEvery&gt&ltw:DocumentKind&gtDocumentNotSpecifiedgt&ltw:DocumentKind&gt&ltw:DrawingGridHorizontalSpacing&gt10.5 شgt&ltw:DrawingGridHorizontalSpacing&gt&ltw:DrawingGridVerticalSpacing&gt15.05 ptgt&ltw:DrawingGridVerticalSpacing&gt&ltw:DisplayHorizontalDrawingGridEvery&gt&lt/w:DisplayHorizontalDrawingGridEveryaltgt&ltw:Compatibgt&ltw:Spacinggt", "")
					.Replace("&ltw:BreakWrappedTableswgt&ltw:SnapToGridInCellwgt&ltw:WrapTextWithPunctwgt&ltw:UseAsianBreakRuleswgt&ltw:DontGrowAutofitwgt&ltw:SplitPgBreakAndParaMarkwgt&ltw:EnableOpenTypeKerningwgt&ltw:DontFlipMirrorIndentswgt&ltw:OverrideTableStyleHps", "")
					.Replace("&lt;/style&gt;", "")
					.Replace("&amp;", "")
					.Replace("q=", "")
					.Replace("&lt;br&gt;", "")
					.Replace("&lt;br/&gt;", "")
					.Replace("&lt;p&gt;", "")
					.Replace("&lt;/p&gt;", "")
					.Replace("&nbsp;", "")
					.Replace("<em>", "")
					.Replace("</em>", "")
					.Replace("<b>", "")
					.Replace("</b>", "")
					.Replace("\"", "")
					.Replace("+", "")
					.Replace("%20", "")
					.Replace("\xa0", "")
					.Replace("&#39;", "")
					.Replace("&quot;", "")
					.Replace("&#8304;", "")
					.Replace("&#183;", "")
					.Replace("&#215;", "")
					.Replace("&#8350;", "")
					.Replace("&#8232;", "")
					.Replace("&#8287;", "")
					.Replace("&amp;", "")
					.Replace(" | | | |", "")
					.Replace("&lt;div", "");
				// Nothing is trimmed afterwards, so any ordinary spaces left in the text are kept.
				result = text;
			}

			return result;
		}

	}		
}
