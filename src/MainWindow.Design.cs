/*
 * Runs one design pass for a steel beam with openings in the main WPF window. process reads span,
 * design code, section option and load input from the form, then builds factored moment and shear
 * values at evenly spaced stations and passes their peaks to SelectSection. SelectSection takes
 * section sizes from ValueDB or from the first OleDb row whose stored capacities exceed those
 * peaks, sets yield stress from grade and flange thickness, and derives opening geometry and
 * counts. Only when it returns true does process run the property, code-check, deflection and
 * utilization methods. All intermediate values travel through instance fields, so the calls must
 * keep this order.
 */
using Microsoft.Win32;
using Microsoft.Reporting.WinForms;
using Path = System.IO.Path;
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Opened by SelectSection on the database path and closed again before that method
        /// returns.
        /// </summary>
        private OleDbDataReader dr;
        /// <summary>
        /// Used by process as its loop counter, so after process it holds whatever value the last
        /// loop left.
        /// </summary>
        private int i;
        /// <summary>
        /// The inner loops in process declare their own local g, which hides this field inside
        /// those loops.
        /// </summary>
        private int g;
        private int n;
        private int j;
        private int k;
        private int q;
        private int m;
        private int a;
        private int ii;
        private int iii;
        private int numloc;
        private int v;
        private int codes;
        private int Options;
        private int cases;
        private int loadcase;
        private int steelgrade;
        private int display2;
        private int noholes;
        private int numberLb;
        private string fSteelGrade;
        private double fmni;
        private double fmni1;
        private double maxdeflecmm;
        private double empa;
        private double fympa;
        private double twmm;
        private double tfmm;
        private double bfmm;
        private double dmm;
        private double ixcm4;
        private double iycm4;
        private double rxcm;
        private double rycm;
        private double acm2;
        private double allowabledeflectionindex;
        private double gmpa;
        /// <summary>
        /// SelectSection stores a length in millimetres here from the opening geometry; the elastic
        /// modulus is kept in empa.
        /// </summary>
        private double e;
        private double rmm;
        private double ratiod0dmm;
        private double weight;
        private double ratiosd0;
        private double lm;
        private double lmm;
        private double kvhsect;
        private double kvtsect;
        private double lbm;
        private double lbcm;
        private double smm;
        private double hmm;
        private double d0mm;
        private double stmm;
        private double display3;
        private double display4;
        private double wt;
        private double hm;
        private double display31;
        private double noholes1;
        private double display1;
        private double lrfdv;
        private double lrfdb;
        private double lrfdc;
        private double asdv;
        private double asdb;
        private double asdc;
        private double vdnkn;
        private double avwcm2;
        private double avfcm2;
        private double i0effmm;
        private double eptw32;
        private double stlimit;
        private double st09d0;
        private double stsubmm;
        private double areashearen;
        private double areashearaisc;
        private double ei;
        private double dlw;
        private double llw;
        private double wuy;
        private double wy;
        private double cb;
        private double lb25;
        private double lb5;
        private double lb75;
        private double llb25;
        private double llb5;
        private double llb75;
        private double datax1;
        private double datax2;
        private double mmaxview;
        private double btf1;
        private double hctw1;
        private double lampf1;
        private double lamrf1;
        private double lampw1;
        private double lamrw1;
        private double ixcm41;
        private double zxcm31;
        private double lampv1;
        private double lamrv1;
        private double cv1;
        private double j0cm41;
        private double factor1;
        private double jcm41;
        private double cwcm61;
        private double sxcm31;
        private double rtscm1;
        private double lpcm1;
        private double e07fy;
        private double jcsxho1;
        private double lrcm1;
        private double awcm21;
        private double mrknm1;
        private double mpknm1;
        private double mnoncompweb;
        private double mnoncompflange;
        private double minltbknm1;
        private double melltbknm1;
        private double sub1;
        private double sub2;
        private double sub3;
        private double fcrmpa1;
        private double mnltbknmwohole;
        private double vnknwoholeen1993;
        private double vnknwoholeaisc;
        private double mnipbknmwoholeen1993;
        private double mnipbknmwoholeaisc;
        private double btf2;
        private double sttftw;
        private double lampf2;
        private double lamrf2;
        private double lampw2;
        private double lamrw2;
        private double zsubxcm3;
        private double lampv2;
        private double lamrv2;
        private double cv2;
        private double factor2;
        private double cwcm62;
        private double lpcm2;
        private double awtcm2;
        private double sub4;
        private double sub5;
        private double sub6;
        private double sub7;
        private double sub8;
        private double sub9;
        private double sub10;
        private double AreaShearENmm2;
        private double vnknwholeen1993;
        private double vnknwholeaisc;
        private double kc;
        private double bataw;
        private double ci1;
        private double lamdalt0bar;
        private double bata;
        private double alfralt;
        private double iycm4x;
        private double sub11;
        private double sub12;
        private double sub13;
        private double compactweb;
        private double compactflange;
        private double s0;
        private double effwidth;
        private double efflength;
        private double aemm2;
        private double klr;
        private double fempa;
        private double fyfe;
        private double phi;
        private double kai;
        private double fcrb;
        private double pnkn;
        private double fcrm;
        private double rg;
        private double yhsubmm;
        private double ah;
        private double smh;
        private double inetcm4;
        private double deflmm;
        private double lh;
        private double afaw;
        private double c1;
        private double c11;
        private double c2;
        private double c3;
        private double usedc;
        private double totaldelfmm;
        private double d0h;
        private double hl;
        private double wyadddeflmm;
        private double wytotaldeflmm;
        private double sub18;
        private double sub19;
        private double sub20;
        private double sub21;
        private double pdeflmm;
        private double padddeflmm;
        private double ptotaldeflmm;
        private double totaldeflmm;
        private double allowdeflmm;
        private double deflectiontotalallow;
        private double sub22;
        private double sub23;
        private double sub24;
        private double dataxii;
        private double FactorLL;
        private double FactorDL;
        private double AllowableInLL;
        private double AllowableInDLLL;
        private double sallLL;
        private double sallDLLL;
        private double sDLLLmax;
        private double SLLmax;
        /// <summary>
        /// Slots 0 to 10 hold the section sizes and properties in database column order, and slots
        /// 13 and 14 hold d0mm and smm. SelectSection reads the section from this array when
        /// Options is 1 and refills it from the database row otherwise.
        /// </summary>
        private double[] ValueDB;
        private int index_H;
        private int index_I;
        private string[] reports;

        public string[] Reports
        {
            get { return reports; }
            set { reports = value; }
        }

        #region exportdesignresult

        private bool process()
        {
            #region Input_Variable
            if (TLtext.Text != "")
            {
                lm = Convert.ToDouble(TLtext.Text);
            }
            else
            {
                lm = 5;
            }
            lmm = lm * 1000;
            // typeanalysis codes: RCode3 gives 0, RCode2 gives 1, RCode1 gives 2. SelectSection
            // treats 2 as the EN 1993 route and everything else as the ASD route.
            if (RCode3.IsChecked == true)
            {
                typeanalysis = 0;
            }
            else if (RCode2.IsChecked == true)
            {
                typeanalysis = 1;
            }
            else if (RCode1.IsChecked == true)
            {
                typeanalysis = 2;
            }
            // Options 1 makes SelectSection read the section from ValueDB and 0 makes it query the
            // database; if neither button is checked the previous value stays.
            if (RSection1.IsChecked == true)
            {
                Options = 0;
            }
            else if (RSection2.IsChecked == true)
            {
                Options = 1;
            }
            // cases 0 builds the diagrams from distributed and point loads; cases 1 interpolates a
            // table of positions, moments and shears.
            if (RLoad1.IsChecked == true)
            {
                cases = 1;
            }
            else if (RLoad2.IsChecked == true)
            {
                cases = 0;
            }
            // Both allowable values are the span divided by the chosen limit index, e.g. lm 6 with
            // an index of 240 gives 0.025.
            sallLL = lm / AllowableInLL;
            sallDLLL = lm / AllowableInDLLL;
            if (cases == 0)
            {
                int c;
                // XLDb is zero-based and the load arrays are one-based, so row c goes to slot c+1.
                // Column 0 is the position, 1 the dead part and 2 the live part of each of the k
                // point loads.
                for (i = 1, c = 0; i <= k; i++, c++)
                {
                    DLp[i] = XLDb[c, 1];
                    llp[i] = XLDb[c, 2];
                    lcase0[i] = XLDb[c, 0];
                }
                // wy and py are the unfactored totals; the factored values wuy and puy below are
                // the ones the diagrams use.
                wy = dlw + llw;
                if (k != 0)
                {
                    for (i = 1; i <= k; i++)
                    {
                        py[i] = DLp[i] + llp[i];
                    }
                }
                else
                {
                    py[0] = 0;
                }
                // All three branches apply the same FactorDL and FactorLL combination, so the
                // factored loads do not differ between design codes.
                if (typeanalysis == 2)
                {
                    wuy = FactorDL * dlw + FactorLL * llw;
                    if (k != 0)
                    {
                        for (i = 1; i <= k; i++)
                        {
                            puy[i] = FactorDL * DLp[i] + FactorLL * llp[i];
                        }
                    }
                    else
                    {
                        puy[0] = 0;
                    }
                }
                else if (typeanalysis == 0)
                {
                    wuy = FactorDL * dlw + FactorLL * llw;
                    if (k != 0)
                    {
                        for (i = 1; i <= k; i++)
                        {
                            puy[i] = FactorDL * DLp[i] + FactorLL * llp[i];
                        }
                    }
                    else
                    {
                        puy[0] = 0;
                    }
                }
                else
                {
                    wuy = FactorDL * dlw + FactorLL * llw;
                    if (k != 0)
                    {
                        for (i = 1; i <= k; i++)
                        {
                            puy[i] = FactorDL * DLp[i] + FactorLL * llp[i];
                        }
                    }
                    else
                    {
                        puy[0] = 0;
                    }
                }
            }
            else
            {
                // The table has q = KDB rows in slots 1 to q: column 0 is the position, 1 the
                // moment and 2 the shear.
                q = KDB;
                for (i = 1; i <= q; i++)
                {
                    lcase1[i] = XSDB[i, 0];
                    mui[i] = XSDB[i, 1];
                    vui[i] = XSDB[i, 2];
                }
            }
            // v stations are spaced by lm/(100+k), so the last one lands on the span end: xii[v] =
            // (k+100)·lm/(100+k) = lm. With k = 2 that is 103 stations 1/102 of the span apart.
            v = k + 101;
            dataxii = lm / (100 + k);
            // Each array has v+1 slots so stations can be numbered 1 to v; slot 0 is never filled
            // here.
            xii = new Double[v + 1];
            Viiw = new Double[v + 1];
            Viip = new Double[v + 1];
            Miiw = new Double[v + 1];
            Miip = new Double[v + 1];
            Mii = new Double[v + 1];
            Vii = new Double[v + 1];
            // Only slot 1 of each array holds the running peak; SelectSection reads Mmaxch[1] and
            // Vmaxch[1].
            Mmaxch = new double[2];
            Vmaxch = new double[2];
            xii[1] = 0;
            Mii[1] = 0;
            Vii[1] = 0;
            Mmaxch[1] = 0;
            Vmaxch[1] = 0;
            if (cases == 0)
            {
                // At x = 0 the uniform-load moment is zero and its shear is the reaction wuy·lm/2.
                Miiw[1] = (wuy * (xii[1] / 2) * (lm - xii[1]));
                Miip[1] = 0;
                Viiw[1] = (wuy * (lm / 2 - xii[1]));

                // The support shear from point loads is the sum of each load times (lm −
                // position)/lm. The k == 1 branch and the loop give the same result, because the
                // loop adds to the zero of the fresh array.
                if (k == 1)
                {
                    Viip[1] = (puy[1] * ((lm - lcase0[1]) / (lm)));
                }
                else
                {
                    for (i = 1; i <= k; i++)
                    {
                        Viip[1] = Viip[1] + (puy[i] * ((lm - lcase0[i]) / lm));
                    }
                }


                Mii[1] = Miiw[1] + Miip[1];
                Vii[1] = Viiw[1] + Viip[1];
                // Peaks are kept as absolute values, so a large negative moment or shear counts as
                // well.
                if (Mmaxch[1] <= Math.Abs(Mii[1]))
                {
                    Mmaxch[1] = Math.Abs(Mii[1]);
                }
                else
                {
                    Mmaxch[1] = Mmaxch[1] * 1;
                }
                if (Vmaxch[1] <= Math.Abs(Vii[1]))
                {
                    Vmaxch[1] = Math.Abs(Vii[1]);
                }
                else
                {
                    Vmaxch[1] = Vmaxch[1] * 1;
                }
            }
            else
            {
                // In table mode the first station takes the first table row without interpolation.
                Mii[1] = mui[1];
                Vii[1] = vui[1];
                if (Mmaxch[1] <= Math.Abs(Mii[1]))
                {
                    Mmaxch[1] = Math.Abs(Mii[1]);
                }
                else
                {
                    Mmaxch[1] = Mmaxch[1] * 1;
                }
                if (Vmaxch[1] <= Math.Abs(Vii[1]))
                {
                    Vmaxch[1] = Math.Abs(Vii[1]);
                }
                else
                {
                    Vmaxch[1] = Vmaxch[1] * 1;
                }
            }



            for (i = 2; i <= v; i++)
            {
                // Stations are built by adding one step to the previous one, so each xii depends
                // on every earlier value.
                xii[i] = xii[i - 1] + dataxii;
                if (cases == 0)
                {
                    // The uniform-load shear changes sign at midspan: with wuy 10 and lm 6 it is
                    // 30 at x = 0, 0 at x = 3 and −30 at x = 6.
                    Viiw[i] = (wuy * (lm / 2 - xii[i]));

                    Viip[i] = 0;
                    for (int g = 1; g <= k; g++)
                    {

                        // Up to the load point a load adds its left reaction P(1 − a/L), and past
                        // it adds −P·a/L. For P 10, a 2, L 6 that is 6.67 before the load and
                        // −3.33 after it.
                        if (xii[i] <= lcase0[g])
                        {
                            Viip[i] = Viip[i] + ((puy[g]) - (((puy[g]) * lcase0[g]) / lm));

                        }
                        else
                        {
                            Viip[i] = Viip[i] - ((puy[g]) * lcase0[g] / lm);
                        }
                    }
                    // The uniform-load moment is wuy·x(L − x)/2, e.g. wuy 10, lm 6 and x 3 give 45
                    // at midspan.
                    Miiw[i] = (wuy * (xii[i] / 2) * (lm - xii[i]));

                    Miip[i] = 0;
                    for (int g = 1; g <= k; g++)
                    {
                        if (xii[i] <= lcase0[g])
                        {
                            // Left of the load the moment is the reaction times x. For P 10, a 2,
                            // L 6 and x 1 this gives 6.67.
                            Miip[i] = Miip[i] + (((puy[g] * 1) - ((lcase0[g] * (puy[g]) * 1) / lm)) * xii[i]);
                        }
                        else

                        {
                            // Right of the load the bracket reduces to a(L − x)/L. For P 10, a 2,
                            // L 6 and x 3 this gives 10·(3 − 1 − 1) = 10.
                            Miip[i] = Miip[i] + (puy[g] * 1) * (xii[i] - ((lcase0[g] * xii[i]) / lm) - ((xii[i]) - lcase0[g]));
                        }
                       
                    }

                    Mii[i] = Miiw[i] + Miip[i];
                    Vii[i] = Viiw[i] + Viip[i];

                    if (Mmaxch[1] <= Math.Abs(Mii[i]))
                    {
                        Mmaxch[1] = Math.Abs(Mii[i]);
                    }
                    else
                    {
                        Mmaxch[1] = Mmaxch[1] * 1;
                    }
                    if (Vmaxch[1] <= Math.Abs(Vii[i]))
                    {
                        Vmaxch[1] = Math.Abs(Vii[i]);
                    }
                    else
                    {
                        Vmaxch[1] = Vmaxch[1] * 1;
                    }
                }
                else
                {
                    // Each station is interpolated linearly between the table rows around it. For
                    // rows (1, 20) and (3, 40), a station at 2 gets 30; an exact hit on a row
                    // position takes that row's values.
                    for (int g = 2; g <= q; g++)
                    {
                        if (xii[i] > lcase1[g - 1] && xii[i] < lcase1[g])
                        {
                            Mii[i] = mui[g - 1] + ((xii[i] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]));
                            Vii[i] = vui[g - 1] + ((xii[i] - lcase1[g - 1]) * (vui[g] - vui[g - 1]) / (lcase1[g] - lcase1[g - 1]));
                        }
                        else if (xii[i] == lcase1[g])
                        {
                            Mii[i] = mui[g];
                            Vii[i] = vui[g];
                        }
                        else
                        {
                            // A station inside no interval keeps the value already in the array,
                            // which is zero for a freshly built array.
                            Mii[i] = Mii[i] * 1;
                            Vii[i] = Vii[i] * 1;
                        }
                        if (Mmaxch[1] <= Math.Abs(Mii[i]))
                        {
                            Mmaxch[1] = Math.Abs(Mii[i]);
                        }
                        else
                        {
                            Mmaxch[1] = Mmaxch[1] * 1;
                        }
                        if (Vmaxch[1] <= Math.Abs(Vii[i]))
                        {
                            Vmaxch[1] = Math.Abs(Vii[i]);
                        }
                        else
                        {
                            Vmaxch[1] = Vmaxch[1] * 1;
                        }
                    }
                }
            }
            // SelectSection filters the database on Mmaxch and Vmaxch, so the diagrams must be
            // complete before it runs.
            if (SelectSection())
            {
                // These methods run only after a section has been chosen, since they work from the
                // fields SelectSection sets.
                SectionProperties();
                LocateStations();
                MarkOpenings();
                StationForces();
                #region calculation_criteria
                // EN 1993 has one check routine; the other two codes first get the moment-gradient
                // factor and then the LRFD or ASD check.
                if (typeanalysis == 2)
                {
                    CheckEN1993();
                }
                else
                {
                    // The moment-gradient step is skipped when the unbraced length is zero, and
                    // its source follows the load input mode.
                    if (lbm > 0)
                    {
                        if (cases == 1)
                        {
                            MomentGradientFromTable();
                        }
                        else
                        {
                            MomentGradientFromLoads();
                        }
                    }
                    if (typeanalysis == 0)
                    {
                        CheckAISCLRFD();
                    }
                    else
                    {
                        CheckAISCASD();
                    }
                }

                // Deflection, GoverningUtilization, UtiCheck and comment run after the
                // code-specific checks, in this order.
                Deflection();
                GoverningUtilization();
                UtiCheck();
                comment();
                #endregion calculation_criteria
                // The condition reduces to display3 < d0mm. With display3 525 and d0mm 300 no
                // message is shown. The message is only a warning, and process still returns true.
                if ((display3 - d0mm / 2) < (0.5 * d0mm))
                {
                    MessageBox.Show("The distant between beam's support and the first opening is less then opening dia. As restricted by the code, the first and the last opening should be closed.");
                }
            }
            else
            {
                // When no section fits, the canvas and the project fields are cleared and the
                // caller gets false.
                canGraph.Children.Clear();
                new_project_clear();
                return false;
            }
            #endregion Input_Variable
            return true;
        }
        #endregion

        #region checking

        private bool SelectSection()
        {
            // Material constants and the deflection index are reset on every call, so earlier
            // values never carry over.
            empa = 210000;
            gmpa = 80770;
            allowabledeflectionindex = 240;

            #region SelectionDesign
            #region cb
            // The combo text sets lbm as a share of the span, e.g. "L/4" with lm 6 gives 1.5. A
            // text that matches none of the cases leaves lbm unchanged.
            ComboBoxItem Ch = CLength.SelectedItem as ComboBoxItem;
            string s = Ch.Content.ToString();
            if (s == "0")
            {
                lbm = 0;
            }
            else if (s == "L")
            {
                lbm = lm;
            }
            else if (s == "L/2")
            {
                lbm = lm / 2;
            }
            else if (s == "L/3")
            {
                lbm = lm / 3;
            }
            else if (s == "L/4")
            {
                lbm = lm / 4;
            }
            else if (s == "L/5")
            {
                lbm = lm / 5;
            }
            else if (s == "L/6")
            {
                lbm = lm / 6;
            }
            else if (s == "L/7")
            {
                lbm = lm / 7;
            }
            else if (s == "L/8")
            {
                lbm = lm / 8;
            }
            else if (s == "L/9")
            {
                lbm = lm / 9;
            }
            else if (s == "L/10")
            {
                lbm = lm / 10;
            }
            #endregion cb
            // The user-defined path reads ValueDB slots 0 to 10, 13 and 14 and derives both ratios
            // from them. Slots 11 and 12 are not read here.
            if (Options == 1)//userdefined
            {
                hmm = 0;
                weight = ValueDB[0];
                dmm = ValueDB[1];
                bfmm = ValueDB[2];
                twmm = ValueDB[3];
                tfmm = ValueDB[4];
                rmm = ValueDB[5];
                acm2 = ValueDB[6];
                ixcm4 = ValueDB[7];
                iycm4 = ValueDB[8];
                rxcm = ValueDB[9];
                rycm = ValueDB[10];
                d0mm = ValueDB[13];
                smm = ValueDB[14];
                ratiod0dmm = d0mm / dmm;
                ratiosd0 = smm / d0mm;
            }
            else//database
            {
                // hmm is cleared here and set again from the opening geometry further down.
                hmm = 0;
                tpl_H = 1;
                string sqlStr = "";

                if (typeanalysis == 2)//EN1993-LSFD
                {

                    // Above these fixed peak values no query runs and the method returns false
                    // right away. The EN and ASD paths differ only in the shear limit and in which
                    // capacity columns the query compares.
                    if (Mmaxch[1] > 6015.66 || Vmaxch[1] > 1859.662)
                    {
                        MessageBox.Show("Sections in database cannot resist the input load");
                        return false;
                    }
                    sqlStr = "select * from tbl_H where EN_Mn > ?  AND  EN_Vn > ?  ORDER BY H_NUMBER DESC ";
                }
                else//ASD
                {
                    if (Mmaxch[1] > 6015.66 || Vmaxch[1] > 1514.076)
                    {
                        MessageBox.Show("Sections in database cannot resist the input load");
                        return false;
                    }
                    sqlStr = "select * from tbl_H where AISC_Mn > ? AND  AISC_Vn > ? ORDER BY H_NUMBER DESC ";
                }

                // OleDb binds "?" markers by position, so the moment value must be added before
                // the shear value; the parameter names play no part.
                cmd.CommandText = sqlStr;
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@Mn", Mmaxch[1]);
                cmd.Parameters.AddWithValue("@Vn", Vmaxch[1]);
                con.Open();
                dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    int i1 = 0;
                    // Rows come sorted by H_NUMBER descending, and the counter stops the loop
                    // after the first row, so only that one row is used. With no matching row the
                    // body never runs.
                    while (dr.Read() && i1 < 1)
                    {
                        #region database

                        weight = Convert.ToDouble(dr[2].ToString());
                        dmm = Convert.ToDouble(dr[3].ToString());
                        bfmm = Convert.ToDouble(dr[4].ToString());
                        twmm = Convert.ToDouble(dr[5].ToString());
                        tfmm = Convert.ToDouble(dr[6].ToString());
                        rmm = Convert.ToDouble(dr[7].ToString());

                        acm2 = Convert.ToDouble(dr[8].ToString());
                        ixcm4 = Convert.ToDouble(dr[9].ToString());
                        iycm4 = Convert.ToDouble(dr[10].ToString());
                        rxcm = Convert.ToDouble(dr[11].ToString());
                        rycm = Convert.ToDouble(dr[12].ToString());

                        vdb = dr[1].ToString();

                        // Database sections get fixed ratios: opening diameter equal to depth and
                        // spacing 1.5 times it, e.g. dmm 300 gives d0mm 300 and smm 450.
                        ratiod0dmm = 1;
                        ratiosd0 = 1.5;
                        d0mm = ratiod0dmm * dmm;
                        smm = ratiosd0 * d0mm;
                        // ValueDB is rebuilt from the row with each value rounded to two decimals,
                        // and slots 13 and 14 get the derived d0mm and smm. This matches the
                        // layout the user-defined path reads.
                        ValueDB = new double[25];

                        ValueDB[0] = Math.Round(Convert.ToDouble(dr[2].ToString()), 2);
                        ValueDB[1] = Math.Round(Convert.ToDouble(dr[3].ToString()), 2);
                        ValueDB[2] = Math.Round(Convert.ToDouble(dr[4].ToString()), 2);
                        ValueDB[3] = Math.Round(Convert.ToDouble(dr[5].ToString()), 2);
                        ValueDB[4] = Math.Round(Convert.ToDouble(dr[6].ToString()), 2);
                        ValueDB[5] = Math.Round(Convert.ToDouble(dr[7].ToString()), 2);
                        ValueDB[6] = Math.Round(Convert.ToDouble(dr[8].ToString()), 2);
                        ValueDB[7] = Math.Round(Convert.ToDouble(dr[9].ToString()), 2);
                        ValueDB[8] = Math.Round(Convert.ToDouble(dr[10].ToString()), 2);
                        ValueDB[9] = Math.Round(Convert.ToDouble(dr[11].ToString()), 2);
                        ValueDB[10] = Math.Round(Convert.ToDouble(dr[12].ToString()), 2);
                        ValueDB[11] = Math.Round(Convert.ToDouble(dr[13].ToString()), 2);
                        ValueDB[12] = Math.Round(Convert.ToDouble(dr[14].ToString()), 2);
                        ValueDB[13] = d0mm;
                        ValueDB[14] = smm;
                        // The user and by fields are reset to the same fixed ratios, so they match
                        // the geometry just derived.
                        userD0Ratio = 1;

                        userSRatio = 1.5;
                        userD0mm = d0mm;
                        userSmm = smm;
                        byD0Ratio = 1;
                        byD0mm = 0;
                        bySRatio = 1;
                        bySmm = 0;
                        i1++;

                        #endregion
                    }
                }
                // The reader and the connection are closed before the connection is used again.
                dr.Close();
                cmd.Parameters.Clear();
                con.Close();
            }
            #endregion
            // Resistance and safety factors and the kv constants are fixed here for every section.
            lrfdv = 0.9;
            lrfdb = 0.9;
            lrfdc = 0.9;
            asdv = 1.67;
            asdb = 1.67;
            asdc = 1.67;
            kvhsect = 5;
            kvtsect = 1.2;
            vdnkn = 0;
            // The button order does not follow the grade numbers: RSteel3 gives grade 2 and
            // RSteel2 gives grade 3. With no button checked the previous grade stays.
            if (RSteel1.IsChecked == true)
            {

                steelgrade = 1;
                fSteelGrade = "SM400";
            }
            else if (RSteel3.IsChecked == true)
            {

                steelgrade = 2;
                fSteelGrade = "SM490";
            }
            else if (RSteel2.IsChecked == true)
            {

                steelgrade = 3;
                fSteelGrade = "SM520";
            }
            else if (RSteel4.IsChecked == true)
            {

                steelgrade = 4;
                fSteelGrade = "SM570";
            }

            // Each grade has two yield values split at 16 mm flange thickness, the thicker flange
            // getting 10 MPa less. Grade 2 with tfmm 20 gives 315. Any grade other than 1 to 3
            // takes the last pair.
            if (steelgrade == 1)
            {
                if (tfmm <= 16)
                {
                    fympa = 245;

                }
                else
                {
                    fympa = 235;
                }
            }
            else if (steelgrade == 2)
            {
                if (tfmm <= 16)
                {
                    fympa = 325;

                }
                else
                {
                    fympa = 315;
                }
            }
            else if (steelgrade == 3)
            {
                if (tfmm <= 16)
                {
                    fympa = 365;
                }
                else
                {
                    fympa = 355;

                }
            }
            else
            {
                if (tfmm <= 16)
                {
                    fympa = 460;
                }
                else
                {
                    fympa = 450;
                }
            }
            #region calculation
            // wt converts weight with g = 9.81 and divides by 1000, giving kN/m as the inline
            // comment states.
            lbcm = lbm * 100;
            wt = weight * 9.81 / 1000;//kN / m
            // e is the circle's sagitta over the chord s − d0. With d0mm 300 and smm 450 the chord
            // half is 75, the root is 129.9 and e is 20.1, so hmm is 429.9 and stmm 64.95. If smm
            // exceeds 2·d0mm the root is of a negative number and the result is NaN.
            e = d0mm / 2 - Math.Pow((Math.Pow((d0mm / 2), 2) - Math.Pow(((smm - d0mm) / 2), 2)), 0.5);//mm
            hmm = dmm + d0mm / 2 - e;//mm
            stmm = (hmm - d0mm) / 2;//mm //h2
            s0 = smm - d0mm;
            // A zero spacing gives display1, display2 and display3 of 0 and noholes of −1.
            if (smm == 0)//mm
            {
                display1 = 0;
            }
            else
            {
                display1 = lmm / smm;
            }

            if (display1 == 0)
            {
                display2 = 0;
            }
            else
            {
                display2 = (int)display1;
            }

            // Truncating the span over spacing and subtracting one gives the opening count, e.g.
            // lmm 6000 and smm 450 give 13.33, then 13, then 12 openings.
            noholes = display2 - 1;
            if (display1 == 0)
            {
                display3 = 0;
            }
            else

            {
                // display3 is half the length left after noholes − 1 spacings. In the same example
                // that is (6000 − 450·11)/2 = 525 at each end.
                display3 = (lm * 1000 - smm * (noholes - 1)) / 2;
            }
            hm = hmm / 1000;
            display31 = noholes / 2.0;
            // Integer division matches the /2.0 value only for an even count, so even counts give
            // numloc 0 and n = noholes + 3, e.g. 12 gives 15. Odd counts give n = noholes + 2,
            // e.g. 11 gives 13.
            if ((noholes / 2) == display31)
            {
                numloc = 0;
            }
            else
            {
                numloc = 1;
            }
            if (numloc == 0)
            {
                n = noholes + 3;
            }
            else
            {
                n = noholes + 2;
            }

            // The inertia adds the flanges and the web depth left after 2·tf and 0.9·d0, then
            // divides by 10^4 to turn mm⁴ into cm⁴.
            iycm4x = (((2 * tfmm * (Math.Pow(bfmm, 3))) + ((Math.Pow(twmm, 3)) * (hmm - (2 * tfmm) - (0.9 * d0mm)))) / 12) / Math.Pow(10, 4);//cm4
            // ei is √(235/fy), so fy 235 gives 1.0 and fy 325 gives about 0.850.
            ei = Math.Pow(235 / fympa, 0.5);//Non Dimension
            i0effmm = 0.7 * d0mm;

            eptw32 = 32 * twmm * ei;
            st09d0 = (hmm - 0.9 * d0mm) / 2;
            // When 32·tw·ei exceeds 0.7·d0 the root would be of a negative number, so st09d0 is
            // used instead. When the two are exactly equal the division gives infinity, but the
            // next step then takes st09d0, so that value is never used.
            if ((1 - Math.Pow((32 * twmm * ei / i0effmm), 2)) < 0)
            {
                stlimit = st09d0;
            }
            else
            {
                stlimit = 10 * twmm * ei / (Math.Pow((1 - Math.Pow((32 * twmm * ei / i0effmm), 2)), 0.5)) + tfmm;//mm //th2l
            }
            // stsubmm is st09d0 when 0.7·d0 is at most 32·tw·ei, and otherwise the smaller of
            // st09d0 and stlimit. For tw 8, ei 0.85 and d0 300, 210 ≤ 217.6 gives st09d0, which is
            // 79.95 for hmm 429.9.
            if (i0effmm <= eptw32)
            {
                stsubmm = st09d0;
            }
            else if (st09d0 < stlimit)
            {
                stsubmm = st09d0;
            }
            else
            {
                stsubmm = stlimit;
            }
            #endregion calculation
            // Once the database step succeeds the method always returns true, even when the
            // geometry above gives NaN or a negative opening count.
            return true;
        }

        #endregion
    }
}
