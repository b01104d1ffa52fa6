using System.Drawing;
using System.Windows.Forms;

namespace InstFtdi2
{
    /// <summary>
    /// Message dialog: the given text beside a system icon and an OK button.
    /// frmError and frmWarning share its layout and differ only in the icon.
    /// </summary>
    public partial class frmInfo : Form
    {
        public frmInfo(string text) : this(text, SystemIcons.Information)
        {
        }

        protected frmInfo(string text, Icon icon)
        {
            InitializeComponent();
            lblText.Text = text;
            picIcon.Image = icon.ToBitmap();
        }
    }
}
