/*
 * Holds the main window's shared state and its startup, input and output handlers. Most fields are
 * 200-element arrays indexed by segment or location number. setReport and the moment-gradient
 * methods read and write them. The constructor shows StartPage modally before the window is built.
 * Window_Loaded then sets up the database connection, blanks the project fields and disables the
 * action buttons. TLtext_KeyUp enables BAnalyse only for a nonzero numeric span with some load,
 * setReport copies one location's results into the Reports strings, and SaveCanvas writes a canvas
 * as a PNG file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data.OleDb;
using System.IO;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.Windows.Controls.Primitives;
using System.Windows.Shell;
using Microsoft.CSharp;
using System.Windows.Threading;

using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Interop;
using System.Drawing.Drawing2D;
using System.Data.Sql;
using System.Data.SqlClient;
 


namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One connection and one command object serve the whole window. Window_Loaded sets the
        /// connection string and binds cmd to con, so neither is ready before the window has
        /// loaded.
        /// </summary>
        OleDbConnection con = new OleDbConnection();
        OleDbCommand cmd = new OleDbCommand();
        int analyse_check = 0;
        int analyse_check1 = 0;
        int btnCloseCheck = 0;
        int tpl_I = 0;
        int tpl_H = 0;
        /// <summary>
        /// Arrays sized 200 bound every index, so segment, location and load counts must stay below
        /// 200. The moment-gradient loops start at index 1.
        /// </summary>
        double[] UtilizationOLD = new double[200];
        int CountRun = 1;
        int tpl_I_check = 1;
        int tpl_H_check = 1;
        string vdbI = "";
        int typeanalysis = 2;
        int ch_mv = 0;
        int byD0Ratio;
        int byD0mm;
        int bySRatio;
        int bySmm;
        int[] whole = new int[200];//ตำแหน่ง ว่าเป็นหลุมเดี่ยว หรือหลุมควบ
        int[] checklocation1 = new int[200];//อยู่ในช่วงแรก
        int[] checklocation2 = new int[200];//อยู่ในช่วงสอง
        int[] location = new int[200];//location ที่ต้องตรวจ
        double[] Ratiototalallowmax = new double[200];//ตำแหน่ง deflection ที่มีค่ามากที่สุด
        double[] totaldeflectionii= new double[200];
        double[] Utilization = new double[200];//ค่า utilization
        double[] Deflecbeam = new double[200];//ค่า defection ของคาน simple beam
        double[] Deflecbeammax = new double[200];//ค่า defection สูงสุดของคานตามจุดเชื่อม 0.1 เมตร
        double[] AddDeflecbeam = new double[200];//ค่า addtionaldeflection ของคาน simple beam
        double[] Vohole = new double[200];//ค่า Vohole
        double[] Mohole = new double[200];//ค่า Mohole
        double[] Mmaxch = new double[200];
        double[] Vmaxch = new double[200];
        double[] alldeflecmm = new double[200];
        double[] deflectiontotalallow2 = new double[200];
        double[] Addedeflecmm= new double[200];
        double[] Mode =new double[200];//moment ต่อหนึ่งหลุม
        double[] Momentmax = new double[200];//modeมากที่สุดของหลุมหนึ่งที่รับร่วมกับ shear ได้
        double[] Shearmax = new double[200];//shear ที่พอรับได้ของหลุมหนึ่ง
        double userD0Ratio = 0;
        double userSRatio = 0;
        double userD0mm = 0;
        double userSmm = 0;

        double[] DLp = new double[200];//ค่าแรง DL ของหลุมเดี่ยว
        double[] llp = new double[200];//ค่าแรง LL ของหลุมเดี่ยว
        /// <summary>
        /// lcase0[g] is the position along the span of point load puy[g], for g from 1 to k;
        /// MomentGradientFromLoads reads the pair.
        /// </summary>
        double[] lcase0 = new double[200];
        double[] mui = new double[200];//moment ต่อหนึ่งหลุม
        double[] vui = new double[200];//Shear ต่อหนึ่งหลุม
        /// <summary>
        /// lcase1[g] and mui[g] form the moment table that MomentGradientFromTable interpolates,
        /// stations 1 to q. A search interval only matches when lcase1[g - 1] &lt; lcase1[g].
        /// </summary>
        double[] lcase1 = new double[200];
        double[] puy = new double[200];//ค่าแรง DL ของหลุมควบ
        double[] py = new double[200];//ค่าแรง LL ของหลุมควบ
        double[] X = new double[200];//ค่า X at 95% total
        double[] diff = new double[200];
        double[] mu = new double[200];//ค่ากำหนดผล
        double[] vu = new double[200];//ค่ากำหนดแรงเฉือน
        double[] MomentkNmw = new double[200];//ค่า โมเมน DL ต่อหลุม
        double[] momentknmp = new double[200];//ค่า โมเมน LL ต่อหลุม
        double[] shearknw = new double[200];//ค่า shear beamDL
        double[] shearknp = new double[200];//ค่า shear beamLL
        double[] Maw = new double[200];//ค่า โมเมน DL ของคานดั้งเดิม
        double[] mbw = new double[200];//ค่า โมเมน DL ของคานดั้งเดิม
        double[] mcw = new double[200];//ค่า โมเมน DL ของคานดั้งเดิม
        /// <summary>
        /// Point-load moments at each segment's quarter, half and three-quarter points.
        /// MomentGradientFromLoads adds them to Maw, mbw and mcw to form ma, mb and mc.
        /// </summary>
        double[] mapo = new double[200];
        double[] mbpo = new double[200];
        double[] mcpo = new double[200];
        double[] ma = new double[200];
        double[] mb = new double[200];
        double[] mc = new double[200];
        /// <summary>
        /// Positions of the 11 samples in the segment being processed. Both moment-gradient methods
        /// replace this array with a fresh one each call.
        /// </summary>
        double[] xcb= new double[200];
        /// <summary>
        /// mmax and cbx are indexed by segment number from 1, and cb becomes the minimum of cbx
        /// over segments 1 to numberLb.
        /// </summary>
        double[] mmax = new double[200];
        double[] cbx= new double[200];
        /// <summary>
        /// Moment at each of the 11 samples, overwritten for every segment. In the load-based path
        /// it is mincbw plus mincbp.
        /// </summary>
        double[] mincb= new double[200];
        double[] mincbw= new double[200];
        double[] mincbp = new double[200];

        double[] Ixcm42 = new double[200];
        double[] zxcm32 = new double[200];
        double[] sxcm32= new double[200];//sx
        double[] j0cm42= new double[200];
        double[] jcm42= new double[200];
        double[] rtscm2= new double[200];
        double[] mpknm2= new double[200];
        double[] jcsxho2= new double[200];
        double[] lrcm2= new double[200];
        double[] ysubmm= new double[200];
        double[] mnltbknmwhole= new double[200];
        double[] MinLTBkNm2= new double[200];
        double[] melltbknm2= new double[200];
        double[] lamdaltbar= new double[200];
        double[] freelt= new double[200];
        double[] kappalt= new double[200];
        double[] mcrknm= new double[200];
        double[] iwiz= new double[200];
        double[] pi2eizl2= new double[200];
        double[] l2git= new double[200];
        double[] f= new double[200];
        double[] VrkN= new double[200];
        double[] vckn = new double[200];
        double[] tefftw = new double[200];//Effective Shear Area Twff
        double[] teffmm = new double[200];
        double[] vrvc = new double[200];
        double[] FcrMPa2 = new double[200];
        double[] mnoncompweb2 = new double[200];
        double[] mnoncompflange2 = new double[200];
        double[] mnipbknmwholeaisc = new double[200];
        double[] MckNm = new double[200];
        double[] mrmc = new double[200];
        double[] mnipbknm = new double[200];
        double[] mnltbknm = new double[200];
        double[] y1submm = new double[200];
        double[] y2submm = new double[200];
        double[] zt1subcm3 = new double[200];
        double[] zt2subcm3 = new double[200];
        double[] ztsubcm3 = new double[200];
        double[] itcm4 = new double[200];
        double[] stelasticcm3 = new double[200];
        double[] MnvtkNm = new double[200];
        double[] mnvcknm = new double[200];
        double[] mnvknm = new double[200];
        double[] mnvredknm = new double[200];
        double[] mrvknm = new double[200];
        double[] mcvknm = new double[200];
        double[] mrvmcv = new double[200];
        double[] PckN = new double[200];
        double[] prkn = new double[200];
        double[] prpc = new double[200];
        double[] dcgmm = new double[200];
        double[] sdcg = new double[200];
        double[] vnhkn = new double[200];
        double[] vrhkn = new double[200];
        double[] vchkn = new double[200];
        double[] vrhvch = new double[200];
        double[] MchkNm = new double[200];
        double[] mrhknm = new double[200];
        double[] mrhmch = new double[200];
        double[] MnhkNm = new double[200];


        double[] wdeflecmm= new double[200];
        double[] pdeflecmm= new double[200];
        double[] Mii = new double[200];
        double[] Vii = new double[200];
        double[] xii = new double[200];
        double[] Miiw= new double[200];
        double[] Miip= new double[200];
        double[] Viiw= new double[200];
        double[] Viip= new double[200];
        double[] DLLLDeflection= new double[200];
        double[] DLLLDeflectionw= new double[200];
        double[] DLLLDeflectionp= new double[200];
        double[] LLDeflection= new double[200];
        double[] LLDeflectionw= new double[200];
        double[] LLDeflectionp= new double[200];
        double[] p= new double[200];       
        int[] IndexU = new int[200];
        double[] UtiU = new double[200];
        int Count = 0;
        int[] idexp = new int[200];
        string vdb = null;
        int CountUtilization = 0;
        /// <summary>
        /// XLDb and XSDB hold 200 rows of three values each. TLtext_KeyUp counts a row as entered
        /// only when all three are nonzero.
        /// </summary>
        double[,] XLDb = new double[200, 3];
        /// <summary>
        /// Seven project description strings, copied in order into Reports[90] to Reports[96] and
        /// replaced through the Product dialog.
        /// </summary>
        string[] Project = new string[7];
        double[,] XSDB = new double[200, 3];
        int KDB = 0;
        int CountLMV = 0;
        double[] Sii = new double[200];
        double[] Pii = new double[200];
        /// <summary>
        /// StartPage is shown modally, and InitializeComponent runs only after it closes. No
        /// control of this window exists while StartPage is open.
        /// </summary>
        public MainWindow()
        {        
            StartPage login = new StartPage();
            login.ShowDialog();
       
            InitializeComponent();
        }

        /// <summary>
        /// Runs once the window is loaded. It sets up the connection, sets the seven project fields
        /// to empty strings, then disables the action buttons. Reports made before the Product
        /// dialog therefore copy empty text rather than null.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
          
            
            
             // The Jet 4.0 OLE DB provider is 32-bit only, so the process must run as 32-bit to
             // open these tables. The connection is only configured here, not opened.
             con.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Cellularbeam\\database;Extended Properties=dBASE IV";
            cmd.Connection = con;
          



            Project[0] = "";
             Project[1] = "";
             Project[2] = "";
             Project[3] = "";
             Project[4] = "";
             Project[5] = "";
             Project[6] = "";
             init();

        }

        /// <summary>
        /// BAnalyse, BClose, BExport and BCAD start disabled. TLtext_KeyUp can turn BAnalyse back
        /// on.
        /// </summary>
        private void init()
        {
            BAnalyse.IsEnabled = false;
            BClose.IsEnabled = false;
            BExport.IsEnabled = false;
            BCAD.IsEnabled = false;
        }



       

            
            
        /// <summary>
        /// KeyUp fires after the key has changed the text, so the checks see the new text. Any key
        /// outside the list below empties the whole box and disables BAnalyse, including Backspace,
        /// Delete and Shift. Typing 12 and then a letter leaves the box empty.
        /// </summary>
        private void TLtext_KeyUp(object sender, KeyEventArgs e)
        {

            
            // OemPeriod and Decimal admit the main-row and keypad decimal points. A comma or minus
            // key counts as any other key and clears the box.
            if (e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5
                || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.D0
                || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5
                || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.NumPad0
                || e.Key == Key.OemPeriod || e.Key == Key.Decimal)
            {

                
                // An empty box takes the second branch. A leading "." takes the first branch, but
                // both branches run the same checks; text that is not a number counts as 0.
                string caseuy = TLtext.Text == "" ? "" : TLtext.Text.Substring(0,1);
                if (caseuy == ".")
                {
                    // OkXL becomes 1 when any row of XLDb has all three columns nonzero.
                    // XLDb.Length / 3 is its row count, 600 / 3 = 200.
                    int OkXL = 0;
                    if (XLDb != null)
                    {
                        for (int i = 0; i < XLDb.Length / 3; i++)
                        {
                            if (XLDb[i, 0] != 0 && XLDb[i, 1] != 0 && XLDb[i, 2] != 0)
                            {
                                OkXL = 1;
                            }
                        }

                    }
                    int okXS = 0;
                    if (XSDB != null)
                    {
                        for (int i = 0; i < XSDB.Length / 3; i++)
                        {
                            // This scan of XSDB also sets OkXL, so a complete XSDB row enables
                            // analysis the same way as an XLDb row.
                            if (XSDB[i, 0] != 0 && XSDB[i, 1] != 0 && XSDB[i, 2] != 0)
                            {
                                OkXL = 1;
                            }
                        }

                    }
                    if (TLtext.Text == "" || !double.TryParse(TLtext.Text, out double span) || span == 0)
                    {
                        BAnalyse.IsEnabled = false;
                    }
                    else if (dlw == 0 && llw == 0 && OkXL == 0)
                    {
                        BAnalyse.IsEnabled = false;
                        OkXL = 0;
                    }
                    else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0
                        && (dlw != 0 || llw != 0 || OkXL != 0))
                    {
                        BAnalyse.IsEnabled = true;
                    }
                    else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0
                        && (okXS > 0))
                    {
                        BAnalyse.IsEnabled = true;
                    }
                }
                else
                {
                    // Same checks as the branch above, for text that does not start with a decimal
                    // point.
                    int OkXL = 0;
                    if (XLDb != null)
                    {
                        for (int i = 0; i < XLDb.Length / 3; i++)
                        {
                            if (XLDb[i, 0] != 0 && XLDb[i, 1] != 0 && XLDb[i, 2] != 0)
                            {
                                OkXL = 1;
                            }
                        }

                    }
                    int okXS = 0;
                    if (XSDB != null)
                    {
                        for (int i = 0; i < XSDB.Length / 3; i++)
                        {
                            if (XSDB[i, 0] != 0 && XSDB[i, 1] != 0 && XSDB[i, 2] != 0)
                            {
                                OkXL = 1;
                            }
                        }

                    }
                    if (TLtext.Text == "" || !double.TryParse(TLtext.Text, out double span) || span == 0)
                    {
                        BAnalyse.IsEnabled = false;
                    }
                    else if (dlw == 0 && llw == 0 && OkXL == 0)
                    {
                        BAnalyse.IsEnabled = false;
                        OkXL = 0;
                    }
                    else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0
                        && (dlw != 0 || llw != 0 || OkXL != 0))
                    {
                        BAnalyse.IsEnabled = true;
                    }
                    else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0
                        && (okXS > 0))
                    {
                        BAnalyse.IsEnabled = true;
                    }
                }


               



            }
            else
            {
                
                TLtext.Text = "";             
                BAnalyse.IsEnabled = false;
            }
        }




        /// <summary>
        /// Passes Project to the Product dialog. Once ShowDialog returns, it takes ch.Project back
        /// whether the dialog was confirmed or closed.
        /// </summary>
        private void BProduct_Click(object sender, RoutedEventArgs e)
        {
            Product ch = new Product(Project);
            ch.ShowDialog();
            Project = ch.Project;


        }


        /// <summary>
        /// Builds a fresh Reports array for one result location, indexpt. Slot 0 stays null and
        /// slots 1 to 101 are filled with text. Numbers are rounded, mostly to 2 places and some to
        /// 3, then converted with the current culture. The decimal separator therefore follows the
        /// system settings.
        /// </summary>
        private void setReport(int indexpt,string no)
        {
            Reports = new string[200];

            Reports[1] = fSteelGrade;
            Reports[2] = Convert.ToString(fympa);
            Reports[3] = Convert.ToString(empa);
            Reports[4] = Convert.ToString(gmpa);
            Reports[5] = Convert.ToString(Math.Round(acm2,2));
            Reports[6] = Convert.ToString(Math.Round(dmm,2));
            Reports[7] = Convert.ToString(Math.Round(bfmm,2));
            Reports[8] = Convert.ToString(Math.Round(tfmm,2));
            Reports[9] = Convert.ToString(Math.Round(twmm,2));
            Reports[10] = Convert.ToString(Math.Round(rmm, 2));
            Reports[11] = Convert.ToString(Math.Round(rxcm,2));
            Reports[12] = Convert.ToString(Math.Round(rycm, 2));
            Reports[13] = Convert.ToString(Math.Round(ixcm4,2));
            Reports[14] = Convert.ToString(Math.Round(iycm4,2));
            Reports[15] = Convert.ToString(Math.Round(lmm,2));
            // lbm is scaled by 1000 before rounding. Slot 35 divides cwcm62 by 1000000, and slots
            // 98 and 99 also scale by 1000.
            Reports[16] = Convert.ToString(Math.Round(lbm*1000,2));
            Reports[17] = Convert.ToString(Math.Round(d0mm,2));
            Reports[18] = Convert.ToString(Math.Round(smm,2));
            Reports[19] = Convert.ToString(Math.Round(hmm,2));
            Reports[20] = Convert.ToString(noholes);
            Reports[21] = Convert.ToString(Math.Round(display3, 2));
            Reports[22] = Convert.ToString(Math.Round(s0, 2));
            Reports[23] = Convert.ToString(Math.Round(stmm, 2));
            Reports[24] = Convert.ToString(Math.Round(Ixcm42[indexpt], 2));
            Reports[25] = Convert.ToString(Math.Round(iycm4x, 2));
            Reports[26] = Convert.ToString(Math.Round(zxcm32[indexpt],2));
            // With lbm zero or negative, slots 27, 29, 33 and 34 show "-" instead of their values.
            // Slot 28 is always "1".
            if (lbm <= 0)
            {
                Reports[27] = "-";
            }
            else
            {
                Reports[27] = Convert.ToString(Math.Round(kappalt[indexpt], 3));
            }
            Reports[28] = "1";
            if (lbm <= 0)
            {
                Reports[29] = "-";
            }
            else
            {
                Reports[29] = Convert.ToString(Math.Round(freelt[indexpt], 3));
            }
            Reports[30] = Convert.ToString(Math.Round(alfralt, 2));
            Reports[31] = Convert.ToString(Math.Round(lamdalt0bar,2));
            Reports[32] = Convert.ToString(Math.Round(bata, 2));
            if (lbm <= 0)
            {
                Reports[33] = "-";
                Reports[34] = "-";
            }
            else
            {
                Reports[33] = Convert.ToString(Math.Round(lamdaltbar[indexpt], 2));
                Reports[34] = Convert.ToString(Math.Round(mcrknm[indexpt], 2));
            }
            Reports[35] = Convert.ToString(Math.Round(cwcm62/1000000,2));
            Reports[36] = Convert.ToString(Math.Round(jcm42[indexpt], 2));
            Reports[37] = Convert.ToString(Math.Round(teffmm[indexpt], 2));
            // Math.Abs after rounding reports these values without sign. Some values fill several
            // slots: vu goes to 44, 48 and 71, mrmc to 42 and 50, and s0 to 22, 66, 73 and 80.
            Reports[38] = Convert.ToString(Math.Abs(Math.Round(mu[indexpt], 2)));
            Reports[39] = Convert.ToString(Math.Round(mnipbknm[indexpt], 2));
            Reports[40] = Convert.ToString(Math.Round(mnltbknm[indexpt], 2));
            Reports[41] = Convert.ToString(Math.Round(MckNm[indexpt], 2));
            Reports[42] = Convert.ToString(Math.Abs(Math.Round(mrmc[indexpt], 3)));

            Reports[43] = Convert.ToString(Math.Round(AreaShearENmm2, 2));
            Reports[44] = Convert.ToString(Math.Abs(Math.Round(vu[indexpt], 2)));
            Reports[45] = Convert.ToString(Math.Round(vnknwholeen1993, 2));
            
            Reports[46] = Convert.ToString(Math.Round(vckn[indexpt], 2));
            Reports[47] = Convert.ToString(Math.Abs(Math.Round(vrvc[indexpt], 3)));

            Reports[48] = Convert.ToString(Math.Abs(Math.Round(vu[indexpt], 2)));
            Reports[49] = Convert.ToString(Math.Round(zt1subcm3[indexpt], 2));
            Reports[50] = Convert.ToString(Math.Abs(Math.Round(mrmc[indexpt], 3)));
            
            Reports[51] = Convert.ToString(Math.Round(stsubmm,2));
            Reports[52] = Convert.ToString(Math.Round(y1submm[indexpt], 3));
            Reports[53] = Convert.ToString(Math.Abs(Math.Round(mrvknm[indexpt], 2)));
            Reports[54] = Convert.ToString(Math.Round(mnvknm[indexpt], 2));
            // When |mu| / fmni reaches 1, slots 55 and 56 read n/a instead of mcvknm and mrvmcv.
            // For example, |mu| = 120 with fmni = 100 gives 1.2.
            if (Math.Abs(mu[indexpt]) / fmni >= 1)
            {
                Reports[55] = "n/a";
                Reports[56] = "n/a";
            }
            else
            {
                Reports[55] = Convert.ToString(Math.Round(mcvknm[indexpt], 2));
                Reports[56] = Convert.ToString(Math.Abs(Math.Round(mrvmcv[indexpt], 3)));
            }
            
            Reports[57] = Convert.ToString(Math.Abs(Math.Round(vrhkn[indexpt], 2)));
            Reports[58] = Convert.ToString(Math.Round(aemm2, 2));
            
            Reports[59] = Convert.ToString(Math.Round(fcrb, 2));
            Reports[60] = Convert.ToString(Math.Round(kai, 3));
            Reports[61] = Convert.ToString(Math.Round(fempa, 2));
            Reports[62] = Convert.ToString(Math.Round(phi, 3));
            
            Reports[63] = Convert.ToString(Math.Round(klr, 2));
            Reports[64] = Convert.ToString(Math.Round(effwidth, 2));
            Reports[65] = Convert.ToString(Math.Round(efflength, 2));
            Reports[66] = Convert.ToString(Math.Round(s0,2));
            
            Reports[67] = Convert.ToString(Math.Abs(Math.Round(prkn[indexpt], 2)));
            Reports[68] = Convert.ToString(Math.Round(pnkn, 2));
            Reports[69] = Convert.ToString(Math.Round(PckN[indexpt], 2));
            Reports[70] = Convert.ToString(Math.Round(prpc[indexpt], 3));

            Reports[71] = Convert.ToString(Math.Abs(Math.Round(vu[indexpt], 2)));
            Reports[72] = Convert.ToString(Math.Round(dcgmm[indexpt], 3));
            Reports[73] = Convert.ToString(Math.Round(s0, 2));
            Reports[74] = Convert.ToString(Math.Round(yhsubmm, 2));
            Reports[75] = Convert.ToString(Math.Abs(Math.Round(vrhkn[indexpt], 2)));
            Reports[76] = Convert.ToString(Math.Round(vnhkn[indexpt], 2));
            Reports[77] = Convert.ToString(Math.Abs(Math.Round(vchkn[indexpt], 2)));
            Reports[78] = Convert.ToString(Math.Abs(Math.Round(vrhvch[indexpt], 3)));
            
            Reports[79] = Convert.ToString(Math.Abs(Math.Round(vrhkn[indexpt],2)));
            Reports[80] = Convert.ToString(Math.Round(s0,2));
            
            Reports[81] = Convert.ToString(Math.Abs(Math.Round(mrhknm[indexpt],2)));
            Reports[82] = Convert.ToString(Math.Round(MnhkNm[indexpt],2));
            Reports[83] = Convert.ToString(Math.Round(MchkNm[indexpt], 2));
            Reports[84] = Convert.ToString(Math.Abs(Math.Round(mrhmch[indexpt], 3)));

            // cases == 1 marks the deflection slots 85 to 89 and 97 to 99 as n/a. Otherwise
            // AllowableInLL fills both 85 and 89, AllowableInDLLL fills 86 and 97, and sallLL and
            // sallDLLL are scaled by 1000.
            if (cases == 1)
            {
                Reports[85] = "n/a";
                Reports[86] = "n/a";
                Reports[87] = "n/a";
                Reports[88] = "n/a";
                Reports[89] = "n/a";
                Reports[97] = "n/a";
                Reports[98] = "n/a";
                Reports[99] = "n/a";
            }
            else
            {
                Reports[85] = Convert.ToString(Math.Round(AllowableInLL,1));
                Reports[86] = Convert.ToString(Math.Round(AllowableInDLLL,1));
                Reports[87] = Convert.ToString(Math.Round(SLLmax,3));
                Reports[88] = Convert.ToString(Math.Round(sDLLLmax,3));
                Reports[89] = Convert.ToString(Math.Round(AllowableInLL,1));
                Reports[97] = Convert.ToString(Math.Round(AllowableInDLLL,1));
                Reports[98] = Convert.ToString(Math.Round(sallLL*1000,3));
                Reports[99] = Convert.ToString(Math.Round(sallDLLL*1000,3));
            }

            
            Reports[90] = Project[0];
            Reports[91] = Project[1];
            Reports[92] = Project[2];
            Reports[93] = Project[3];
            Reports[94] = Project[4];
            Reports[95] = Project[5];
            Reports[96] = Project[6];
             // Slot 100 takes vdb when tpl_H is 1 and vdbI otherwise. Slot 101 is the label passed
             // in as no.
             if (tpl_H == 1)
                 {
                     Reports[100] = vdb;
                 }
                 else
                 {
                     Reports[100] = vdbI;
                 }
             Reports[101] = no;
        }

        /// <summary>
        /// Lays the canvas out at the window's size, renders it into a bitmap and saves it as PNG.
        /// The bitmap is lmm / 10 + 300 pixels wide, truncated, and canvas Height + 300 high. lmm =
        /// 12000 and Height = 400 give 1500 by 700. Anything drawn outside those bounds is cut off.
        /// </summary>
        public void SaveCanvas(Window window, Canvas canvas, int dpi, string filename)
        {
            System.Windows.Size size = new System.Windows.Size(window.Width, window.Height);
            // Measure and then Arrange must come before Render, so the canvas and its children
            // have a layout when drawn. The window's size, not the canvas's, is the space offered.
            canvas.Measure(size);
 
            canvas.Arrange(new Rect(size));
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap(
            (int)(lmm / 10) + 300,
            (int)(canvas.Height) + 300,
            dpi, //dpi x
            dpi, //dpi y
            PixelFormats.Pbgra32 // pixelformat
            );
            renderBitmap.Render(canvas);
            SaveRTBAsPNG(renderBitmap, filename);
            
        }

        /// <summary>
        /// Encodes the bitmap as a single PNG frame and writes it to filename, creating the file or
        /// overwriting an existing one. The using block closes the stream even if Save throws.
        /// </summary>
        static void SaveRTBAsPNG(RenderTargetBitmap bmp, string filename)
        {
            var enc = new System.Windows.Media.Imaging.PngBitmapEncoder();
            enc.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));

            using (System.IO.FileStream stream = System.IO.File.Create(filename))
            {
                if (stream == null)
                    return;
                enc.Save(stream);
            }
        }

    }
}
