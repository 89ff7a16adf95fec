using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using Xunit;

// The rest helper's jobs: the common waiting window (WaitingFrmCommon).
public class restTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // WaitingFrmCommon shows its tip (an empty tip keeps the last one) on top, and its close link closes it.
    [Fact]
    public void WaitingWindowShowsItsTipAndItsLinkClosesIt()
    {
        WaitingFrmCommon f = new WaitingFrmCommon("Loading the records...", true, true);
        f.Show();
        f.TipTextInfo = "";
        Assert.Equal("Loading the records...", Field<Label>(f, "lblTipInfo").Text);
        Assert.True(f.TopMost);
        Assert.True(Field<LinkLabel>(f, "linklblClose").Visible);
        typeof(WaitingFrmCommon).GetMethod("linklblClose_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(f, new object[] { null, null });
        Assert.True(f.IsDisposed);
    }
}
