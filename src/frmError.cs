/*
 * Shows frmInfo's message layout with the system error icon.
 */
using System.Drawing;

namespace InstFtdi2
{
    public class frmError : frmInfo
    {
        public frmError(string text) : base(text, SystemIcons.Error)
        {
        }
    }
}
