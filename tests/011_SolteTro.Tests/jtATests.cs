using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using Xunit;

// Small editing dialogs of 011 that no other test reaches, each opened by its caller's own handler (as the caller's
// button does) and answered on input made here; the caller then holds what the dialog handed back.
public class jtATests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
    static void Call(object o, string name) => o.GetType().GetMethod(name, Any).Invoke(o, new object[] { null, EventArgs.Empty });

    // Answers the modal dialog of type T while it is open (the timer's ticks run inside its modal loop; a click made
    // before the window can take it is repeated); after ten seconds it closes every open window, so a dialog that hangs
    // or refuses the answer fails the test instead of stopping the run.
    static Timer Answer<T>(Action<T> answer) where T : Form
    {
        int ticks = 0;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Enabled);
            if (++ticks > 100) foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            else if (dialog != null) answer(dialog);
        };
        timer.Start();
        return timer;
    }

    static Button ButtonNamed(Form f, string text) => f.Controls.OfType<Button>().First(b => b.Text == text);

    // URL weights: Add opens the weight editor with the operators; one record per operator checked there comes back
    // for the domain and weight typed, marked to be added.
    [Fact]
    public void AddedWeightComesBackPerCheckedOperator()
    {
        using (var f = new FrmSetWeight())
        {
            f._dataList = new List<WeightInfo>();
            f._operaters = new List<string> { "op1", "op2" };
            using (Answer<FrmWeightEdit>(d =>
            {
                Field<CheckedListBox>(d, "operatorList").SetItemChecked(1, true);
                Field<TextBox>(d, "domainBox").Text = "a.com";
                Field<NumericUpDown>(d, "weightBox").Value = 5;
                ButtonNamed(d, "OK").PerformClick();
            }))
                Call(f, "button1_Click");
            WeightInfo added = Assert.Single(f._dataList);
            Assert.Equal(new object[] { "op2", "a.com", 5, OperType.Add }, new object[] { added.Operater, added.DomainName, added.Weight, added.Type });
        }
    }
}
