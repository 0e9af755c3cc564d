/*
 * Tests that open the form through SUB_ABRE, show it, drive its controls by name and check the
 * form's fields, the point list lines and the text boxes. The constructor clears the saved
 * settings first, so every test starts from the defaults that Load fills in. Only the last test
 * depends on settings, saving them by closing one form and reading them back in a new one. Tests
 * given "pontos.txt" read it from the working directory.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using MEMORIALGERAL;
using Microsoft.VisualBasic;
using Xunit;

public class FormMEMORIALGERALTests
{
    // Each test starts with no saved settings.
    public FormMEMORIALGERALTests()
    {
        // DeleteSetting throws when the section is absent, so the catch keeps a first run from
        // failing.
        try { Interaction.DeleteSetting("MEMORIALGERAL"); } catch (Exception) { }
    }

    static FormMEMORIALGERAL Abre(params string[] args)
    {
        var F = ModMEMORIALGERAL.SUB_ABRE(args);
        // Showing the form raises Load, which fills the lists and sets the defaults these tests
        // check.
        F.Show();
        return F;
    }

    static T C<T>(Form F, string XNOME) where T : Control
    {
        // The lookup key is the Name that XCAMPO gives each control; the labels have no name.
        return (T)F.Controls[XNOME];
    }

    static string Linha(Form F, int i)
    {
        return C<ListBox>(F, "LBPONTOS").Items[i].ToString();
    }

    [Fact]
    public void Opening_FillsListsAndDefaults()
    {
        var F = Abre();
        Assert.Equal(5, C<ComboBox>(F, "ComboBox1").Items.Count);
        Assert.Equal(6, C<ComboBox>(F, "ComboBox2").Items.Count);
        Assert.Equal(53, C<ComboBox>(F, "ComboBox10").Items.Count);
        Assert.Equal("SIRGAS2000", C<ComboBox>(F, "ComboBox7").Text);
        Assert.Equal("SIRGAS2000", F.XDATUM);
        Assert.Equal(3, F.NCDD);
        Assert.True(ModMEMORIALGERAL.FLAGOK);
        Assert.Equal(F.Width, F.CtrlPos[F.CtrlPos.Length - 1].Width);
        Assert.Equal(F.Height, F.CtrlPos[F.CtrlPos.Length - 1].Height);
    }

    [Fact]
    public void PointsFile_AppendsTheClosingPoint()
    {
        var F = Abre("pontos.txt");
        // Four vertices plus the appended copy of the first, so index 4 repeats M-01.
        Assert.Equal(5, F.XNPT);
        Assert.Equal("M-01", F.XPONTO[4]);
        Assert.Equal(5, C<ListBox>(F, "LBPONTOS").Items.Count);
        Assert.Equal("M-02  E 500100.000  N 7000100.000  Az 90°00'00\"  D 200.000", Linha(F, 1));
        // The closing point's line has no azimuth or distance, since no side follows it.
        Assert.Equal("M-01  E 500000.000  N 7000000.000", Linha(F, 4));
    }

    [Fact]
    public void PointType_RewritesTheFirstLetterOfTheClosedPoint()
    {
        // Typed text, and a pick with no points loaded, change no point.
        C<ComboBox>(Abre(), "ComboBox1").SelectedIndex = 2;
        var F = Abre("pontos.txt");
        C<ListBox>(F, "LBPONTOS").SelectedIndex = 0;
        C<ComboBox>(F, "ComboBox1").Text = "V";
        Assert.Equal("M-01", F.XPONTO[0]);
        C<ComboBox>(F, "ComboBox1").SelectedIndex = 2;
        Assert.Equal("V-01", F.XPONTO[0]);
        Assert.Equal("V-01", F.XPONTO[F.XNPT - 1]);
        Assert.StartsWith("V-01  E", Linha(F, 0));
        Assert.StartsWith("V-01  E", Linha(F, 4));
    }

    [Fact]
    public void Situation_ShowsItsTemplate()
    {
        var F = Abre();
        C<ComboBox>(F, "ComboBox2").Text = "Faz";
        Assert.Equal("", C<TextBox>(F, "TXTSITUACAO").Text);
        C<ComboBox>(F, "ComboBox2").SelectedIndex = 2;
        Assert.Equal(" na divisa da Fazenda XXXX, código do imovel ZZZ ", C<TextBox>(F, "TXTSITUACAO").Text);
    }

    [Fact]
    public void Datum_FollowsTheCombo()
    {
        var F = Abre();
        C<ComboBox>(F, "ComboBox7").SelectedIndex = 2;
        Assert.Equal("WGS-84", F.XDATUM);
        Assert.Equal(2, F.IDATUM);
    }

    [Fact]
    public void DistanceDecimals_ListAndPerimeterFollow()
    {
        var F = Abre("pontos.txt");
        // The default three distance decimals give 857.649; index 1 gives one decimal, 857.6.
        Assert.Equal("857.649", C<TextBox>(F, "TXTPERIMETRO").Text);
        C<ComboBox>(F, "ComboBox8").SelectedIndex = 1;
        Assert.Equal("857.6", C<TextBox>(F, "TXTPERIMETRO").Text);
        Assert.EndsWith("Az 288°26'06\"  D 316.2", Linha(F, 3));
    }

    [Fact]
    public void AzimuthDecimals_RoundAndCarry()
    {
        // Sides of 1000 m at 30°00'59.96" and 359°59'59.97".
        double E = 1000, N = 1000;
        // Builds a points file from P-1 at (1000, 1000) with 1000 m sides: each azimuth in degrees
        // adds 1000·sin to E and 1000·cos to N.
        string XTEXTO = "P-1 1000 1000\n";
        foreach (double AZ in new[] { 30 + 59.96 / 3600, 360 - 0.03 / 3600 })
        {
            E += 1000 * Math.Sin(AZ * Math.PI / 180);
            N += 1000 * Math.Cos(AZ * Math.PI / 180);
            // The "R" invariant format round-trips each double with a dot decimal, so the azimuths
            // read back as built.
            XTEXTO += "P-x " + E.ToString("R", CultureInfo.InvariantCulture) + " " + N.ToString("R", CultureInfo.InvariantCulture) + "\n";
        }
        string XARQ = Path.GetTempFileName();
        File.WriteAllText(XARQ, XTEXTO);
        var F = Abre(XARQ);
        var XC = C<ComboBox>(F, "ComboBox11");
        // With one decimal, 59.96" rounds to 60.0" and carries into the minutes, giving
        // 30°01'00.0"; 359°59'59.97" carries all the way to 0°00'00.0".
        XC.SelectedIndex = 2;
        Assert.Contains("Az 30°01'00.0\"  D 1000.000", Linha(F, 0));
        Assert.Contains("Az 0°00'00.0\"", Linha(F, 1));
        XC.SelectedIndex = 1;
        Assert.Contains("Az 30°01'00\"  D", Linha(F, 0));
        XC.SelectedIndex = 0;
        // Index 0 shows no seconds, leaving 30°01'.
        Assert.Contains("Az 30°01'  D", Linha(F, 0));
    }

    [Fact]
    public void Settings_AreRestoredAfterClosing()
    {
        var F = Abre();
        C<ComboBox>(F, "ComboBox7").SelectedIndex = 2;
        C<ComboBox>(F, "ComboBox8").SelectedIndex = 1;
        // Closing saves the chosen datum and distance decimals; the next Abre restores them.
        F.Close();
        F = Abre();
        Assert.Equal("WGS-84", C<ComboBox>(F, "ComboBox7").Text);
        Assert.Equal("WGS-84", F.XDATUM);
        Assert.Equal(1, F.NCDD);
    }
}
