using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace MEMORIALGERAL
{
    // Size and place of one control as the form first shows it (see RESIZEFORM).
    public struct ControlPlaces
    {
        public Control Contrl;
        public int Left;
        public int Top;
        public int Width;
        public int Height;
    }

    public static class ModMEMORIALGERAL
    {
        // Set by the form's Load once the lists and saved settings are in place.
        public static bool FLAGOK;

        // ==============
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(SUB_ABRE(args));
        }

        // ==============
        // Creates the form with the boundary read from the points file args[0]; with no file the
        // point list is empty.
        public static FormMEMORIALGERAL SUB_ABRE(string[] args)
        {
            var F = new FormMEMORIALGERAL();
            if (args.Length > 0)
                SUB_LE_PONTOS(F, args[0]);
            return F;
        }

        // ==============
        // One vertex a line, "NAME E N"; the first vertex is appended again as the closing point.
        public static void SUB_LE_PONTOS(FormMEMORIALGERAL F, string XARQ)
        {
            var XL = new List<string[]>();
            foreach (string XLINHA in File.ReadAllLines(XARQ))
                if (XLINHA.Trim() != "")
                    XL.Add(XLINHA.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            F.XNPT = XL.Count + 1;
            F.XPONTO = new string[F.XNPT];
            F.XPONTOE = new double[F.XNPT];
            F.XPONTON = new double[F.XNPT];
            for (int i = 0; i < F.XNPT; i++)
            {
                string[] XP = XL[i % XL.Count];
                F.XPONTO[i] = XP[0];
                F.XPONTOE[i] = Conversion.Val(XP[1]);
                F.XPONTON[i] = Conversion.Val(XP[2]);
            }
        }
    }
}
