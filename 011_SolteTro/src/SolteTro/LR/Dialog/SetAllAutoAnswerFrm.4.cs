/*
 * Declares state for one part of a partial dialog form: three Hashtables, three strings and six
 * control references, none of them initialized here.
 */
using System.Collections;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
  public partial class SetAllAutoAnswerFrm : Form
  {
    /// <summary>
    /// Hashtable is non-generic, so its keys and values are stored as object and must be cast when
    /// read.
    /// </summary>
    private Hashtable savedAnswers;

    private Hashtable answersCopy;

    private Hashtable answerMap;

    private string autoAnswerText;

    private string expectedText;

    private string keySeparator;

    private ComboBox answerComboBox;

    private CheckBox autoAnswerCheckBox;

    private HtmlEdit2 htmlEditor;

    private RadioButton allAnswersRadio;

    private CheckBox allowAutoCheckBox;

    private Button lbua6Vcd46C;
  }
}
