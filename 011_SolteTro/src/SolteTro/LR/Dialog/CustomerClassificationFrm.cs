// The customer-class picker that MainFrm and the history dialogs open, which no file holds (written from its callers
// and from the class list ClassificationQuery builds): imageCombo1 holds the no-class entry, then each class the site
// defines (PublicData colorkinds0 = image index, colorkinds1 = name); the caller reads the chosen item.
using System.Data;
using System.Linq;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class CustomerClassificationFrm : FieldDialog
    {
        public ImageCombo imageCombo1;
        public bool IsBatchSetData { get; set; }
        public string CardID, Cid;
        public DataRowView HistoryRow;

        public CustomerClassificationFrm()
        {
            imageCombo1 = AddRow("分类", new ImageCombo { DropDownStyle = ComboBoxStyle.DropDownList, ImageList = new ImageList() });
            AddButtons();
            for (int i = 0; i <= 35; i++)
                imageCombo1.ImageList.Images.Add((Bitmap)Properties.Resources.ResourceManager.GetObject("gif" + i));
            imageCombo1.Items.Add(ColorText.NoColor);
            string[] kinds = PublicData.Instance.colorkinds0, names = PublicData.Instance.colorkinds1;
            if (kinds == null)
                return;
            string[] builtIn = ColorText.ColorNames.Split('|');
            for (int i = 0; i < kinds.Length; i++)
            {
                if (string.IsNullOrEmpty(kinds[i]))
                    continue;
                int index = CheckData.Check_Int(kinds[i]);
                string name = HttpUtility.UrlDecode(names[i]);
                if (index > 35)
                    imageCombo1.ImageList.Images.Add(PublicData.draw(name.Substring(0, 1)));
                imageCombo1.Items.Add(new ImageComboItem(string.IsNullOrEmpty(names[i]) ? builtIn[index <= 35 ? index : 35] : name, index, false));
            }
        }
    }

    /// <summary>The class names' texts, which are strings the repo does not hold: markers made from their names.</summary>
    internal static class ColorText
    {
        internal const string NoColor = "[res:ColorText.NoColor]";
        internal static readonly string ColorNames = string.Join("|", Enumerable.Range(0, 36).Select(i => "[res:ColorText." + i + "]"));
    }
}
