/*
 * Two lookups on shared static helpers: one turns a fixed six-character hex key into another hex
 * string through a switch, the other finds a chat kind's name by its id in the app's loaded init
 * data. On a failed lookup, the first returns null and the second returns an empty string.
 */
using System;
using System.Runtime.CompilerServices;
using HistoryRecord.Model.Jsons;

namespace HistoryRecord.Common;

public static partial class PublicClass
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetVisitorTypeColorByIndex(string index)
	{
		// Stays null when no case matches, including for a null index.
		var str = default(string);
		// String switch matching is exact and case-sensitive: "ff8000" matches only in lowercase,
		// so "FF8000" falls through and returns null. Several keys share one result.
		switch (index)
		{
		case "FFAFFF":
			str = "FF9411";
			break;
		case "FF4BAF":
			str = "0000FF";
			break;
		case "FFFF84":
			str = "4B6352";
			break;
		case "FFFF00":
			str = "046379";
			break;
		case "FF85FF":
			str = "893000";
			break;
		case "ff8000":
			str = "FF0000";
			break;
		case "BF00FF":
			str = "893000";
			break;
		case "840084":
			str = "A50064";
			break;
		case "9253A6":
			str = "9253A6";
			break;
		case "008484":
			str = "096BBF";
			break;
		case "840000":
			str = "A3553F";
			break;
		case "4B6352":
			str = "046379";
			break;
		case "E5C3E5":
			str = "00A3FF";
			break;
		case "F2F2A8":
			str = "0000FF";
			break;
		case "FFFF93":
			str = "DF533F";
			break;
		case "FF9D1E":
			str = "9EA824";
			break;
		case "FFA7FF":
			str = "9253A6";
			break;
		case "C0FF55":
			str = "00A3FF";
			break;
		case "7A3F7E":
			str = "096BBF";
			break;
		case "FFDCA6":
			str = "00A3FF";
			break;
		case "500055":
			str = "753C00";
			break;
		case "FF5EFF":
			str = "9EA824";
			break;
		case "848400":
			str = "FFE53F";
			break;
		case "D5BFD5":
			str = "9253A6";
			break;
		case "D07600":
			str = "893000";
			break;
		case "FFFFFF":
			str = "000000";
			break;
		case "000000":
			str = "FF0000";
			break;
		case "FF8040":
			str = "7C4700";
			break;
		case "C0C0C0":
			str = "4B6352";
			break;
		case "FF4005":
			str = "6B8900";
			break;
		case "FF4B30":
			str = "753C00";
			break;
		case "FFA7A7":
			str = "B85042";
			break;
		case "100063":
			str = "ECA96A";
			break;
		case "008080":
			str = "000000";
			break;
		case "002B7F":
			str = "096BBF";
			break;
		case "008000":
			str = "02A501";
			break;
		case "FF48FF":
			str = "4B6352";
			break;
		}
		return str;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string FindChatKind(int kid)
	{
		// Empty string is what the caller gets whenever the lookup throws.
		var text = string.Empty;
		try
		{
			// If no list item has this kid, Find returns null and reading chatKindName throws. The
			// catch then logs the error and the empty default is kept.
			text = ((HistoryRecordInitData)App.initData).chatCategoryList.Find((ModSwtChatKindItem bgw) =>
				bgw.chatKindKid == kid).chatKindName;
		}
		catch (Exception ex)
		{
			WLog("FindChatKind发生错误：", ex);
		}
		return text;
	}
}
