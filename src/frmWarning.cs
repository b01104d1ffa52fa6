/*
 * Shows frmInfo's message layout with the system warning icon.
 */
using System.Drawing;

namespace InstFtdi2
{
    public class frmWarning : frmInfo
    {
        public frmWarning(string text) : base(text, SystemIcons.Warning)
        {
        }
    }
}
