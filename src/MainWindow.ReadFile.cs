/*
 * Loads a saved project from a '#'-separated text file into the window's fields and controls, and
 * resets that shared state when a new project is started. ReadInputFile reads the whole file,
 * splits it on '#', and takes each value by fixed position: design code, beam length and steel
 * grade first, then user-defined or rolled section data, then either the "load" layout or the
 * other layout with its table of three-value rows. The positions after the section data shift with
 * the section branch taken. AddNewFile_Click can save through WriteInputToFile first, then calls
 * new_project_clear, which zeroes or reallocates the fields before process and init run and the
 * default selections are set.
 */
using System;
using System.Windows;
using System.IO;
using System.Windows.Controls;
using System.Windows.Input;using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Reporting.WinForms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text.html;
namespace Cellular_Beam
{
    public partial class MainWindow : Window
    {
        #region readfile
        //Read Input File
        private void ReadInputFile(String path)
        {
            // The whole file is read as one string, so the '#' separators, and not line breaks,
            // mark the fields. Any line break stays inside whichever field it falls in.
            StreamReader sReader = new StreamReader(path);
            String sReadRow = sReader.ReadToEnd();
            // The reader is closed before any field is parsed, so a malformed field cannot leave
            // the file open.
            sReader.Close();

            // An empty file parses nothing and leaves every field and control as it was, but
            // BAnalyse is still enabled at the end.
            if (sReadRow != "")
            {
                // Fields are read by index with no count check. A file with too few fields throws
                // IndexOutOfRangeException, and text that is not a number makes Convert throw
                // FormatException. Convert parses with the current culture. Values assigned before
                // the throw stay changed, and BAnalyse is not enabled.
                String[] data = sReadRow.Split('#');

                //design code
                if (data[0] == "0")
                {
                    // Codes map in reverse: "0" selects RCode3, "1" selects RCode2 and "2" selects
                    // RCode1. Any other value leaves the current selection. A new project selects
                    // RCode1, which matches code "2".
                    RCode3.IsChecked = true;
                }
                else if (data[0] == "1")
                {

                    RCode2.IsChecked = true;
                }
                else if (data[0] == "2")
                {
                    RCode1.IsChecked = true;
                }

                //beam length
                if (data[1] == "")
                {
                    // An empty length field falls back to "5", the same value new_project_clear
                    // puts in the box.
                    TLtext.Text = "5";
                }
                else
                {
                    TLtext.Text = data[1];
                }

                //steel grade
                if (data[2] == "1")
                {
                    // Grades "2" and "3" cross over: "2" selects RSteel3 and "3" selects RSteel2.
                    // The new-project default, RSteel2, therefore matches grade "3".
                    RSteel1.IsChecked = true;
                }
                else if (data[2] == "2")
                {
                    RSteel3.IsChecked = true;
                }
                else if (data[2] == "3")
                {
                    RSteel2.IsChecked = true;
                }
                else if (data[2] == "4")
                {
                    RSteel4.IsChecked = true;
                }

                //section
                if (data[3] == "userdefine")
                {
                    // The user-defined layout is: field 4 template, field 5 section name, fields
                    // 6–13 hole settings, fields 14–26 ValueDB, fields 27–28 ratios, field 29 load
                    // mode. The two template branches below read fields 6–28 the same way.
                    RSection2.IsChecked = true;
                    if (data[4] == "tpl_H")
                    {
                        // Only the exact text "tpl_H" selects this template. Any other value in
                        // field 4 takes the other branch, which stores the name in vdbI instead of
                        // vdb.
                        tpl_H = 1;
                        tpl_I = 0;
                        vdb = data[5];
                        userD0Ratio = Convert.ToDouble(data[6]);
                        userSRatio = Convert.ToDouble(data[7]);
                        userD0mm = Convert.ToDouble(data[8]);
                        userSmm = Convert.ToDouble(data[9]);
                        byD0Ratio = Convert.ToInt32(data[10]);
                        byD0mm = Convert.ToInt32(data[11]);
                        bySRatio = Convert.ToInt32(data[12]);
                        bySmm = Convert.ToInt32(data[13]);
                        ValueDB = new double[200];
                        // ValueDB is rebuilt here, so unlisted slots are zero. The fields map out
                        // of order: 14–18 go to slots 1–5, 19–20 to slots 9–10, 21–23 to slots
                        // 6–8, 24 to slot 0, and 25–26 to slots 13–14. Slots 11, 12 and 15 upward
                        // stay 0.
                        ValueDB[1] = Convert.ToDouble(data[14]);
                        ValueDB[2] = Convert.ToDouble(data[15]);
                        ValueDB[3] = Convert.ToDouble(data[16]);
                        ValueDB[4] = Convert.ToDouble(data[17]);
                        ValueDB[5] = Convert.ToDouble(data[18]);
                        ValueDB[9] = Convert.ToDouble(data[19]);
                        ValueDB[10] = Convert.ToDouble(data[20]);
                        ValueDB[6] = Convert.ToDouble(data[21]);
                        ValueDB[7] = Convert.ToDouble(data[22]);
                        ValueDB[8] = Convert.ToDouble(data[23]);
                        ValueDB[0] = Convert.ToDouble(data[24]);
                        ValueDB[13] = Convert.ToDouble(data[25]);
                        ValueDB[14] = Convert.ToDouble(data[26]);
                        ratiod0dmm = Convert.ToDouble(data[27]);
                        ratiosd0 = Convert.ToDouble(data[28]);
                    }
                    else
                    {
                        // Flags are set as a pair, so exactly one of tpl_H and tpl_I is 1 after a
                        // user-defined section is read.
                        tpl_H = 0;
                        tpl_I = 1;
                        vdbI = data[5];
                        userD0Ratio = Convert.ToDouble(data[6]);
                        userSRatio = Convert.ToDouble(data[7]);
                        userD0mm = Convert.ToDouble(data[8]);
                        userSmm = Convert.ToDouble(data[9]);
                        byD0Ratio = Convert.ToInt32(data[10]);
                        byD0mm = Convert.ToInt32(data[11]);
                        bySRatio = Convert.ToInt32(data[12]);
                        bySmm = Convert.ToInt32(data[13]);
                        ValueDB = new double[200];
                        ValueDB[1] = Convert.ToDouble(data[14]);
                        ValueDB[2] = Convert.ToDouble(data[15]);
                        ValueDB[3] = Convert.ToDouble(data[16]);
                        ValueDB[4] = Convert.ToDouble(data[17]);
                        ValueDB[5] = Convert.ToDouble(data[18]);
                        ValueDB[9] = Convert.ToDouble(data[19]);
                        ValueDB[10] = Convert.ToDouble(data[20]);
                        ValueDB[6] = Convert.ToDouble(data[21]);
                        ValueDB[7] = Convert.ToDouble(data[22]);
                        ValueDB[8] = Convert.ToDouble(data[23]);
                        ValueDB[0] = Convert.ToDouble(data[24]);
                        ValueDB[13] = Convert.ToDouble(data[25]);
                        ValueDB[14] = Convert.ToDouble(data[26]);
                        ratiod0dmm = Convert.ToDouble(data[27]);
                        ratiosd0 = Convert.ToDouble(data[28]);
                    }

                    // Only the exact text "load" picks this layout. Anything else, including
                    // "load" with trailing spaces, reads the other layout, whose fields mean
                    // different things.
                    if (data[29] == "load")
                    {
                        RLoad2.IsChecked = true;
                        dlw = Convert.ToDouble(data[30]);
                        llw = Convert.ToDouble(data[31]);
                        // The count is parsed as a double first, so text such as "3.0" is
                        // accepted. Convert.ToInt32 then rounds to the nearest integer.
                        k = Convert.ToInt32(Convert.ToDouble(data[32]));
                        FactorDL = Convert.ToDouble(data[33]);
                        FactorLL = Convert.ToDouble(data[34]);
                        AllowableInDLLL = Convert.ToDouble(data[35]);
                        AllowableInLL = Convert.ToDouble(data[36]);
                        // The stored number is a position in CLength's item list. A position past
                        // the end makes GetItemAt throw.
                        CLength.SelectedValue = CLength.Items.GetItemAt(Convert.ToInt32(data[37]));
                        Project[0] = data[38];
                        Project[1] = data[39];
                        Project[2] = data[40];
                        Project[3] = data[41];
                        Project[4] = data[42];
                        Project[5] = data[43];
                        Project[6] = data[44];
                        if (k != 0)
                        {
                            // Row values start right after the seven project strings (fields
                            // 38–44). For example, with k = 2, fields 45–47 fill row 0 and fields
                            // 48–50 fill row 1. The table has 200 rows, so k must not exceed 200.
                            int start = 45;
                            double[,] XLDbNew = new double[200, 3];
                            for (int i = 0; i < k; i++)
                            {
                                // Line breaks are turned into spaces and trimmed, because the last
                                // field of the file may still carry the file's trailing line
                                // break.
                                XLDbNew[i, 0] = Convert.ToDouble(data[start].Replace('\n', ' ').Replace('\r', ' ').Trim());
                                XLDbNew[i, 1] = Convert.ToDouble(data[start + 1].Replace('\n', ' ').Replace('\r', ' ').Trim());
                                XLDbNew[i, 2] = Convert.ToDouble(data[start + 2].Replace('\n', ' ').Replace('\r', ' ').Trim());

                                start += 3;

                            }
                            // The table is replaced only when k is non-zero. With k = 0, XLDb
                            // keeps whatever it held before.
                            XLDb = XLDbNew;
                        }
                    }
                    else
                    {
                        // This layout has no load values or factors. Field 30 is the CLength
                        // position, field 31 the row count, field 32 ch_mv, and fields 33–39 the
                        // project strings. k and XLDb are not touched here.
                        RLoad1.IsChecked = true;
                        CLength.SelectedValue = CLength.Items.GetItemAt(Convert.ToInt32(data[30]));
                        // KDB is parsed straight as an integer, so unlike k, text such as "2.0"
                        // throws here.
                        KDB = Convert.ToInt32(data[31]);
                        ch_mv = Convert.ToInt32(data[32]);
                        Project[0] = data[33];
                        Project[1] = data[34];
                        Project[2] = data[35];
                        Project[3] = data[36];
                        Project[4] = data[37];
                        Project[5] = data[38];
                        Project[6] = data[39];
                        if (KDB != 0)
                        {
                            // Rows start at field 43, so fields 40–42 are not read in this layout.
                            int start = 43;
                            double[,] XSDbNew = new double[200, 3];
                            // Rows fill from index 1, and row 0 stays zero. For example, KDB = 2
                            // puts fields 43–45 in row 1 and fields 46–48 in row 2. Row 199 is the
                            // last, so KDB must stay at or below 199.
                            for (int i = 1; i <= KDB; i++)
                            {
                                XSDbNew[i, 0] = Convert.ToDouble(data[start].Replace('\n', ' ').Replace('\r', ' ').Trim());
                                XSDbNew[i, 1] = Convert.ToDouble(data[start + 1].Replace('\n', ' ').Replace('\r', ' ').Trim());
                                XSDbNew[i, 2] = Convert.ToDouble(data[start + 2].Replace('\n', ' ').Replace('\r', ' ').Trim());

                                start += 3;
                            }
                            // With KDB = 0 the old XSDB table is kept, as with XLDb above.
                            XSDB = XSDbNew;
                        }
                    }
                }
                else
                {
                    // A rolled section stores its dimensions and properties directly in fields
                    // 4–18. tpl_H, tpl_I, ValueDB and the user hole settings are left unchanged.
                    RSection1.IsChecked = true;
                    dmm = Convert.ToDouble(data[4]);
                    bfmm = Convert.ToDouble(data[5]);
                    twmm = Convert.ToDouble(data[6]);
                    tfmm = Convert.ToDouble(data[7]);
                    rmm = Convert.ToDouble(data[8]);
                    rxcm = Convert.ToDouble(data[9]);
                    rycm = Convert.ToDouble(data[10]);
                    acm2 = Convert.ToDouble(data[11]);
                    ixcm4 = Convert.ToDouble(data[12]);
                    iycm4 = Convert.ToDouble(data[13]);
                    weight = Convert.ToDouble(data[14]);
                    d0mm = Convert.ToDouble(data[15]);
                    smm = Convert.ToDouble(data[16]);
                    ratiod0dmm = Convert.ToDouble(data[17]);
                    ratiosd0 = Convert.ToDouble(data[18]);

                    // Every load field here sits ten positions before its place in the
                    // user-defined layout. The mode is field 19 instead of 29, and the project
                    // strings are fields 28–34 instead of 38–44.
                    if (data[19] == "load")
                    {
                        RLoad2.IsChecked = true;
                        dlw = Convert.ToDouble(data[20]);
                        llw = Convert.ToDouble(data[21]);
                        k = Convert.ToInt32(Convert.ToDouble(data[22]));
                        FactorDL = Convert.ToDouble(data[23]);
                        FactorLL = Convert.ToDouble(data[24]);
                        AllowableInDLLL = Convert.ToDouble(data[25]);
                        AllowableInLL = Convert.ToDouble(data[26]);
                        CLength.SelectedValue = CLength.Items.GetItemAt(Convert.ToInt32(data[27]));
                        Project[0] = data[28];
                        Project[1] = data[29];
                        Project[2] = data[30];
                        Project[3] = data[31];
                        Project[4] = data[32];
                        Project[5] = data[33];
                        Project[6] = data[34];
                        if (k != 0)
                        {
                            // For example, with k = 1, fields 35–37 fill row 0.
                            int start = 35;
                            double[,] XLDbNew = new double[200, 3];
                            for (int i = 0; i < k; i++)
                            {
                                XLDbNew[i, 0] = Convert.ToDouble(data[start].Replace('\n', ' ').Replace('\r', ' ').Trim());
                                XLDbNew[i, 1] = Convert.ToDouble(data[start + 1].Replace('\n', ' ').Replace('\r', ' ').Trim());
                                XLDbNew[i, 2] = Convert.ToDouble(data[start + 2].Replace('\n', ' ').Replace('\r', ' ').Trim());

                                start += 3;

                            }
                            XLDb = XLDbNew;
                        }
                    }
                    else
                    {
                        RLoad1.IsChecked = true;
                        // Same order as the user-defined layout: CLength position, row count,
                        // ch_mv, then seven project strings.
                        CLength.SelectedValue = CLength.Items.GetItemAt(Convert.ToInt32(data[20]));
                        KDB = Convert.ToInt32(data[21]);
                        ch_mv = Convert.ToInt32(data[22]);
                        Project[0] = data[23];
                        Project[1] = data[24];
                        Project[2] = data[25];
                        Project[3] = data[26];
                        Project[4] = data[27];
                        Project[5] = data[28];
                        Project[6] = data[29];
                        if (KDB != 0)
                        {
                            // Rows start at field 33 and fill from index 1. For example, KDB = 1
                            // reads fields 33–35 into row 1, so fields 30–32 are not read.
                            int start = 33;
                            double[,] XSDbNew = new double[200, 3];
                            for (int i = 1; i <= KDB; i++)
                            {
                                XSDbNew[i, 0] = Convert.ToDouble(data[start].Replace('\n', ' ').Replace('\r', ' ').Trim());
                                XSDbNew[i, 1] = Convert.ToDouble(data[start + 1].Replace('\n', ' ').Replace('\r', ' ').Trim());
                                XSDbNew[i, 2] = Convert.ToDouble(data[start + 2].Replace('\n', ' ').Replace('\r', ' ').Trim());

                                start += 3;
                            }
                            XSDB = XSDbNew;
                        }
                    }
                }
            }
            // Reached after a full parse or an empty file, but not after an exception during
            // parsing.
            BAnalyse.IsEnabled = true;
        }

        #endregion read file
		  /// <summary>
		  /// Offers to save before starting a new project. Whether or not the user saves, the
		  /// window state is cleared afterwards.
		  /// </summary>
		  private void AddNewFile_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Do you want Save?", "Save", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                dialog.Filter = "Cellular Beam|*.cb";
                dialog.Title = "Save Cellular Beam Project";
                // The dialog's return value is not checked. A cancelled dialog leaves FileName
                // empty, which the next check treats as no save.
                dialog.ShowDialog();
                if (dialog.FileName != "")
                {
                    string path = dialog.FileName;
                    // OpenFile creates or truncates the chosen file. The stream is closed before
                    // WriteInputToFile reopens the same path, so the file is not held open during
                    // the write.
                    System.IO.FileStream fs = (System.IO.FileStream)dialog.OpenFile();
                    // The filter has one entry, so index 1 is the ".cb" entry.
                    switch (dialog.FilterIndex)
                    {
                        case 1:

                            fs.Close();
                            WriteInputToFile(path);
                            break;
                        default:
                            break;
                    }
                }
                // Clearing happens even when no file name was chosen.
                new_project_clear();
            }
            else
            {
                new_project_clear();

            }
        }
		  /// <summary>
		  /// Returns the shared fields to their starting values, then runs process and init, then
		  /// sets the default control choices. The fields must be reset before process and init
		  /// run.
		  /// </summary>
		  private void new_project_clear()
        {
            // -1 means no item is chosen in either list; the other fields reset to 0.
            index_H = -1;
            index_I = -1;
            canGraph.Children.Clear();
            analyse_check = 0; analyse_check1 = 0;
            // vdb is assigned again further down, so it ends as null while vdbI stays empty.
            vdb = ""; vdbI = "";
            // k is also the row count that ReadInputFile reads for the "load" layout, so clearing
            // it here resets that count too.
            i = 0; g = 0; j = 0; n = 0; k = 0; q = 0; m = 0; a = 0; ii = 0;
            iii = 0; numloc = 0; v = 0; codes = 0; typeanalysis = 0; Options = 0; cases = 0; loadcase = 0; steelgrade = 0;
            // Each per-point array is reallocated with 200 slots, matching the 200-row tables
            // ReadInputFile builds.
            display2 = 0; noholes = 0; whole = new int[200]; checklocation1 = new int[200]; checklocation2 = new int[200]; location = new int[200];
            numberLb = 0; fSteelGrade = null; fmni = 0.0; fmni1 = 0.0;
            Ratiototalallowmax = new double[200];
            totaldeflectionii = new double[200];
            Utilization = new double[200];
            Deflecbeam = new double[200];
            Deflecbeammax = new double[200];
            AddDeflecbeam = new double[200];
            Vohole = new double[200];
            Mohole = new double[200];
            Mmaxch = new double[200];
            Vmaxch = new double[200];
            alldeflecmm = new double[200];
            deflectiontotalallow2 = new double[200];
            Addedeflecmm = new double[200];
            Mode = new double[200]; maxdeflecmm = 0.0;
            Momentmax = new double[200]; Shearmax = new double[200]; empa = 0.0; fympa = 0.0; twmm = 0.0; tfmm = 0.0; bfmm = 0.0; dmm = 0.0;
            ixcm4 = 0.0; iycm4 = 0.0; rxcm = 0.0; rycm = 0.0; acm2 = 0.0; allowabledeflectionindex = 0.0; gmpa = 0.0; e = 0.0; rmm = 0.0; ratiod0dmm = 0.0;
            weight = 0.0; ratiosd0 = 0.0; lm = 0.0; lmm = 0.0; kvhsect = 0.0; kvtsect = 0.0; lbm = 0.0; lbcm = 0.0; smm = 0.0; hmm = 0.0; d0mm = 0.0; stmm = 0.0; display3 = 0.0; display4 = 0.0; wt = 0.0; hm = 0.0;
            display31 = 0.0; noholes1 = 0.0; display1 = 0.0; lrfdv = 0.0; lrfdb = 0.0; lrfdc = 0.0; asdv = 0.0; asdb = 0.0; asdc = 0.0; vdnkn = 0.0; avwcm2 = 0.0; avfcm2 = 0.0; i0effmm = 0.0;
            eptw32 = 0.0; stlimit = 0.0; st09d0 = 0.0; stsubmm = 0.0; areashearen = 0.0; areashearaisc = 0.0; ei = 0.0; dlw = 0.0; llw = 0.0; wuy = 0.0; wy = 0.0; DLp = new double[200]; llp = new double[200];
            lcase0 = new double[200]; mui = new double[200]; vui = new double[200]; lcase1 = new double[200]; puy = new double[200]; py = new double[200]; X = new double[200];
            diff = new double[200]; mu = new double[200]; vu = new double[200]; MomentkNmw = new double[200]; momentknmp = new double[200]; shearknw = new double[200]; shearknp = new double[200];
            cb = 0.0; lb25 = 0.0; lb5 = 0.0; lb75 = 0.0; llb25 = 0.0; llb5 = 0.0; llb75 = 0.0; datax1 = 0.0; datax2 = 0.0; mmaxview = 0.0;
            Maw = new double[200]; mbw = new double[200]; mcw = new double[200]; mapo = new double[200]; mbpo = new double[200]; mcpo = new double[200];
            ma = new double[200]; mb = new double[200]; mc = new double[200]; xcb = new double[200];
            mmax = new double[200]; cbx = new double[200]; mincb = new double[200]; mincbw = new double[200]; mincbp = new double[200];
            btf1 = 0.0; hctw1 = 0.0; lampf1 = 0.0; lamrf1 = 0.0; lampw1 = 0.0; lamrw1 = 0.0; ixcm41 = 0.0; zxcm31 = 0.0; lampv1 = 0.0; lamrv1 = 0.0; cv1 = 0.0;
            j0cm41 = 0.0; factor1 = 0.0; jcm41 = 0.0; cwcm61 = 0.0; sxcm31 = 0.0; rtscm1 = 0.0; lpcm1 = 0.0; e07fy = 0.0; jcsxho1 = 0.0; lrcm1 = 0.0; awcm21 = 0.0; mrknm1 = 0.0; mpknm1 = 0.0;
            mnoncompweb = 0.0; mnoncompflange = 0.0; minltbknm1 = 0.0; melltbknm1 = 0.0; sub1 = 0.0; sub2 = 0.0; sub3 = 0.0; fcrmpa1 = 0.0; mnltbknmwohole = 0.0; vnknwoholeen1993 = 0.0;
            vnknwoholeaisc = 0.0; mnipbknmwoholeen1993 = 0.0; mnipbknmwoholeaisc = 0.0; btf2 = 0.0; sttftw = 0.0; lampf2 = 0.0; lamrf2 = 0.0; lampw2 = 0.0; lamrw2 = 0.0; zsubxcm3 = 0.0;
            lampv2 = 0.0; lamrv2 = 0.0; cv2 = 0.0; factor2 = 0.0; cwcm62 = 0.0; lpcm2 = 0.0; awtcm2 = 0.0; sub4 = 0.0; sub5 = 0.0; sub6 = 0.0; sub7 = 0.0; sub8 = 0.0; sub9 = 0.0; sub10 = 0.0;
            AreaShearENmm2 = 0.0; vnknwholeen1993 = 0.0; vnknwholeaisc = 0.0; Ixcm42 = new double[200]; zxcm32 = new double[200]; sxcm32 = new double[200]; j0cm42 = new double[200]; jcm42 = new double[200];
            rtscm2 = new double[200]; mpknm2 = new double[200]; jcsxho2 = new double[200]; lrcm2 = new double[200]; ysubmm = new double[200]; mnltbknmwhole = new double[200]; kc = 0.0; bataw = 0.0;
            ci1 = 0.0; lamdalt0bar = 0.0; bata = 0.0; alfralt = 0.0; iycm4x = 0.0; MinLTBkNm2 = new double[200]; melltbknm2 = new double[200]; lamdaltbar = new double[200]; freelt = new double[200];
            kappalt = new double[200]; mcrknm = new double[200]; iwiz = new double[200]; pi2eizl2 = new double[200]; l2git = new double[200]; f = new double[200]; VrkN = new double[200];
            vckn = new double[200]; tefftw = new double[200]; teffmm = new double[200]; vrvc = new double[200]; sub11 = 0.0; sub12 = 0.0; sub13 = 0.0; FcrMPa2 = new double[200]; mnoncompweb2 = new double[200];
            mnoncompflange2 = new double[200]; mnipbknmwholeaisc = new double[200]; MckNm = new double[200]; mrmc = new double[200]; mnipbknm = new double[200]; mnltbknm = new double[200];
            compactweb = 0.0; compactflange = 0.0; y1submm = new double[200];
            y2submm = new double[200]; zt1subcm3 = new double[200]; zt2subcm3 = new double[200]; ztsubcm3 = new double[200]; itcm4 = new double[200]; stelasticcm3 = new double[200]; MnvtkNm = new double[200];
            mnvcknm = new double[200]; mnvknm = new double[200]; mnvredknm = new double[200]; mrvknm = new double[200]; mcvknm = new double[200]; mrvmcv = new double[200]; s0 = 0.0; effwidth = 0.0;
            efflength = 0.0; aemm2 = 0.0; klr = 0.0; fempa = 0.0; fyfe = 0.0; phi = 0.0; kai = 0.0; fcrb = 0.0; pnkn = 0.0; fcrm = 0.0; rg = 0.0; PckN = new double[200]; prkn = new double[200]; prpc = new double[200];
            yhsubmm = 0.0; ah = 0.0; dcgmm = new double[200]; sdcg = new double[200]; vnhkn = new double[200]; vrhkn = new double[200]; vchkn = new double[200]; vrhvch = new double[200]; smh = 0.0; MchkNm = new double[200];
            mrhknm = new double[200];
            mrhmch = new double[200]; MnhkNm = new double[200]; inetcm4 = 0.0; deflmm = 0.0; lh = 0.0; afaw = 0.0; c1 = 0.0; c11 = 0.0; c2 = 0.0; c3 = 0.0; usedc = 0.0; totaldelfmm = 0.0; d0h = 0.0; hl = 0.0; wyadddeflmm = 0.0;
            wytotaldeflmm = 0.0; sub18 = 0.0; sub19 = 0.0; sub20 = 0.0; sub21 = 0.0; pdeflmm = 0.0; padddeflmm = 0.0; ptotaldeflmm = 0.0; totaldeflmm = 0.0; allowdeflmm = 0.0; deflectiontotalallow = 0.0;
            sub22 = 0.0; sub23 = 0.0; sub24 = 0.0; wdeflecmm = new double[200]; pdeflecmm = new double[200]; userD0Ratio = 0.0; userSRatio = 0.0; userD0mm = 0.0; userSmm = 0.0; ch_mv = 0; XSDB = new double[200, 3];
            dataxii = 0.0; Mii = new double[200]; Vii = new double[200]; xii = new double[200]; Miiw = new double[200]; Miip = new double[200]; Viiw = new double[200]; Viip = new double[200];
            FactorLL = 0.0; FactorDL = 0.0; AllowableInLL = 0.0; AllowableInDLLL = 0.0; sallLL = 0.0; sallDLLL = 0.0; sDLLLmax = 0.0; SLLmax = 0.0; DLLLDeflection = new double[200]; DLLLDeflectionw = new double[200];
            DLLLDeflectionp = new double[200]; LLDeflection = new double[200]; LLDeflectionw = new double[200]; LLDeflectionp = new double[200]; p = new double[200];
            // ValueDB is reallocated empty, so a rolled section read next sees all zeros there.
            ValueDB = new double[200]; IndexU = new int[200]; UtiU = new double[200]; Count = 0; idexp = new int[200]; vdb = null;
            // Project gets seven empty slots, the seven strings both load layouts read from the
            // file. XLDb and XSDB get 200 fresh rows each.
            XLDb = new double[200, 3]; Project = new String[7]; XSDB = new double[200, 3]; KDB = 0; Sii = new double[200]; Pii = new double[200]; Reports = new string[200];			  
            // process and init run after the fields are reset and before the controls below are
            // set.
            process();
            init();
            txtComment2.Text = "";
            // These defaults match a file with design code "2", length "5", steel grade "3", a
            // rolled section and the non-"load" layout.
            RCode1.IsChecked = true;
            TLtext.Text = "5";
            RSteel2.IsChecked = true;
            RSection1.IsChecked = true;
            RLoad1.IsChecked = true;
            CountRun = 1;
            UtilizationOLD = new double[200];
            btnCloseCheck = 0;
            // Neither template flag is set; d0 and s are given as ratios (byD0Ratio and bySRatio
            // 1, byD0mm and bySmm 0).
            tpl_H = 0; tpl_I = 0; byD0Ratio = 1; byD0mm = 0; bySRatio = 1; bySmm = 0;
            // Position 10 in CLength is the default. ReadInputFile replaces it with the stored
            // position when a file is loaded.
            CLength.SelectedValue = CLength.Items.GetItemAt(10);
        }
	}
}
