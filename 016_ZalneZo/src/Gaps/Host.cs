// The form of the program that hosts this library: no part of the suite holds that program, so the
// library takes the page form it is created on (every host part's frmMain is an HtmlUIForm).
global using frmMain = Net.HtmlUI.HtmlUIForm;
// Excel writer of 008_HistoryRecord (the same class).
global using NPOIHelper = HistoryRecord.Common.NPOIHelper;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("016_ZalneZo.Tests")]
