/*
 * Fills a note viewer from one selected data row: BuildNoteText sets which action buttons are
 * usable, checks the menu entries that match the row, and assembles an HTML summary of the row
 * that it hands to ShowHtml. A null item only disables the buttons. Otherwise each section of the
 * summary is added only when its row value is not empty. Row values pass through EncodeCell, which
 * HTML-encodes them before they are placed between the fixed markup strings from LookupString. Any
 * exception inside BuildNoteText is caught and dropped, so a failure leaves the buttons as far as
 * they were set and shows no new HTML.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace SolteTro.LR.Dialog
{
  public partial class ViewNoteFrm : 
    System.Windows.Forms.Form
  {
    /// <summary>
    /// Takes the selected item, expected to be a DataRowView, and updates buttons, menu checks and
    /// the displayed HTML in that order. With no selection, the six action buttons are disabled and
    /// the display is not touched. Because the catch block is empty, a failed cast, lookup or
    /// format stops the method at that point without any message.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    private void BuildNoteText (object item)
    {
      try
      {
        // No row is selected, so every row-dependent action is switched off and the earlier HTML
        // stays on screen.
        if (item == null)
        {
          this.SetControlEnabled (this.ApplyButton, false);
          this.SetControlEnabled (this.printButton, false);
          this.SetControlEnabled (this.PrintButton, false);
          this.SetControlEnabled (this.SaveButton, false);
          this.SetControlEnabled (this.EditButton, false);
          this.SetControlEnabled (this.DeleteButton, false);
          return;
        }
        // A direct cast, so an item of any other type throws here and ends the method through the
        // empty catch.
        System.Data.DataRowView rowView = (System.Data.DataRowView) item;
        // Walks every menu item except the last two; with five items, indices 0, 1 and 2 are
        // visited. Each visited item is checked only when its Tag string equals the row value for
        // the LookupString(101948) key, so the checked items follow the selected row.
        for (int index = 0; index < this.GetArrangedElementCount (this.GetMenuItems (this.NoteSource)) - 2; index++)
        {
          System.Windows.Forms.ToolStripMenuItem menuItem = this.GetToolStripItemAt (this.GetMenuItems (this.NoteSource), 
                                                                                    index) as System.Windows.Forms.ToolStripMenuItem;
          this.SetMenuItemChecked (menuItem, 
                                   this.StringEquals (this.CheckStringValue (this.GetToolStripItemTag (menuItem)), 
                                                      this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                                               this.LookupString (101948)))));
        }
        // EditButton is enabled only when the LookupString(455076) value is not empty; the section
        // built further down uses the same test, so it appears exactly when editing is allowed.
        this.SetControlEnabled (this.EditButton, 
                                !this.IsStringEqual (this.CheckStringValue (
                                                         this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                           this.LookupString (455076))), 
                                                     string.Empty));
        // DeleteButton follows the LookupString(16222) value, compared against "" rather than
        // string.Empty.
        this.SetControlEnabled (this.DeleteButton, 
                                this.IsStringNotEqual (this.CheckStringValue (
                                                           this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                             this.LookupString (16222))), 
                                                       ""));
        // printButton depends on the LookupString(455396) value, the same value that decides the
        // last section of the HTML.
        this.SetControlEnabled (this.printButton, 
                                this.IsStringNotEqual (this.CheckStringValue (
                                                           this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                             this.LookupString (455396))), 
                                                       ""));
        // With a row present, ApplyButton and SaveButton are always enabled, while PrintButton
        // follows CanEdit instead of any row value.
        this.SetControlEnabled (this.ApplyButton, true);
        this.SetControlEnabled (this.SaveButton, true);
        this.SetControlEnabled (this.PrintButton, this.CanEdit);

        // The HTML is collected line by line in this builder and is only shown once every section
        // has been appended.
        StringBuilder html = new StringBuilder ();
        // Opening markup of the document; the closing string is appended just before ShowHtml.
        this.AppendLineText (html, this.LookupString (457762));
        // Looks up the matching entry in notekindtb using the same row value that drove the menu
        // checks. When nothing is found the result is null and the whole block below is skipped.
        System.Data.DataRow kindRow = (System.Data.DataRow) this.FindRow (this.GetTableRows (this.notekindtb), 
                                                                          this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                                            this.LookupString (101948)));
        if (kindRow != null)
        {
          this.AppendLineText (html, this.LookupString (458026));
          // One line pairs the NoteGrid column header found under the LookupString(101948) name
          // with the first field of the matched entry, encoded.
          this.AppendLineText (html, ConcatStrings (new string[] {
              (string) this.LookupString (458042),
              (string) this.GetColumnHeaderText (this.GetGridColumnByName (GetGridColumns (this.NoteGrid), 
                                                                           this.LookupString (101948))),
              (string) this.LookupString (458140),
              (string) this.EncodeCell (this.CheckStringValue (this.GetRowItemAt (kindRow, 0))),
              (string) this.LookupString (56334)
            }));
          this.AppendLineText (html, this.LookupString (458206));
        }
        // This block is always written, even when its row values are empty.
        this.AppendLineText (html, this.LookupString (458026));
        // The date value is formatted with the LookupString(44612) format string and put beside
        // the text from GetSettingsText.
        this.AppendLineText (html, ConcatStrings (new string[] {
            (string) this.LookupString (458224),
            (string) this.GetSettingsText (),
            (string) this.LookupString (458298),
            (string) this.FormatDateTime (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                            this.LookupString (454920)), 
                                          this.LookupString (44612)),
            (string) this.LookupString (56334)
          }));
        // These two lines are built with ConcatObjects from object arrays, while the other lines
        // use ConcatStrings with explicit casts to string.
        this.AppendLineText (html, this.ConcatObjects (new object[] {
            this.LookupString (458224),
            this.GetFirstValue (),
            this.LookupString (458298),
            this.EncodeCell (this.GetRowValue (this.GetDataRowViewRow (rowView), this.LookupString (29158))),
            this.LookupString (56334)
          }));
        this.AppendLineText (html, this.ConcatObjects (new object[] {
            this.LookupString (458224),
            this.GetSecondValue (),
            this.LookupString (458298),
            this.EncodeCell (this.GetRowValue (this.GetDataRowViewRow (rowView), this.LookupString (454994))),
            this.LookupString (56334)
          }));
        this.AppendLineText (html, this.LookupString (458206));

        // Each block below follows one pattern: it is written only when its row value is not
        // empty, and it sits between the strings from LookupString(458026) and
        // LookupString(458206), or LookupString(458576) for two of them.
        if (!this.IsStringEqual (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                          this.LookupString (455076))), 
                                 string.Empty))
        {
          this.AppendLineText (html, this.LookupString (458026));
          // The same encoded value is inserted twice, once after LookupString(458364) and once
          // after LookupString(458416).
          this.AppendLineText (html, ConcatStrings (new string[] {
              (string) this.LookupString (458042),
              (string) this.GetColumnHeaderText (this.GetGridColumnByName (GetGridColumns (this.NoteGrid), 
                                                                           this.LookupString (238754))),
              (string) this.LookupString (458364),
              (string) this.EncodeCell (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                this.LookupString (455076)))),
              (string) this.LookupString (458416),
              (string) this.EncodeCell (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                this.LookupString (455076)))),
              (string) this.LookupString (458502)
            }));
          this.AppendLineText (html, this.LookupString (458206));
        }

        if (!this.IsStringEqual (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                          this.LookupString (455244))), 
                                 string.Empty))
        {
          this.AppendLineText (html, this.LookupString (458026));
          this.AppendLineText (html, ConcatStrings (new string[] {
              (string) this.LookupString (458042),
              (string) this.GetFourthValue (),
              (string) this.LookupString (458538),
              (string) this.EncodeCell (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                this.LookupString (455244)))),
              (string) this.LookupString (458416),
              (string) this.EncodeCell (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                this.LookupString (455244)))),
              (string) this.LookupString (458502)
            }));
          this.AppendLineText (html, this.LookupString (458206));
        }

        // The stored value is URL-decoded first and HTML-encoded after, so any characters produced
        // by decoding are still escaped before they reach the page.
        if (!this.IsStringEqual (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                          this.LookupString (455090))), 
                                 string.Empty))
        {
          this.AppendLineText (html, this.LookupString (458026));
          this.AppendLineText (html, ConcatStrings (new string[] {
              (string) this.LookupString (458042),
              (string) this.GetThirdValue (),
              (string) this.LookupString (458298),
              (string) this.EncodeCell (this.UrlDecodeText (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                                    this.LookupString (455090))))),
              (string) this.LookupString (56334)
            }));
          this.AppendLineText (html, this.LookupString (458206));
        }

        if (!this.IsStringEqual (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                          this.LookupString (15248))), 
                                 string.Empty))
        {
          this.AppendLineText (html, this.LookupString (458576));
          // ReplaceText runs on the text after it has been encoded. It replaces
          // LookupString(40770) with LookupString(62676), so the replacement text goes into the
          // HTML without being encoded.
          this.AppendLineText (html, ConcatStrings (new string[] {
              (string) this.LookupString (458042),
              (string) this.GetConfigValue (),
              (string) this.LookupString (458298),
              (string) this.ReplaceText (this.EncodeCell (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                                  this.LookupString (15248)))), 
                                         this.LookupString (40770), 
                                         this.LookupString (62676)),
              (string) this.LookupString (56334)
            }));
          this.AppendLineText (html, this.LookupString (458206));
        }

        if (!this.IsStringEqual (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                          this.LookupString (454810))), 
                                 string.Empty))
        {
          this.AppendLineText (html, this.LookupString (458576));
          // The caption here comes straight from NoteTextColumn rather than from a lookup by
          // column name.
          this.AppendLineText (html, ConcatStrings (new string[] {
              (string) this.LookupString (458042),
              (string) this.GetColumnHeaderText (this.NoteTextColumn),
              (string) this.LookupString (458298),
              (string) this.EncodeCell (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                this.LookupString (454810)))),
              (string) this.LookupString (56334)
            }));
          this.AppendLineText (html, this.LookupString (458206));
        }

        if (!this.IsStringEqual (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                          this.LookupString (272038))), 
                                 string.Empty))
        {
          this.AppendLineText (html, this.LookupString (458026));
          this.AppendLineText (html, ConcatStrings (new string[] {
              (string) this.LookupString (458042),
              (string) this.GetSixthValue (),
              (string) this.LookupString (458590),
              (string) this.EncodeCell (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                this.LookupString (272038)))),
              (string) this.LookupString (56334)
            }));
          this.AppendLineText (html, this.LookupString (458206));
        }

        // Uses the same key and test as the printButton state set above, so this section and that
        // button go together.
        if (this.IsStringNotEqual (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                            this.LookupString (455396))), 
                                   ""))
        {
          this.AppendLineText (html, this.LookupString (458026));
          this.AppendLineText (html, ConcatStrings (new string[] {
              (string) this.LookupString (458042),
              (string) this.GetFifthValue (),
              (string) this.LookupString (458590),
              (string) this.EncodeCell (this.CheckStringValue (this.GetRowValue (this.GetDataRowViewRow (rowView), 
                                                                this.LookupString (455396)))),
              (string) this.LookupString (56334)
            }));
          this.AppendLineText (html, this.LookupString (458206));
        }

        // Closing markup; ShowHtml receives the whole document as one string.
        this.AppendLineText (html, this.LookupString (101556));
        this.ShowHtml (html.ToString ());
      }
      catch
      {
      }
    }

    /// <summary>
    /// Turns any value into HTML-safe text. Convert.ToString gives an empty string for null, which
    /// encodes to an empty string. Markup characters are escaped, so a&lt;b becomes a&amp;lt;b,
    /// which keeps row contents from being read as tags by ShowHtml.
    /// </summary>
    private string EncodeCell (object value)
    {
      return System.Net.WebUtility.HtmlEncode (System.Convert.ToString (value));
    }

  }
}
