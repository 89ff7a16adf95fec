// The image combo box that the contact and classification dialogs show and MainFrm reads, which no file holds (written
// from its callers): an owner-drawn combo whose items carry an image index into its ImageList.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public class ImageComboItem
    {
        public ImageComboItem(string text, int imageIndex, bool mark)
        {
            Text = text;
            ImageIndex = imageIndex;
            Mark = mark;
        }

        public string Text { get; set; }
        public int ImageIndex { get; set; }
        public bool Mark { get; set; }
        public override string ToString() => Text;
    }

    public class ImageCombo : ComboBox
    {
        public ImageCombo() { DrawMode = DrawMode.OwnerDrawFixed; }

        public ImageList ImageList { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object item = Items[e.Index];
                int x = e.Bounds.Left;
                ImageComboItem imageItem = item as ImageComboItem;
                if (imageItem != null && ImageList != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < ImageList.Images.Count)
                {
                    ImageList.Draw(e.Graphics, x, e.Bounds.Top, imageItem.ImageIndex);
                    x += ImageList.ImageSize.Width + 2;
                }
                TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(x, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
