using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using Xunit;

// The visitor-note viewer MainFrm opens (ViewNoteFrm): a note selected in its list is shown in the preview and sets
// which actions apply. The field names are hidden strings: they are read through the dialog's own lookup.
public class viewnoteTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    static string Name(ViewNoteFrm f, int id) => (string)typeof(ViewNoteFrm).GetMethod("LookupString", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { id });

    // ViewNoteFrm.2 (BuildNoteText): the note's fields go into the preview HTML-encoded; delete and edit follow their own
    // fields (a note without a link can't be opened), the history print follows the history field.
    [Fact]
    public void SelectingANoteShowsItAndEnablesTheActionsItsFieldsAllow()
    {
        using (ViewNoteFrm f = new ViewNoteFrm())
        {
            NotesDS notes = Field<NotesDS>(f, "localNotesDs");
            foreach (string key in new[] { "n1", "n2" })
            {
                DataRow note = notes.Note.NewRow();
                note[Name(f, 14698)] = key;
                note[Name(f, 455540)] = key; // the column the list is sorted on
                note[Name(f, 454920)] = new DateTime(2026, 12, 1, 9, 30, 0);
                note[Name(f, 455396)] = "<b>called back</b>";
                note[Name(f, 16222)] = "r1";
                note[Name(f, 455076)] = key == "n1" ? "http://a.example/" : "";
                note[Name(f, 29158)] = "Ann & Bob";
                notes.Note.Rows.Add(note);
            }
            Field<BindingSource>(f, "NoteBindings").Position = 1; // the user selects the second note

            Assert.True(Field<Button>(f, "DeleteButton").Enabled);
            Assert.True(Field<Button>(f, "printButton").Enabled);
            Assert.False(Field<Button>(f, "EditButton").Enabled);
            Assert.True(Field<Button>(f, "SaveButton").Enabled);
            string html = (string)Field<MyWebBrowser>(f, "browser").Tag;
            Assert.Contains("&lt;b&gt;called back&lt;/b&gt;", html);
            Assert.Contains("Ann &amp; Bob", html);
            Assert.DoesNotContain("<b>called back</b>", html);
        }
    }
}
