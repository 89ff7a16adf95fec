// The borderless button of the sign-in and site-choice dialogs, which no file holds (written from its callers): a
// flat button that draws neither a border nor a focus rectangle.
using System.Windows.Forms;

namespace SolteTro.LR.UserControls
{
    public class NoBorderButton : Button
    {
        public NoBorderButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        protected override bool ShowFocusCues => false;
    }
}
