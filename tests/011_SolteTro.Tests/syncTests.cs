using System.Data;
using SolteTro.LR;
using Xunit;

// The sync helper's jobs: the BiliBili promotion manager (BiliBiliTGManager).
public class syncTests
{
    // A visitor row is a BiliBili promotion visitor when its channel column is 20 (either kind: smart-online when the
    // second column is 2, chat otherwise); another channel is not. Column names are hidden strings (markers).
    [Fact]
    public void BiliBiliVisitorIsKnownByItsChannel()
    {
        DataTable table = new DataTable();
        foreach (int id in new[] { 244924, 60192, 523852, 523882 }) table.Columns.Add("[str:" + id + "]");
        DataRow smartOnline = table.Rows.Add("", "", "20", "2"), chat = table.Rows.Add("", "", "20", "7"),
            other = table.Rows.Add("", "", "5", "2");
        Assert.True(BiliBiliTGManager.IsBiliBiliAdvertVisitor_ZNZX(smartOnline));
        Assert.False(BiliBiliTGManager.IsBiliBiliAdvertVisitor_SWTChat(smartOnline));
        Assert.True(BiliBiliTGManager.IsBiliBiliAdvertVisitor(chat));
        Assert.False(BiliBiliTGManager.IsBiliBiliAdvertVisitor(other));
    }
}
