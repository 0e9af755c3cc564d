using System.Drawing;
using System.Windows.Forms;

namespace MEMORIALGERAL
{
    public partial class FormMEMORIALGERAL
    {
        public FormMEMORIALGERAL()
        {
            InitializeComponent();
        }

        internal ComboBox ComboBox1, ComboBox2, ComboBox3, ComboBox4, ComboBox5, ComboBox6, ComboBox7;
        internal ComboBox ComboBox8, ComboBox9, ComboBox10, ComboBox11, ComboBox12, ComboBox14;
        internal TextBox TXTPONTO, TXTSITUACAO, TXTPERIMETRO;
        internal ListBox LBPONTOS;

        // ==============
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ComboBox1 = XCAMPO(new ComboBox(), "ComboBox1", "Tipo do ponto", 150, 24, 150);
            this.TXTPONTO = XCAMPO(new TextBox(), "TXTPONTO", "Ponto", 12, 24, 130);
            this.LBPONTOS = XCAMPO(new ListBox(), "LBPONTOS", "Pontos", 12, 68, 560);
            this.LBPONTOS.Height = 240;
            this.LBPONTOS.Font = new Font(FontFamily.GenericMonospace, 8.25F);
            this.TXTPERIMETRO = XCAMPO(new TextBox(), "TXTPERIMETRO", "Perímetro", 12, 328, 130);
            this.TXTPERIMETRO.ReadOnly = true;
            this.ComboBox2 = XCAMPO(new ComboBox(), "ComboBox2", "Situação", 150, 328, 200);
            this.TXTSITUACAO = XCAMPO(new TextBox(), "TXTSITUACAO", null, 12, 356, 560);
            this.TXTSITUACAO.Multiline = true;
            this.TXTSITUACAO.Height = 60;
            this.ComboBox10 = XCAMPO(new ComboBox(), "ComboBox10", "Modelo do memorial", 12, 440, 560);
            this.ComboBox3 = XCAMPO(new ComboBox(), "ComboBox3", "Hemisfério", 590, 24, 80);
            this.ComboBox3.Items.AddRange(new object[] { "N", "S" });
            this.ComboBox4 = XCAMPO(new ComboBox(), "ComboBox4", "MC", 680, 24, 80);
            this.ComboBox7 = XCAMPO(new ComboBox(), "ComboBox7", "Datum", 590, 68, 170);
            this.ComboBox5 = XCAMPO(new ComboBox(), "ComboBox5", "Escala 1:", 590, 112, 80);
            this.ComboBox6 = XCAMPO(new ComboBox(), "ComboBox6", "Formato", 680, 112, 80);
            this.ComboBox12 = XCAMPO(new ComboBox(), "ComboBox12", "Fonte", 590, 156, 170);
            this.ComboBox8 = XCAMPO(new ComboBox(), "ComboBox8", "Casas decimais: distâncias", 590, 200, 170);
            this.ComboBox9 = XCAMPO(new ComboBox(), "ComboBox9", "Casas decimais: coordenadas", 590, 244, 170);
            this.ComboBox11 = XCAMPO(new ComboBox(), "ComboBox11", "Casas decimais: segundos do azimute", 590, 288, 170);
            this.ComboBox14 = XCAMPO(new ComboBox(), "ComboBox14", "Casas decimais: coord. geográficas", 590, 332, 170);
            // ==============
            this.ComboBox1.TextChanged += new System.EventHandler(this.ComboBox1_TextChanged);
            this.ComboBox2.TextChanged += new System.EventHandler(this.ComboBox2_TextChanged);
            this.ComboBox3.SelectedIndexChanged += new System.EventHandler(this.ComboBox3_SelectedIndexChanged);
            this.ComboBox7.SelectedIndexChanged += new System.EventHandler(this.ComboBox7_SelectedIndexChanged);
            this.ComboBox8.SelectedIndexChanged += new System.EventHandler(this.ComboBox8_SelectedIndexChanged);
            this.ComboBox9.SelectedIndexChanged += new System.EventHandler(this.ComboBox9_SelectedIndexChanged);
            this.ComboBox11.SelectedIndexChanged += new System.EventHandler(this.ComboBox11_SelectedIndexChanged);
            this.ComboBox14.SelectedIndexChanged += new System.EventHandler(this.ComboBox14_SelectedIndexChanged);
            this.LBPONTOS.SelectedIndexChanged += new System.EventHandler(this.LBPONTOS_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.FormMEMORIALGERAL_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormMEMORIALGERAL_FormClosing);
            // ==============
            this.ClientSize = new Size(830, 476);
            this.Name = "FormMEMORIALGERAL";
            this.Text = "Memorial Descritivo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Places a control with its label above it.
        private T XCAMPO<T>(T C, string XNOME, string XROTULO, int X, int Y, int W) where T : Control
        {
            C.Name = XNOME;
            C.Location = new Point(X, Y);
            C.Width = W;
            this.Controls.Add(C);
            if (XROTULO != null)
                this.Controls.Add(new Label { Text = XROTULO, Location = new Point(X, Y - 16), AutoSize = true });
            return C;
        }
    }
}
