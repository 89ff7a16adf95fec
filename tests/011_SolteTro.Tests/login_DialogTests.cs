using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using Xunit;

// The sign-in's and the operators' dialogs, run as their callers open them (LoginFrm_New, MainFrm's URL weights).
public class login_DialogTests
{
    static object Call(object o, string name, params object[] args) =>
        o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // LoginFrm_New (reply "wrong code"): the dialog is told the last code was wrong and hands back the code typed.
    [Fact]
    public void CheckLoginHandsBackTheTypedCode()
    {
        using (var f = new CheckLoginFrm { id = "abc123", name = "op1", vcodeerr = true })
        {
            f.Show();
            Field<TextBox>(f, "codeBox").Text = " 4711 ";
            Field<Button>(f, "okButton").PerformClick();
            Assert.Equal("4711", f.vcode);
            Assert.Equal(DialogResult.OK, f.DialogResult);
        }
    }

    // URL weights: the server's records are read with their tags and written back; an edited record is sent as an
    // update, a removed one as a delete, and a tag other than add/update loads as unchanged.
    [Fact]
    public void WeightsReadAndWriteBackTheirTags()
    {
        using (var f = new FrmSetWeight())
        {
            var list = (List<WeightInfo>)Call(f, "GetWeightList", "op1|a.com|10|add,op2|b.com|3|other");
            Assert.Equal(2, list.Count);
            Assert.Equal(OperType.Add, list[0].Type);
            Assert.Equal(OperType.None, list[1].Type);
            list[1].Type = OperType.Update;
            list[1].Weight = 7;
            Assert.Equal("op1|a.com|10|add,op2|b.com|7|update", (string)Call(f, "SerialToString", list));
            list[0].Type = OperType.Delete;
            Assert.Equal("op1|a.com|10|delete,op2|b.com|7|update", (string)Call(f, "SerialToString", list));
        }
    }

    // The saved sign-in password is kept encrypted with the site id: it reads back with that key and not another.
    [Fact]
    public void SavedPasswordReadsBackOnlyWithItsKey()
    {
        string saved = SolteTro.Public.jiami.Encrypt("secret9", "abc");
        Assert.NotEqual("secret9", saved);
        Assert.Equal("secret9", SolteTro.Public.jiami.Decrypt(saved, "abc"));
        Assert.NotEqual("secret9", SolteTro.Public.jiami.Decrypt(saved, "xyz"));
    }
    // MainFrm's distribution settings: the search lists the operators whose name holds the text, in their order,
    // and a quote in the text stays part of the search.
    [Fact]
    public void DistributionSearchListsMatchingOperatorsInOrder()
    {
        using (var f = new SetDistributeFrm())
        {
            var data = Field<SolteTro.LR.DS.OperatorsDS_Ext>(f, "operatorsData");
            data.sauA.Rows.Add("anna", 2);
            data.sauA.Rows.Add("hans", 1);
            data.sauA.Rows.Add("o'neil", 3);
            Field<TextBox>(f, "FolderTextBox").Text = "an";
            Call(f, "FilterItems", f, System.EventArgs.Empty);
            var items = Field<ListBox>(f, "ItemList").Items;
            Assert.Equal(new object[] { "hans", "anna" }, new System.Collections.ArrayList(items).ToArray());
            Field<TextBox>(f, "FolderTextBox").Text = "o'n";
            Call(f, "FilterItems", f, System.EventArgs.Empty);
            Assert.Equal("o'neil", Field<ListBox>(f, "ItemList").Items[0]);
        }
    }
}
