// The member of the spreadsheet helper that the malicious-visitor export (MaliceVisitorFrm), the reservation and IP
// exports and the background sync call and Dialog/NPOIHelper.cs does not hold: a sheet's default column width.
public partial class NPOIHelper
{
    public void SetDefaultColumnWidth(string sheet, int width) => Sheet(sheet).DefaultColumnWidth = width;
}
