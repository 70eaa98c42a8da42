/*
 * Turns one set of beam check results into display strings, handles the three design-code radio
 * buttons, and builds the window's controls in code. ReportAISC takes a point index and a label,
 * rounds each quantity and writes it into a fixed slot of a fresh Reports array. Some slots become
 * "n/a" or "-" depending on flange compactness, unbraced length or cases. Each code button sets
 * typeanalysis and the dead and live load factors, then calls InputClear. InitializeComponent
 * creates and wires every control once, guarded by _contentLoaded, and stacks them in horizontal
 * rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using Microsoft.Win32;
using WF = System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using XlFileFormat = Microsoft.Office.Interop.Excel.XlFileFormat;
using Microsoft.Reporting.WinForms;
using Microsoft.Office.Interop.Excel;

namespace Cellular_Beam
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// indexpt must be a valid index into every per-point array read here (Ixcm42, mpknm2, mu,
        /// vu, vrhkn and the rest), or the first such access throws IndexOutOfRangeException; no is
        /// copied as-is into slot 111.
        /// </summary>
        private void ReportAISC(int indexpt, string no)
        {
            // A new array replaces the old one on each call, so nothing carries over between
            // points; slots 0, 101, 102 and 115–199 are never written and stay null.
            Reports = new string[200];
            //page 1 info
            Reports[1] = fSteelGrade;
            Reports[2] = Convert.ToString(fympa);
            Reports[3] = Convert.ToString(empa);
            Reports[4] = Convert.ToString(gmpa);
            // tpl_H == 1 picks vdb, any other value picks vdbI; slot 100 repeats the same choice
            // without conversion.
            if (tpl_H == 1)
                Reports[5] = Convert.ToString(vdb);
            else
                Reports[5] = Convert.ToString(vdbI);

            //Input
            //Report W Section
            Reports[6] = Convert.ToString(Math.Round(acm2, 2));
            Reports[7] = Convert.ToString(Math.Round(dmm, 2));
            Reports[8] = Convert.ToString(Math.Round(bfmm, 2));
            Reports[9] = Convert.ToString(Math.Round(tfmm, 2));
            Reports[10] = Convert.ToString(Math.Round(twmm, 2));
            Reports[11] = Convert.ToString(Math.Round(rmm, 2));
            Reports[12] = Convert.ToString(Math.Round(rxcm, 2));
            Reports[13] = Convert.ToString(Math.Round(rycm, 2));
            Reports[14] = Convert.ToString(Math.Round(ixcm4, 2));
            Reports[15] = Convert.ToString(Math.Round(iycm4, 2));
            //W Section
            Reports[16] = Convert.ToString(Math.Round(lmm, 2));
            // lbm is shown twice with different scaling: times 1000 here and times 100 in slot 37,
            // so lbm = 2.5 gives "2500" and "250".
            Reports[17] = Convert.ToString(Math.Round(lbm * 1000.0, 2));
            Reports[18] = Convert.ToString(Math.Round(d0mm, 2));
            Reports[19] = Convert.ToString(Math.Round(smm, 2));
            Reports[20] = Convert.ToString(Math.Round(hmm, 2));
            Reports[21] = Convert.ToString(noholes);
            Reports[22] = Convert.ToString(Math.Round(display3, 2));
            Reports[23] = Convert.ToString(Math.Round(s0, 2));//So Result
            Reports[24] = Convert.ToString(Math.Round(stmm, 2));
            //Result

            Reports[25] = Convert.ToString(Math.Round(Ixcm42[indexpt], 2));
            Reports[26] = Convert.ToString(Math.Round(iycm4x, 2));
            Reports[27] = Convert.ToString(Math.Round(mpknm2[indexpt], 2));//จุดนี้ได้ทศนิยม 2 ตำแหน่ง
            // Slot 28 is derived rather than copied: 0.7 * fympa * sxcm32[indexpt] / 1000, so
            // fympa = 355 and sxcm32 = 1000 give 0.7 * 355 * 1000 / 1000 = 248.5.
            Reports[28] = Convert.ToString(Math.Round(0.7 * fympa * sxcm32[indexpt] / 1000, 2));
            Reports[29] = Convert.ToString(Math.Round(zxcm32[indexpt], 2));
            Reports[30] = Convert.ToString(Math.Round(btf2, 2));
            Reports[31] = Convert.ToString(Math.Round(lampf2, 2));
            Reports[32] = Convert.ToString(Math.Round(lamrf2, 2));
            Reports[33] = Convert.ToString(Math.Round(sttftw, 2));
            Reports[34] = Convert.ToString(Math.Round(lampw2, 2));
            Reports[35] = Convert.ToString(Math.Round(lamrw2, 2));
            Reports[36] = Convert.ToString(Math.Round(sxcm32[indexpt], 2));
            Reports[37] = Convert.ToString(Math.Round(lbm * 100.0, 2));
            // When lbm is zero or negative, slots 38 (cb) and 41 (FcrMPa2) show "-" while the
            // other length-based slots are still filled.
            if (lbm <= 0.0)
                Reports[38] = "-";
            else
                Reports[38] = Convert.ToString(Math.Round(cb, 3));
            Reports[39] = Convert.ToString(Math.Round(lpcm2, 2));
            Reports[40] = Convert.ToString(Math.Round(lrcm2[indexpt], 2));
            if (lbm <= 0.0)
                Reports[41] = "-";
            else
                Reports[41] = Convert.ToString(Math.Round(FcrMPa2[indexpt], 2));
            Reports[42] = Convert.ToString(Math.Round(jcm42[indexpt], 2));
            Reports[43] = "1";
            Reports[44] = Convert.ToString(Math.Round(teffmm[indexpt], 2));
            // Round runs first and Abs second, so demand values and ratios lose their sign; for
            // example mu = -80.456 becomes "80.46". Ratio slots such as 49 keep three decimals
            // instead of two.
            Reports[45] = Convert.ToString(Math.Abs(Math.Round(mu[indexpt], 2)));
            Reports[46] = Convert.ToString(Math.Round(mnipbknm[indexpt], 2));
            Reports[47] = Convert.ToString(Math.Round(mnltbknm[indexpt], 2));
            Reports[48] = Convert.ToString(Math.Round(MckNm[indexpt], 2));

            Reports[49] = Convert.ToString(Math.Abs(Math.Round(mrmc[indexpt], 3)));
            //Shear Work
            Reports[50] = Convert.ToString(Math.Round(areashearaisc * 200, 3));
            Reports[51] = Convert.ToString(Math.Round(cv2, 3));
            Reports[52] = Convert.ToString(Math.Abs(Math.Round(vu[indexpt], 2)));
            Reports[53] = Convert.ToString(Math.Round(vnknwholeaisc, 2));
            Reports[54] = Convert.ToString(Math.Round(vckn[indexpt], 2));
            Reports[55] = Convert.ToString(Math.Abs(Math.Round(vrvc[indexpt], 3)));
            // compactflange <= 0 sends all of slots 56–69 to "n/a". Any positive value fills them
            // from the per-point arrays, and slots 68–69 then also depend on the moment test
            // below.
            if (compactflange <= 0)
            {//compact flange
                Reports[56] = "n/a";
                Reports[57] = "n/a";
                Reports[58] = "n/a";
                Reports[59] = "n/a";
                Reports[60] = "n/a";
                Reports[61] = "n/a";
                Reports[62] = "n/a";
                Reports[63] = "n/a";
                Reports[64] = "n/a";

                Reports[65] = "n/a";
                Reports[66] = "n/a";
                Reports[67] = "n/a";
                Reports[68] = "n/a";
                Reports[69] = "n/a";
            }
            else
            {//noncompact flange
                Reports[56] = Convert.ToString(Math.Abs(Math.Round(vu[indexpt], 2)));
                Reports[57] = Convert.ToString(Math.Round(MnvtkNm[indexpt], 2));
                Reports[58] = Convert.ToString(Math.Round(mnvcknm[indexpt], 2));
                Reports[59] = Convert.ToString(Math.Round(ztsubcm3[indexpt], 2));
                Reports[60] = Convert.ToString(Math.Round(y1submm[indexpt], 3));
                Reports[61] = Convert.ToString(Math.Abs(Math.Round(y2submm[indexpt], 3)));
                Reports[62] = Convert.ToString(Math.Round(ysubmm[indexpt], 2));
                Reports[63] = Convert.ToString(Math.Round(stelasticcm3[indexpt], 2));
                Reports[64] = Convert.ToString(Math.Round(itcm4[indexpt], 2));
                Reports[65] = Convert.ToString(Math.Abs(Math.Round(mrmc[indexpt], 3)));
                Reports[66] = Convert.ToString(Math.Abs(Math.Round(mrvknm[indexpt], 2)));
                Reports[67] = Convert.ToString(Math.Round(mnvknm[indexpt], 2));

                // The test squares |mu| divided by the smaller of mnipbknm and mnltbknm and shows
                // slots 68–69 only while the result is below 1. For example, mu = -80 with minimum
                // 100 gives 0.64, so the values appear; mu = 120 gives 1.44, so both slots read
                // "n/a". Because the comparison is negated, a NaN result (zero over zero) also
                // shows the values.
                if (!((Math.Pow(Math.Abs(mu[indexpt]) / Math.Min(mnipbknm[indexpt], mnltbknm[indexpt]), 2)) >= 1.0))
                {//Interaction Of Flexure
                    Reports[68] = Convert.ToString(Math.Round(mcvknm[indexpt], 2));
                    Reports[69] = Convert.ToString(Math.Abs(Math.Round(mrvmcv[indexpt], 3)));
                }
                else
                {
                    Reports[68] = "n/a";
                    Reports[69] = "n/a";
                }
            }
            //Web Post
            Reports[70] = Convert.ToString(Math.Abs(Math.Round(vrhkn[indexpt], 2)));
            Reports[71] = Convert.ToString(Math.Round(aemm2, 2));
            Reports[72] = Convert.ToString(Math.Round(fcrm, 2));
            Reports[73] = Convert.ToString(Math.Round(fempa, 2));
            Reports[74] = Convert.ToString(Math.Round(klr, 2));
            Reports[75] = Convert.ToString(Math.Round(effwidth, 2));
            Reports[76] = Convert.ToString(Math.Round(efflength, 2));
            // s0 is written into slots 23, 77, 84 and 98, so each report section carries its own
            // copy.
            Reports[77] = Convert.ToString(Math.Round(s0, 2));

            Reports[78] = Convert.ToString(Math.Abs(Math.Round(prkn[indexpt], 2)));
            Reports[79] = Convert.ToString(Math.Round(pnkn, 2));
            Reports[80] = Convert.ToString(Math.Round(PckN[indexpt], 2));
            Reports[81] = Convert.ToString(Math.Abs(Math.Round(prpc[indexpt], 3)));
            Reports[82] = Convert.ToString(Math.Abs(Math.Round(vu[indexpt], 2)));
            //Result
            Reports[83] = Convert.ToString(Math.Round(dcgmm[indexpt], 2));
            Reports[84] = Convert.ToString(Math.Round(s0, 2));
            Reports[85] = Convert.ToString(Math.Round(yhsubmm, 3));
            Reports[86] = Convert.ToString(Math.Abs(Math.Round(vrhkn[indexpt], 2)));
            Reports[87] = Convert.ToString(Math.Abs(Math.Round(vnhkn[indexpt], 2)));
            Reports[88] = Convert.ToString(Math.Round(vchkn[indexpt], 2));
            Reports[89] = Convert.ToString(Math.Abs(Math.Round(vrhvch[indexpt], 3)));
            //Block Shear
            Reports[97] = Convert.ToString(Math.Abs(Math.Round(vrhkn[indexpt], 2)));
            Reports[98] = Convert.ToString(Math.Round(s0, 2));
            Reports[99] = Convert.ToString(Math.Abs(Math.Round(mrhknm[indexpt], 2)));

            Reports[112] = Convert.ToString(Math.Round(MnhkNm[indexpt], 2));
            Reports[113] = Convert.ToString(Math.Round(MchkNm[indexpt], 2));
            Reports[114] = Convert.ToString(Math.Abs(Math.Round(mrhmch[indexpt], 3)));

            // cases == 1 sets slots 103–110 to "n/a". Otherwise 107–108 repeat 103–104, and
            // 109–110 scale sallLL and sallDLLL by 1000; for example, 0.02 becomes "20".
            if (cases == 1)
            {//N/A
                Reports[103] = "n/a";
                Reports[104] = "n/a";
                Reports[105] = "n/a";
                Reports[106] = "n/a";
                Reports[107] = "n/a";
                Reports[108] = "n/a";
                Reports[109] = "n/a";
                Reports[110] = "n/a";
            }
            else
            {
                Reports[103] = Convert.ToString(Math.Round(AllowableInLL, 1));
                Reports[104] = Convert.ToString(Math.Round(AllowableInDLLL, 1));
                Reports[105] = Convert.ToString(Math.Round(SLLmax, 3));
                Reports[106] = Convert.ToString(Math.Round(sDLLLmax, 3));
                Reports[107] = Convert.ToString(Math.Round(AllowableInLL, 1));
                Reports[108] = Convert.ToString(Math.Round(AllowableInDLLL, 1));
                Reports[109] = Convert.ToString(Math.Round(sallLL * 1000, 3));
                Reports[110] = Convert.ToString(Math.Round(sallDLLL * 1000, 3));
            }
            //PageNew----Project
            Reports[90] = Project[0];
            Reports[91] = Project[1];
            Reports[92] = Project[2];
            Reports[93] = Project[3];
            Reports[94] = Project[4];
            Reports[95] = Project[5];
            Reports[96] = Project[6];
            if (tpl_H == 1)
                Reports[100] = vdb;
            else
                Reports[100] = vdbI;
            Reports[111] = no;
        }

        /// <summary>
        /// EN 1993 sets typeanalysis 2 with factors 1.35 and 1.5; the factors are assigned before
        /// InputClear runs.
        /// </summary>
        private void RCode1_Click(object sender, RoutedEventArgs e)
        {
            typeanalysis = 2;
            FactorDL = 1.35;
            FactorLL = 1.5;
            InputClear();
        }
        /// <summary>
        /// AISC ASD sets typeanalysis 1 and leaves both loads unfactored at 1.0.
        /// </summary>
        private void RCode2_Click(object sender, RoutedEventArgs e)
        {
            typeanalysis = 1;
            FactorDL = 1.0;
            FactorLL = 1.0;
            InputClear();
        }

        /// <summary>
        /// AISC LRFD sets typeanalysis 0 with factors 1.2 and 1.6, so the three codes use the
        /// values 2, 1 and 0.
        /// </summary>
        private void RCode3_Click(object sender, RoutedEventArgs e)
        {
            typeanalysis = 0;
            FactorDL = 1.2;
            FactorLL = 1.6;
            InputClear();
        }

        /// <summary>
        /// Hooked to nothing in InitializeComponent, and its body does nothing.
        /// </summary>
        private void BProduct_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        /// <summary>
        /// Set on the first InitializeComponent call so later calls return at once and controls are
        /// not created or wired twice.
        /// </summary>
        private bool _contentLoaded;
        /// <summary>
        /// These control fields stay null until InitializeComponent assigns them, and handlers that
        /// touch them rely on that having run.
        /// </summary>
        private System.Windows.Controls.Button BProduct, AddNewFile, SaveFile, OpenFile;
        private System.Windows.Controls.TextBlock BAbout, BHelp;
        private System.Windows.Controls.RadioButton RCode1, RCode2, RCode3;
        private System.Windows.Controls.TextBox TLtext;
        private System.Windows.Controls.RadioButton RSteel1, RSteel2, RSteel3, RSteel4;
        private System.Windows.Controls.RadioButton RSection1, RSection2;
        private System.Windows.Controls.RadioButton RLoad1, RLoad2;
        private System.Windows.Controls.ComboBox CLength;
        private System.Windows.Controls.RadioButton RLoadMV, RUti;
        private System.Windows.Controls.Grid SetWH;
        private System.Windows.Controls.Canvas canGraph;
        private System.Windows.Controls.TextBlock txtComment1, txtComment2;
        private System.Windows.Controls.Button BAnalyse, BClose, BExport, BCAD;

        /// <summary>
        /// Controls are added to rows in the order of the groups array, one horizontal StackPanel
        /// per row inside a vertical root. The four steel radios get no click handler, and
        /// CLength.SelectedIndex = 10 selects "L/10" from the eleven entries. The defaults are set
        /// after the rows are built, so they apply to controls already in the tree.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;

            Title = "Cellular Beam";
            Width = 1280;
            Height = 900;

            Loaded += new RoutedEventHandler(Window_Loaded);

            BProduct = new System.Windows.Controls.Button();
            BProduct.Content = "Project Data";
            BProduct.Click += new RoutedEventHandler(BProduct_Click);
            AddNewFile = new System.Windows.Controls.Button();
            AddNewFile.Content = "New";
            AddNewFile.Click += new RoutedEventHandler(AddNewFile_Click);
            SaveFile = new System.Windows.Controls.Button();
            SaveFile.Content = "Save";
            SaveFile.Click += new RoutedEventHandler(SaveFile_Click);
            OpenFile = new System.Windows.Controls.Button();
            OpenFile.Content = "Open";
            OpenFile.Click += new RoutedEventHandler(OpenFile_Click);
            BAbout = new System.Windows.Controls.TextBlock();
            BAbout.Text = "About";
            BAbout.MouseDown += new System.Windows.Input.MouseButtonEventHandler(BAbout_MouseDown);
            BHelp = new System.Windows.Controls.TextBlock();
            BHelp.Text = "Help";
            BHelp.MouseDown += new System.Windows.Input.MouseButtonEventHandler(BHelp_MouseDown);

            RCode1 = new System.Windows.Controls.RadioButton();
            RCode1.Content = "EN 1993";
            RCode1.Click += new RoutedEventHandler(RCode1_Click);
            RCode2 = new System.Windows.Controls.RadioButton();
            RCode2.Content = "AISC ASD";
            RCode2.Click += new RoutedEventHandler(RCode2_Click);
            RCode3 = new System.Windows.Controls.RadioButton();
            RCode3.Content = "AISC LRFD";
            RCode3.Click += new RoutedEventHandler(RCode3_Click);

            var spanLabel = new System.Windows.Controls.TextBlock();
            spanLabel.Text = "Span (m)";
            TLtext = new System.Windows.Controls.TextBox();
            TLtext.Width = 100;
            TLtext.GotFocus += new RoutedEventHandler(TLtext_GotFocus);
            TLtext.KeyUp += new System.Windows.Input.KeyEventHandler(TLtext_KeyUp);

            RSteel1 = new System.Windows.Controls.RadioButton();
            RSteel1.Content = "SM400";
            RSteel2 = new System.Windows.Controls.RadioButton();
            RSteel2.Content = "SM520";
            RSteel3 = new System.Windows.Controls.RadioButton();
            RSteel3.Content = "SM490";
            RSteel4 = new System.Windows.Controls.RadioButton();
            RSteel4.Content = "SM570";

            RSection1 = new System.Windows.Controls.RadioButton();
            RSection1.Content = "Database Section";
            RSection1.Click += new RoutedEventHandler(RSection1_Click);
            RSection2 = new System.Windows.Controls.RadioButton();
            RSection2.Content = "User-Defined Section";
            RSection2.Click += new RoutedEventHandler(RSection2_Click);

            RLoad1 = new System.Windows.Controls.RadioButton();
            RLoad1.Content = "Moment/Shear Table";
            RLoad1.Click += new RoutedEventHandler(RLoad1_Click);
            RLoad2 = new System.Windows.Controls.RadioButton();
            RLoad2.Content = "Loads";
            RLoad2.Click += new RoutedEventHandler(RLoad2_Click);

            var lengthLabel = new System.Windows.Controls.TextBlock();
            lengthLabel.Text = "Unbraced Length Lb";
            CLength = new System.Windows.Controls.ComboBox();
            // SelectSection compares the chosen text with these eleven entries.
            foreach (string length in new string[] { "0", "L", "L/2", "L/3", "L/4", "L/5", "L/6", "L/7", "L/8", "L/9", "L/10" })
            {
                var item = new System.Windows.Controls.ComboBoxItem();
                item.Content = length;
                CLength.Items.Add(item);
            }

            RLoadMV = new System.Windows.Controls.RadioButton();
            RLoadMV.Content = "Load / M / V";
            RLoadMV.Click += new RoutedEventHandler(RLoadMV_Click);
            RUti = new System.Windows.Controls.RadioButton();
            RUti.Content = "D/C Ratio";
            RUti.Click += new RoutedEventHandler(RUti_Click);

            SetWH = new System.Windows.Controls.Grid();
            canGraph = new System.Windows.Controls.Canvas();
            SetWH.Children.Add(canGraph);

            txtComment1 = new System.Windows.Controls.TextBlock();
            txtComment2 = new System.Windows.Controls.TextBlock();

            BAnalyse = new System.Windows.Controls.Button();
            BAnalyse.Content = "Analyse";
            BAnalyse.Click += new RoutedEventHandler(BAnalyse_Click);
            BClose = new System.Windows.Controls.Button();
            BClose.Content = "Close Openings";
            BClose.Click += new RoutedEventHandler(BClose_Click);
            BExport = new System.Windows.Controls.Button();
            BExport.Content = "Report";
            BExport.Click += new RoutedEventHandler(BExport_Click);
            BCAD = new System.Windows.Controls.Button();
            BCAD.Content = "CAD Sheets";
            BCAD.Click += new RoutedEventHandler(BCAD_Click);

            var root = new System.Windows.Controls.StackPanel();
            UIElement[][] groups =
            {
                new UIElement[] { BProduct, AddNewFile, SaveFile, OpenFile, BAbout, BHelp },
                new UIElement[] { RCode1, RCode2, RCode3 },
                new UIElement[] { spanLabel, TLtext },
                new UIElement[] { RSteel1, RSteel2, RSteel3, RSteel4 },
                new UIElement[] { RSection1, RSection2 },
                new UIElement[] { RLoad1, RLoad2 },
                new UIElement[] { lengthLabel, CLength },
                new UIElement[] { RLoadMV, RUti },
                new UIElement[] { SetWH },
                new UIElement[] { txtComment1, txtComment2 },
                new UIElement[] { BAnalyse, BClose, BExport, BCAD }
            };
            foreach (UIElement[] group in groups)
            {
                var panel = new System.Windows.Controls.StackPanel();
                panel.Orientation = System.Windows.Controls.Orientation.Horizontal;
                foreach (UIElement element in group)
                    panel.Children.Add(element);
                root.Children.Add(panel);
            }
            Content = root;

            // A new project starts with what new_project_clear selects, and with the load/M/V view.
            RCode1.IsChecked = true;
            RSteel2.IsChecked = true;
            RSection1.IsChecked = true;
            RLoad1.IsChecked = true;
            CLength.SelectedIndex = 10;
            RLoadMV.IsChecked = true;
        }
    }
}
