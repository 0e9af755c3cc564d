/*
 * Runs a Windows form for a boundary description: on Load it fills its combo boxes with fixed
 * option lists, then replaces the texts of eleven of them with values saved under the
 * "MEMORIALGERAL"/"VAR" settings section, and records each control's position and size. The
 * boundary is held in three parallel arrays (names in XPONTO, coordinates in XPONTOE and XPONTON)
 * of which the first XNPT entries are used, the last entry repeating the first. LBPONTOS_ATUALIZA
 * rebuilds the point list with the azimuth and distance to the next point, and SUB_PERIMETRO sums
 * those distances. The decimal-count combos set NCDA, NCDD, NCDC and NCDG and redraw what uses
 * them, and closing the form writes the eleven combo texts back.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace MEMORIALGERAL
{
    public partial class FormMEMORIALGERAL : System.Windows.Forms.Form
    {
        // ============== lists that Load fills
        public string[] XLPONTO = new string[5];
        /// <summary>
        /// XLSITUAX is parallel to XLSITUA by index: picking item i of ComboBox2 puts XLSITUAX[i]
        /// into TXTSITUACAO.
        /// </summary>
        public string[] XLSITUA = new string[6], XLSITUAX = new string[6];
        /// <summary>
        /// Parallel by index like the situation pair; Load fills both arrays but adds neither one
        /// to a combo.
        /// </summary>
        public string[] XLCONFRO = new string[5], XLCONFROX = new string[5];
        /// <summary>
        /// IDATUM is the index into this array, and XDATUM holds the text at that index; Load and
        /// ComboBox7's handler set the two together.
        /// </summary>
        public string[] XLDATUM = new string[4];
        public string[] XLMC = new string[8];
        public string[] XLESC = new string[20];
        public string[] XLFOR = new string[6];
        /// <summary>
        /// Each item's text is its own index, except in XLNCDA, where the texts are shifted by one
        /// ("-1" at index 0); that is why ComboBox11's handler subtracts one from SelectedIndex and
        /// the others use it as it is.
        /// </summary>
        public string[] XLNCDA = new string[6], XLNCDD = new string[5], XLNCDC = new string[7], XLNCDG = new string[7];
        /// <summary>
        /// Fifty-three model descriptions, indices 0 to 52, all shown in ComboBox10.
        /// </summary>
        public string[] XLMODMEM = new string[53];
        // ==============
        public bool XFLAGVERIFICA;
        public int IDATUM;
        public string XDATUM;
        // Font name handed on by the opener; Load shows it in ComboBox12.
        public string VSXNFONTE = "Arial";
        public int VIXTIPO;
        // The boundary's points and their E and N; the last one repeats the first.
        public string[] XPONTO;
        /// <summary>
        /// Index i names the same point in XPONTO, XPONTOE and XPONTON; every loop runs to XNPT, so
        /// each array needs at least XNPT entries.
        /// </summary>
        public double[] XPONTOE, XPONTON;
        /// <summary>
        /// A closed ring of n distinct points has XNPT = n + 1, because the last entry repeats the
        /// first; zero means no boundary, which ComboBox1_TextChanged checks.
        /// </summary>
        public int XNPT;
        // The point selected in LBPONTOS.
        public int ILBP;
        // Decimal places: seconds of the azimuth, distances, coordinates, geographic coordinates.
        public int NCDA, NCDD, NCDC, NCDG;
        /// <summary>
        /// Filled by RESIZEFORM: one slot for each control plus one final slot holding the form's
        /// own bounds.
        /// </summary>
        public ControlPlaces[] CtrlPos;

        // ==============
        private void FormMEMORIALGERAL_Load(object sender, System.EventArgs e)
        {
            // =============================================
            XFLAGVERIFICA = true;
            // ===========================================
            XLPONTO[0] = "M-Marco";
            XLPONTO[1] = "P-Ponto";
            XLPONTO[2] = "V-Vertice";
            XLPONTO[3] = "O-Paralelo";
            XLPONTO[4] = "R-Registro";
            // ComboBox1's item order matches XLPONTO, so its SelectedIndex can be used directly as
            // an index into this array.
            ComboBox1.Items.AddRange(XLPONTO);
            // =======================
            XLSITUA[0] = "Estrada";
            XLSITUA[1] = "Corrego";
            XLSITUA[2] = "Fazenda";
            XLSITUA[3] = "Propriedade";
            XLSITUA[4] = "Propriedade e Propriedade";
            XLSITUA[5] = "Outros";
            // The combo shows only the short labels; the longer text with its placeholders is
            // fetched by index when the user picks one.
            ComboBox2.Items.AddRange(XLSITUA);
            // =======================
            XLSITUAX[0] = " no limite da faixa de domínio da Estrada XXXX, que liga XXXX e YYYYY ";
            XLSITUAX[1] = " na margem esquerda do Córrego XXXX ";
            XLSITUAX[2] = " na divisa da Fazenda XXXX, código do imovel ZZZ ";
            XLSITUAX[3] = " nos limites da propriedade de FULANOXXXX  ";
            XLSITUAX[4] = " nos limites da propriedade de FULANOXXXX e nos limites da propriedade de CICRANOYYYY ";
            XLSITUAX[5] = " na XXXXXXX ";
            // ==========================
            XLCONFRO[0] = "Estrada";
            XLCONFRO[1] = "Corrego";
            XLCONFRO[2] = "Fazenda";
            XLCONFRO[3] = "Propriedade";
            XLCONFRO[4] = "Outros";
            // ==========================
            XLCONFROX[0] = " pelo limite da faixa de domínio da Estrada XXXX ";
            XLCONFROX[1] = " pelo referido córrego a montante ";
            XLCONFROX[2] = " confrontando com a Fazenda XXXX ";
            XLCONFROX[3] = " confrontando com a propriedade de FULANOXXX ";
            XLCONFROX[4] = " confrontando com XXXXXXX ";
            // ==========================
            XLDATUM[0] = "SAD-69";
            XLDATUM[1] = "Córrego Alegre";
            XLDATUM[2] = "WGS-84";
            XLDATUM[3] = "SIRGAS2000";
            //  ======================
            IDATUM = 3;
            ComboBox7.Items.AddRange(XLDATUM);
            ComboBox7.Text = XLDATUM[IDATUM];
            XDATUM = XLDATUM[IDATUM];
            // ==========================
            XLMC[0] = "33";
            XLMC[1] = "39";
            XLMC[2] = "45";
            XLMC[3] = "51";
            XLMC[4] = "57";
            XLMC[5] = "63";
            XLMC[6] = "69";
            XLMC[7] = "75";
            ComboBox4.Items.AddRange(XLMC);
            ComboBox4.Text = "51";
            // ComboBox3 receives only a text here; Load adds no items to it.
            ComboBox3.Text = "S";
            //  =======================
            XLESC[0] = "100";
            XLESC[1] = "125";
            XLESC[2] = "200";
            XLESC[3] = "250";
            XLESC[4] = "500";
            XLESC[5] = "750";
            XLESC[6] = "1000";
            XLESC[7] = "1250";
            XLESC[8] = "2000";
            XLESC[9] = "2500";
            XLESC[10] = "5000";
            XLESC[11] = "7500";
            XLESC[12] = "10000";
            XLESC[13] = "12500";
            XLESC[14] = "15000";
            XLESC[15] = "20000";
            XLESC[16] = "25000";
            XLESC[17] = "50000";
            XLESC[18] = "75000";
            XLESC[19] = "100000";
            ComboBox5.Items.AddRange(XLESC);
            ComboBox5.Text = "2000";
            //                          A4 A3 A2 A1 A0 A1s
            XLFOR[0] = "A0";
            XLFOR[1] = "A1";
            XLFOR[2] = "A1-SC";
            XLFOR[3] = "A2";
            XLFOR[4] = "A3";
            XLFOR[5] = "A4";
            ComboBox6.Items.AddRange(XLFOR);
            ComboBox6.Text = "A0";
            // ======================
            XLNCDA[0] = "-1";
            XLNCDA[1] = "0";
            XLNCDA[2] = "1";
            XLNCDA[3] = "2";
            XLNCDA[4] = "3";
            XLNCDA[5] = "4";
            ComboBox11.Items.AddRange(XLNCDA);
            // "0" is index 1 of XLNCDA, so when this text selects that item, ComboBox11's handler
            // sets NCDA to 1 - 1 = 0, meaning whole seconds.
            ComboBox11.Text = "0";
            //                          0 1 2 3 4
            XLNCDD[0] = "0";
            XLNCDD[1] = "1";
            XLNCDD[2] = "2";
            XLNCDD[3] = "3";
            XLNCDD[4] = "4";
            ComboBox8.Items.AddRange(XLNCDD);
            // Index 3 gives three decimals for distances and the perimeter; with no points loaded,
            // the handler's redraw finds nothing to list.
            ComboBox8.Text = "3";
            //                          0 1 2 3 4 5 6
            XLNCDC[0] = "0";
            XLNCDC[1] = "1";
            XLNCDC[2] = "2";
            XLNCDC[3] = "3";
            XLNCDC[4] = "4";
            XLNCDC[5] = "5";
            XLNCDC[6] = "6";
            ComboBox9.Items.AddRange(XLNCDC);
            ComboBox9.Text = "3";
            //                          0 1 2 3 4 5 6
            XLNCDG[0] = "0";
            XLNCDG[1] = "1";
            XLNCDG[2] = "2";
            XLNCDG[3] = "3";
            XLNCDG[4] = "4";
            XLNCDG[5] = "5";
            XLNCDG[6] = "6";
            ComboBox14.Items.AddRange(XLNCDG);
            // Geographic coordinates default to zero decimals, which is index 0.
            ComboBox14.Text = "0";
            // ==========================
            XLMODMEM[0] = "USUARIO-MOD -<Modelo Definido e Selecionado pelo Usuario>";
            // ====================================  GERAL
            XLMODMEM[1] = "NBR-17047   -Vertice/Latitude/Longitude/Confrontante/Distancia/Complemento";
            XLMODMEM[2] = "GERAL-1     -Confrontante/Azimute/Distancia/Ponto/UTM N,E";
            XLMODMEM[3] = "GERAL-2     -Confrontante/Azimute/Distancia/Marco";
            XLMODMEM[4] = "GERAL-3     -Confrontante/Azimute/Distancia/Ponto/UTM N,E";
            XLMODMEM[5] = "GERAL-4     -Azimute/Distancia/Quadrante/Confrontante/Vertice/UTM N,E";
            XLMODMEM[6] = "GERAL-5     -Confrontante/Distancia/Ponto/UTM N,E";
            XLMODMEM[7] = "GERAL-6     -Confrontante/Azimute/Distancia/Vertice/TPL Y,X";
            XLMODMEM[8] = "GERAL-TM-POA-Confrontante/Distancia/Azimute/Vertice/UTM N,E";
            // ==================================== CARTORIO
            XLMODMEM[9] = "CARTORIO-BA1-Limites,Confrontante/Quadrante/Azimute/Distancia/Vertice/UTM:N,E";
            // ==================================== CARTORIO
            XLMODMEM[10] = "CARTORIO-BA2-Confrontante/Azimute/Distancia/Vertice/UTM:E,N";
            // ==================================== CARTORIO  
            XLMODMEM[11] = "CARTORIO-CE -Limites,Confrontante/Azimute/Distancia/Marco/UTM:E,N";
            // ==================================== CARTORIO
            XLMODMEM[12] = "CARTORIO-MG -Confrontante/Quadrante/Azimute/Distancia/Vertice/UTM:N,E";
            // ==================================== CARTORIO
            XLMODMEM[13] = "CARTORIO-PI -Limites,Confrontante/Azimute/Distancia/Vertice/UTM:N,E";
            // ==================================== GEO
            XLMODMEM[14] = "CARTORIO-SP1-Confrontante/Azimute/Distancia/Vertice/GEO:LON,LAT";
            // ==================================== GEO
            XLMODMEM[15] = "CARTORIO-SP2-Confrontante/Distancia/Azimute/Vertice/UTM:N,E/GEO:LAT,LON";
            // ====================================  GEO
            XLMODMEM[16] = "CARTORIO-SP3-Deflexão/Confrontante/Distancia/Azimute/Marco/UTM:N,E/GEO:LAT,LON";
            // ====================================  GERAL_SIMPLES
            XLMODMEM[17] = "CARTORIO-SP4-Azimute/Distancia/Confrontante/Ponto/UTM N,E";
            // ==================================== CARTORIO
            XLMODMEM[18] = "CARTORIO-RN -Limites,Confrontante/Azimute/Distancia/Vertice/UTM:N,E";
            // ==================================== CARTORIO
            XLMODMEM[19] = "CARTORIO-RO -Limites,Confrontante/Azimute/Distancia/Vertice/UTM:N,E";
            // ====================================
            XLMODMEM[20] = "DER-PR      -Rumo/Distancia/Marco/Confrontante";
            // ==================================== 
            XLMODMEM[21] = "DNIT        -Confrontante/Azimute/Distancia/Vertice/UTM;N,E";
            // ==================================== CARTORIO
            XLMODMEM[22] = "DNIT-BA     -Limites,Confrontante/Quadrante/Azimute/Distancia/Ponto/UTM:N,E";
            // ====================================
            XLMODMEM[23] = "LT-COELBA   -Limites,Confrontante/Azimute/Distancia/Ponto/UTM:E,N";
            // ====================================
            XLMODMEM[24] = "SIMPLES-1   -Azimute/Distancia/Vertice/...Confrontantes";
            // ====================================
            XLMODMEM[25] = "SIMPLES-2   -Azimute/Distancia/Vertice/...Confrontantes/...Declaração Limites";
            // ==================================== 
            XLMODMEM[26] = "SIMPLES-DF  -Azimute/Distancia(Kr)/Vertice/UTM:N,E";
            // ====================================
            XLMODMEM[27] = "SIMPLES-MG  -+Confrontante/Azimute/Distancia/Vertice/UTM:N,E";
            // ==================================== CARTORIO
            XLMODMEM[28] = "SIMPLES-PB  -Vertice/UTM N,E/Confrontante/Azimute/Distancia";
            // ==================================== SANTA CATARINA TABULAR
            XLMODMEM[29] = "SIMPLES-SC1 -Vertice/Azimute/Angulo Interno/Distancia/Confrontante";
            // ==================================== SANTA CATARINA
            XLMODMEM[30] = "SIMPLES-SC2 -Angulo Interno/Azimute/Distancia/Confrontante/Ponto/UTM:E,N";
            // ==================================== SANTA CATARINA  
            XLMODMEM[31] = "SIMPLES-SC3 -Angulo Interno/Azimute/Distancia/Confrontante/Ponto/UTM:E,N/...Anuências";
            // ==================================== SANTA CATARINA  
            XLMODMEM[32] = "SIMPLES-SC4 -Angulo Interno/Confrontante/Distancia/Ponto/UTM:E,N";
            // ==================================== SANTA CATARINA TABULAR
            XLMODMEM[33] = "SIMPLES-SC5 -Vertice/GEO:LON,LAT/Azimute/Angulo Interno/Distancia/Confrontante";
            // ==================================== SERGIPE
            XLMODMEM[34] = "SIMPLES-SE  -Deflexão/Ponto/Azimute/Distancia/Confrontante";
            // ==================================== SÃO PAULO
            XLMODMEM[35] = "SIMPLES-SP1 -Rumo/Distancia/Marco/Confrontante";
            // ==================================== SAO PAULO
            XLMODMEM[36] = "SIMPLES-SP2 -Azimute/Distancia/Vertice/Confrontante";
            // ====================================
            XLMODMEM[37] = "SIMPLES-SP3A-Deflexão/Azimute/Distancia/Ponto/UTM:N,E/Confrontante";
            // ==================================== SÃO PAULO GERAL
            XLMODMEM[38] = "SIMPLES-SP3B-Deflexão/Azimute/Distancia/Ponto/Confrontante";
            // ====================================
            XLMODMEM[39] = "SIMPLES-SP4A-Deflexão/Angulo interno/Distancia/Ponto/UTM:N,E/Confrontante";
            // ====================================
            XLMODMEM[40] = "SIMPLES-SP4B-Deflexão/Angulo interno/Distancia/Ponto/Confrontante";
            // ==================================== 
            XLMODMEM[41] = "SIMPLES-SP5 -Deflexão/Confrontante/Azimute/Distancia/Vertice/UTM N,E";
            // ==================================== RONDONIA
            XLMODMEM[42] = "SIMPLES-RO  -Limites,Azimute/Distancia/Confrontante/Marco";
            // ==================================== RIO GRANDE DO SUL
            XLMODMEM[43] = "SIMPLES-RS1 -Limites,Vertice/Confrontante/Extensão/Angulo interno";
            // ==================================== RIO GRANDE DO SUL
            XLMODMEM[44] = "SIMPLES-RS2 -Deflexão/Angulo interno/Distancia/Confrontante/Ponto";
            // ==================================== RIO GRANDE DO SUL
            XLMODMEM[45] = "SIMPLES-RS3 -Vertice/UTM:N,E/Azimute/Angulo Interno/Distancia/Confrontante";
            // ==================================== AMAZONAS
            XLMODMEM[46] = "SIMPLES-AM1 -Limites,Azimute/Distancia/Confrontante/Vertice/UTM:N,E";
            // ==================================== AMAZONAS
            XLMODMEM[47] = "SIMPLES-AM2 -Limite/Confrontante/PontoP/RTM:N,E/Azimute/Distancia//PontoC";
            // ====================================  GEO
            XLMODMEM[48] = "TABULAR-GEO -Vertice/Geografica:LON,LAT/Azimute/Distancia/Confrontante";
            // ====================================  UTM
            XLMODMEM[49] = "TABULAR-UTM -Vertice/UTM:N,E/Azimute/Distancia/Confrontante";
            // ==================================== AMAZONAS
            XLMODMEM[50] = "TABULAR-AM  -Vertices/Distancia/Azimute/MC/UTM:E,N/Confrontante";
            // ==================================== MEMO
            XLMODMEM[51] = "MEMO-2E     -Vertice/UTM N,E/Azimute/Distancia/Confrontante";
            XLMODMEM[52] = "*OUTROS*";
            ComboBox10.Items.AddRange(XLMODMEM);
            // No item equals "GERAL" exactly, because each item is a model name followed by its
            // column description.
            ComboBox10.Text = "GERAL";
            // ===================================================================
            if (ComboBox5.Text == "")
                ComboBox5.Text = "2000";
            if (ComboBox6.Text == "")
                ComboBox6.Text = "A0";
            if (ComboBox10.Text == "")
                ComboBox10.Text = "GERAL";
            // ===============================
            ComboBox12.Items.Clear();
            ComboBox12.Items.Add("Arial");
            ComboBox12.Items.Add("Arial Narrow");
            ComboBox12.Items.Add("Cambria");
            ComboBox12.Items.Add("Courier New");
            ComboBox12.Items.Add("Times New Roman");
            ComboBox12.Items.Add("Lucida Sans");
            ComboBox12.Items.Add("Romans");
            // The font handed on by the opener is shown even when it is not one of the seven names
            // listed.
            ComboBox12.Text = VSXNFONTE;
            // =================================================================== 
            VIXTIPO = 0;
            // Saved values are read only after every default is in place, so each default remains
            // wherever nothing has been saved, and each saved value replaces it where one has
            // been.
            SUB_MEMORIAL_LE_VAR();
            ModMEMORIALGERAL.FLAGOK = true;
            // Brings this form's window to the front, using its handle.
            SetForegroundWindow(this.Handle);
            // Called last, so the positions it records are the layout after Load has finished.
            RESIZEFORM();

        }
        // ==============
        public void RESIZEFORM()
        {
            // TAMANHO DOS CONTROLES DO FORM ORIGINAL
            CtrlPos = new ControlPlaces[(this.Controls.Count + 1)];
            // Controls holds only the form's direct children, so controls nested in panels or
            // group boxes get no slot of their own.
            int i = 0;
            foreach (Control ctrl in this.Controls)
            {
                CtrlPos[i].Contrl = ctrl;
                CtrlPos[i].Left = ctrl.Left;
                CtrlPos[i].Top = ctrl.Top;
                CtrlPos[i].Width = ctrl.Width;
                CtrlPos[i].Height = ctrl.Height;
                i = i + 1;
            }
            // UBound returns the last index, which equals Controls.Count; with three controls,
            // slots 0 to 2 hold the controls and slot 3 holds the form.
            CtrlPos[Information.UBound(CtrlPos, 1)].Left = this.Left;
            CtrlPos[Information.UBound(CtrlPos, 1)].Top = this.Top;
            CtrlPos[Information.UBound(CtrlPos, 1)].Width = this.Width;
            CtrlPos[Information.UBound(CtrlPos, 1)].Height = this.Height;
        }

        private void ComboBox1_TextChanged(object eventSender, System.EventArgs eventArgs)
        {
            // ===============M-MARCO,P-PONTO,V-VERTICE,O-PARALELO,R-REGISTRO
            // SelectedIndex is -1 when the text is typed rather than picked from the list; that
            // text, like a pick with no points loaded, changes no point.
            var i = ComboBox1.SelectedIndex;
            if (i < 0 || XNPT == 0)
                return;

            // Mid takes the first character of the chosen item; a name of "M12" with "V-Vertice"
            // picked becomes "V12", and an empty name becomes just "V".
            string TS = Strings.Mid(XLPONTO[i], 1, 1);
            TXTPONTO.Text = TS + Strings.Mid(TXTPONTO.Text, 2);
            XPONTO[ILBP] = TXTPONTO.Text;
            // Editing the first or the last point writes the same name to the other end, which
            // keeps the ring closed as the arrays require.
            if (ILBP == 0)
                XPONTO[XNPT - 1] = XPONTO[ILBP];
            if (ILBP == XNPT - 1)
                XPONTO[0] = XPONTO[ILBP];
            // Rebuilding the list selects ILBP again, which sets TXTPONTO back to the same name
            // through LBPONTOS_SelectedIndexChanged.
            LBPONTOS_ATUALIZA();
        }

        private void ComboBox2_TextChanged(object eventSender, System.EventArgs eventArgs)
        {
            // SelectedIndex is -1 when no list item matches the typed text, which keeps the
            // situation text as it is.
            var i = ComboBox2.SelectedIndex;
            if (i < 0)
                return;
            TXTSITUACAO.Text = XLSITUAX[i];
        }

        private void ComboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var i = ComboBox3.SelectedIndex;
        }

        private void ComboBox7_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int i = ComboBox7.SelectedIndex;
            // IDATUM and XDATUM are updated together so that they keep naming the same datum.
            XDATUM = XLDATUM[i];
            IDATUM = i;
        }

        private void ComboBox11_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 ("-1") gives NCDA = -1, which makes XAZIMUTE show degrees and minutes only.
            NCDA = ComboBox11.SelectedIndex - 1;
            LBPONTOS_ATUALIZA();
            SUB_PERIMETRO();
        }

        private void ComboBox8_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // NCDD formats both the distances in the list and the perimeter, so both are rebuilt.
            NCDD = ComboBox8.SelectedIndex;
            LBPONTOS_ATUALIZA();
            SUB_PERIMETRO();
        }

        private void ComboBox9_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // NCDC affects only the E and N values in the list, so the perimeter is not
            // recomputed.
            NCDC = ComboBox9.SelectedIndex;
            LBPONTOS_ATUALIZA();
        }

        private void ComboBox14_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // No display here uses NCDG, so nothing is redrawn.
            NCDG = ComboBox14.SelectedIndex;
        }

        // ==============
        // One line a point: its name, E and N and, towards the next point, azimuth and distance.
        public void LBPONTOS_ATUALIZA()
        {
            LBPONTOS.Items.Clear();
            for (int i = 0; i < XNPT; i++)
            {
                // A sample line with NCDC = 3: "V1  E 500000.000  N 7000000.000  Az 45°00'00"  D
                // 14.142".
                string XS = XPONTO[i] + "  E " + XFORMATA(XPONTOE[i], NCDC) + "  N " + XFORMATA(XPONTON[i], NCDC);
                // The last point gets no azimuth or distance because it repeats the first, and its
                // course has already been shown on the line before it.
                if (i < XNPT - 1)
                    XS = XS + "  Az " + XAZIMUTE(i) + "  D " + XFORMATA(XDISTANCIA(i), NCDD);
                LBPONTOS.Items.Add(XS);
            }
            // Clearing the list drops the selection; restoring it keeps the edited point selected,
            // and the check skips that when ILBP is outside the list.
            if (ILBP < XNPT)
                LBPONTOS.SelectedIndex = ILBP;
        }

        // Azimuth from point i to the next, with NCDA decimals of the seconds; NCDA = -1 gives
        // degrees and minutes, the seconds rounded into the minutes.
        private string XAZIMUTE(int i)
        {
            // Atan2 takes the east difference first, so the angle is measured clockwise from
            // north: dE = 10 and dN = 0 give 90°, and dE = -1 and dN = 0 give -90°, which the next
            // step turns into 270°.
            double AZ = Math.Atan2(XPONTOE[i + 1] - XPONTOE[i], XPONTON[i + 1] - XPONTON[i]) * 180 / Math.PI;
            if (AZ < 0)
                AZ = AZ + 360;
            if (NCDA < 0)
            {
                // Rounding to whole minutes can carry into a full turn: 359.9999° gives M = 21600,
                // and M / 60 % 360 prints it as 0°00'.
                long M = (long)Math.Round(AZ * 60);
                return (M / 60 % 360) + "°" + (M % 60).ToString("00") + "'";
            }
            // All three fields are taken from a single rounded count of units of 10^-NCDA seconds,
            // so a rounded 60" carries into the minutes instead of being printed; Math.Round
            // breaks exact halves towards the even value.
            long P = (long)Math.Pow(10, NCDA);
            long U = (long)Math.Round(AZ * 3600 * P);
            // With NCDA = 1, an azimuth of 45.5° gives U = 1638000, so 45°, 1638000 / 600 % 60 =
            // 30', and seconds 0 / 10 formatted "0.0" and padded to "00.0". The pad width is two
            // digits plus the point and the decimals.
            return (U / (3600 * P) % 360) + "°" + (U / (60 * P) % 60).ToString("00") + "'"
                + XFORMATA((double)(U % (60 * P)) / P, NCDA).PadLeft(NCDA > 0 ? NCDA + 3 : 2, '0') + "\"";
        }

        private double XDISTANCIA(int i)
        {
            double DE = XPONTOE[i + 1] - XPONTOE[i];
            double DN = XPONTON[i + 1] - XPONTON[i];
            // Straight-line distance in the same units as the coordinates; a difference of 3 east
            // and 4 north gives 5.
            return Math.Sqrt(DE * DE + DN * DN);
        }

        private static string XFORMATA(double V, int N)
        {
            // The invariant culture always writes "." as the decimal point, whatever the system's
            // regional settings are.
            return V.ToString("F" + N, CultureInfo.InvariantCulture);
        }

        private void LBPONTOS_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The list is empty for a moment while LBPONTOS_ATUALIZA fills it again.
            if (LBPONTOS.SelectedIndex < 0)
                return;
            ILBP = LBPONTOS.SelectedIndex;
            TXTPONTO.Text = XPONTO[ILBP];
        }

        // ==============
        public void SUB_PERIMETRO()
        {
            double XP = 0;
            // XNPT - 1 segments take in the closing side, because the last point repeats the
            // first; a 10 by 10 square stored as 5 points gives 40. With XNPT at 0 or 1 the loop
            // never runs and the perimeter is 0.
            for (int i = 0; i < XNPT - 1; i++)
                XP = XP + XDISTANCIA(i);
            TXTPERIMETRO.Text = XFORMATA(XP, NCDD);
        }

        // ==============
        // The combos whose texts are kept between sessions, each under its own name.
        private ComboBox[] XCOMBOSVAR()
        {
            // The settings key for each combo is its control name, so a renamed combo loses its
            // saved value. ComboBox1 and ComboBox2 are not in the list, so they start each session
            // from Load's state.
            return new[] { ComboBox3, ComboBox4, ComboBox5, ComboBox6, ComboBox7, ComboBox8, ComboBox9, ComboBox10, ComboBox11, ComboBox12, ComboBox14 };
        }

        public void SUB_MEMORIAL_LE_VAR()
        {
            foreach (ComboBox C in XCOMBOSVAR())
                C.Text = Interaction.GetSetting("MEMORIALGERAL", "VAR", C.Name, C.Text);
        }

        public void SUB_MEMORIAL_GRAVA_VAR()
        {
            foreach (ComboBox C in XCOMBOSVAR())
                Interaction.SaveSetting("MEMORIALGERAL", "VAR", C.Name, C.Text);
        }

        private void FormMEMORIALGERAL_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saved at the start of closing, so the texts shown then are the ones the next
            // session's Load reads back.
            SUB_MEMORIAL_GRAVA_VAR();
        }
    }
}
