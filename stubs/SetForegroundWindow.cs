// Stand-in for Windows' user32 SetForegroundWindow, which Mono lacks: it brings the form that owns
// the handle to the front through Windows Forms.
using System;
using System.Windows.Forms;

namespace MEMORIALGERAL
{
    public partial class FormMEMORIALGERAL
    {
        private static bool SetForegroundWindow(IntPtr hWnd)
        {
            var F = Control.FromHandle(hWnd) as Form;
            if (F != null)
                F.Activate();
            return F != null;
        }
    }
}
