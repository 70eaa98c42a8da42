/*
 * Computes the net second moment of area of the holed section and the beam's deflections under the
 * uniform load and the point loads, both at midspan and at each station. It turns per-opening
 * utilization ratios and failure modes into a design message and button states, and draws the beam
 * elevation on canGraph. BAnalyse_Click drives a run: InputClear zeroes the shared result arrays,
 * process() runs, and then each view is drawn, saved as an image and redrawn. All methods share
 * the window's fields: dimensions in mm, span and load positions in m, point loads indexed 1..k,
 * stations 1..n and openings 1..noholes. Deflection adds onto DLLLDeflectionp and LLDeflectionp
 * entries that only InputClear resets here.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Media;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Shapes;
namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region deflection_comment_draw
        /// <summary>
        /// Builds inetcm4 from the section first. It then finds the midspan deflection from the
        /// line load wy and from the point loads py at lcase0, raises each by the opening factor
        /// 0.47·noholes·(d0/h)²·(h/L), and compares the sum with span/allowabledeflectionindex. A
        /// second pass over the n stations X fills deflection profiles for the factored,
        /// dead-plus-live and live loads, and tracks their peaks in sDLLLmax, SLLmax, maxdeflecmm
        /// and Ratiototalallowmax[1].
        /// </summary>
        private void Deflection()
        {
            //Link strengh or Deflection of beam
            sDLLLmax = 0.0;
            // Peaks are reset so each call reports only its own maxima. Ratiototalallowmax is
            // reallocated, and only its element 1 is written below.
            SLLmax = 0.0;
            Ratiototalallowmax = new double[2];
            //----------------------------------------------------
            // bfmm=Width of the cellular beam's top and bottom flange mm)
            // tfmm=Thickness of the cellular beam's top and bottom flange (mm)
            // stmm=Cellular beam's Tee depth (mm)
            // twmm=Thickness of the cellular beam's web (mm)
            // hmm=Overall dept of the beam(mm)
            // wy=Uniformly distributed load on beam (kN/m^2)=(kN/m)
            // lm=Span of cellular(m)=(Lb)
            // empa=Modulus of elasticity(MPa)
            //inetcm4=Net moment of intertia of the cellular beam's cross setion at failure path (cm^4)
            // slmm=Radius of transition zone between a circular opening and the beam web (mm)
            // d0mm=Diameter of circular openings (mm)
            //---------------------------
            sub18 = bfmm / 12 * Math.Pow(tfmm, 3);
            // Parallel-axis term of one flange: its area times the square of the distance (h −
            // tf)/2 from the flange centroid to mid-depth.
            sub19 = bfmm * tfmm * Math.Pow(((hmm - tfmm) / 2), 2);
            // Clear web between the flanges; sub21 then removes the web strip of height d0 lost at
            // an opening, so inetcm4 is the section through the centre of a hole.
            sub20 = twmm / 12 * Math.Pow((hmm - 2 * tfmm), 3);
            sub21 = twmm / 12 * Math.Pow(d0mm, 3);
            // Dividing mm⁴ by 10⁴ gives cm⁴. Example: bf 200, tf 12, h 600, tw 8, d0 400 give
            // sub18 28 800, sub19 207 446 400, sub20 127 401 984 and sub21 ≈ 42 666 667, so
            // inetcm4 ≈ (2·207 475 200 + 127 401 984 − 42 666 667)/10⁴ ≈ 49 969.
            inetcm4 = ((2 * (sub18 + sub19)) + sub20 - sub21) / Math.Pow(10, 4);
            //---------------------------
            deflmm = (((5 * wy / 384) * Math.Pow(lm, 4)) * Math.Pow(10, 8)) / (empa * inetcm4);
            //---------------------------
            lh = lm * 1000 / hmm;
            afaw = (2 * bfmm * tfmm) / (twmm * (hmm - 2 * tfmm));
            // The three coefficients are linear in s/d0, L/h and Af/Aw; the chain below picks one
            // of them, or 0.
            c11 = 0.101 + 0.486 * (smm / d0mm) + 0.014 * lh - 0.09 * afaw;
            // Cap at 1: c11 of 1.3 gives c1 = 1, while 0.8 is kept.
            if (c11 < 1.0)
                c1 = c11;
            else
                c1 = 1;
            c2 = -0.034 + 0.404 * (smm / d0mm) + 0.039 * lh - 0.139 * afaw;
            c3 = -1.583 + 1.692 * (smm / d0mm) + 0.04 * lh - 0.163 * afaw;
            //---------------------------
            if (lh > 12)
            {
                // Tests run in order, so L/h above 12 takes c1 whatever s/d0 is. Otherwise L/h
                // under 7 or s/d0 under 1.1 gives 0. Boundary values fall through: L/h of exactly
                // 12 reaches the s/d0 tests, and s/d0 of exactly 1.2 takes c3. Example: L/h 8 with
                // s/d0 1.15 gives c3, and with s/d0 1.25 gives c2.
                usedc = c1;
            }
            else if (lh < 7)
            {
                usedc = 0;
            }
            else if ((smm / d0mm) < 1.1)
            {
                usedc = 0;
            }
            else if ((smm / d0mm) > 1.2)
            {
                usedc = c2;
            }
            else
            {
                usedc = c3;
            }
            //---------------------------
            d0h = (d0mm / hmm);
            // Both ratios are dimensionless; the span is turned into mm to match hmm. Example: d0
            // 400, h 600 and L 6 m give d0h ≈ 0.667 and hl = 0.1.
            hl = hmm / (lm * 1000);
            // Opening allowance as a fraction of the plain-web deflection: with 10 holes and the
            // ratios above, 0.47·10·0.444·0.1 ≈ 0.209, so about 21% is added.
            wyadddeflmm = 0.47 * noholes * Math.Pow(d0h, 2) * hl * deflmm;
            wytotaldeflmm = deflmm + wyadddeflmm;
            // Point loads are summed over entries 1..k of py and lcase0; index 0 is not read.
            pdeflmm = 0;
            for (i = 1; i <= k; i++)
            {
                // The load position is compared with midspan as it is, so a load at 3.7 m on a 7 m
                // span takes the first branch.
                if (lm / 2 > 0 && lm / 2 < lcase0[i])
                {
                    // Load beyond midspan, so midspan lies left of it: Pb x (L^2 - b^2 - x^2)/(6LEI)
                    // at x = L/2, with the same 10^8 unit factor as the uniform-load formula.
                    pdeflmm = pdeflmm + py[i] * (lm - lcase0[i]) * 0.5 * lm / (6 * lm * empa * inetcm4 / Math.Pow(10, 8)) * (Math.Pow(lm, 2) - Math.Pow(0.5 * lm, 2) - Math.Pow((lm - lcase0[i]), 2));
                }
                else
                {
                    // Load at or left of midspan: Pb/(6LEI) (L/b (x - a)^3 + (L^2 - b^2) x - x^3) at
                    // x = L/2.
                    pdeflmm = pdeflmm + py[i] * (lm - lcase0[i]) / (6 * lm * empa * inetcm4 / Math.Pow(10, 8)) * (lm / (lm - lcase0[i]) * Math.Pow((0.5 * lm - lcase0[i]), 3) + 0.5 * lm * (Math.Pow(lm, 2) - Math.Pow((lm - lcase0[i]), 2)) - Math.Pow(0.5 * lm, 3));
                }
            }
            // Same opening factor as for the line load, applied to the summed point-load
            // deflection.
            padddeflmm = 0.47 * noholes * Math.Pow(d0h, 2) * hl * pdeflmm;
            ptotaldeflmm = pdeflmm + padddeflmm;
            totaldeflmm = wytotaldeflmm + ptotaldeflmm;
            //---------------------------
            allowdeflmm = lm * 1000 / allowabledeflectionindex;
            // A ratio above 1 means the midspan total exceeds the allowed value.
            deflectiontotalallow = totaldeflmm / allowdeflmm;
            //-------------Maximum Deflection in (i) step from (0 to lm)---------
            maxdeflecmm = 0;
            // Stations X[1..n] are in m. The line-load deflection at x is w·x·(L³ − 2Lx² +
            // x³)/(24EI) with the same 10⁸ unit factor; at x = L/2 it reduces to the 5wL⁴/384EI
            // midspan value.
            for (i = 1; i <= n; i++)
            {
                wdeflecmm[i] = wy * Math.Pow(10, 8) * X[i] * (Math.Pow(lm, 3) - 2 * lm * Math.Pow(X[i], 2) + Math.Pow(X[i], 3)) / (24 * empa * inetcm4);
                // The same shape is used for the dead-plus-live line load dlw + llw and for the
                // live line load llw alone.
                DLLLDeflectionw[i] = (dlw + llw) * Math.Pow(10, 8) * X[i] * (Math.Pow(lm, 3) - 2 * lm * Math.Pow(X[i], 2) + Math.Pow(X[i], 3)) / (24 * empa * inetcm4);
                LLDeflectionw[i] = llw * Math.Pow(10, 8) * X[i] * (Math.Pow(lm, 3) - 2 * lm * Math.Pow(X[i], 2) + Math.Pow(X[i], 3)) / (24 * empa * inetcm4);
                //DLLLDeflectionp=0 & LLDeflectionp=0
                if (i == 1)
                {

                    // Station 1 is set to zero without evaluating the point-load formulas.
                    pdeflecmm[1] = 0.0;
                    DLLLDeflectionp[1] = 0.0;
                    LLDeflectionp[1] = 0.0;
                }
                else
                {
                    // Only pdeflecmm is reset per station. DLLLDeflectionp and LLDeflectionp add
                    // onto whatever their entries hold, so they rely on InputClear having zeroed
                    // them before the run.
                    pdeflecmm[i] = 0.0;
                    for (g = 1; g <= k; g++)
                    {
                        // Station left of the load (0 < x < a): P·b·x·(L² − b² − x²)/(6LEI) with b
                        // = L − a, the bracket being written as 2La − a² − x². Example: L 6, a 4,
                        // x 2 give 48 − 16 − 4 = 28, the same as 36 − 4 − 4.
                        if (X[i] > 0 && X[i] < lcase0[g])
                        {
                            sub22 = 6 * lm * empa * inetcm4;
                            pdeflecmm[i] = pdeflecmm[i] + (lm - lcase0[g]) * (py[g] * X[i]) * (-Math.Pow(lcase0[g], 2) + 2 * lm * lcase0[g] - Math.Pow(X[i], 2)) / (sub22) * Math.Pow(10, 8);
                            DLLLDeflectionp[i] = DLLLDeflectionp[i] + (lm - lcase0[g]) * ((DLp[g] + llp[g]) * X[i]) * (-Math.Pow(lcase0[g], 2) + 2 * lm * lcase0[g] - Math.Pow(X[i], 2)) / (sub22) * Math.Pow(10, 8);
                            LLDeflectionp[i] = LLDeflectionp[i] + (lm - lcase0[g]) * (llp[g] * X[i]) * (-Math.Pow(lcase0[g], 2) + 2 * lm * lcase0[g] - Math.Pow(X[i], 2)) / (sub22) * Math.Pow(10, 8);
                        }
                        else
                        {
                            // Station at or right of the load: P·a·(L − x)·(2Lx − a² − x²)/(6LEI),
                            // written as the subtraction of the negated bracket. At x = a both
                            // branches give 2Pa²b²/(6LEI), so the profile is continuous.
                            sub23 = 6 * lm * empa * inetcm4;
                            pdeflecmm[i] = pdeflecmm[i] - lcase0[g] * py[g] * (lm - X[i]) * (Math.Pow(lcase0[g], 2) + Math.Pow(X[i], 2) - 2 * lm * X[i]) / (sub23) * Math.Pow(10, 8);
                            DLLLDeflectionp[i] = DLLLDeflectionp[i] - lcase0[g] * (DLp[g] + llp[g]) * (lm - X[i]) * (Math.Pow(lcase0[g], 2) + Math.Pow(X[i], 2) - 2 * lm * X[i]) / (sub23) * Math.Pow(10, 8);
                            LLDeflectionp[i] = LLDeflectionp[i] - lcase0[g] * llp[g] * (lm - X[i]) * (Math.Pow(lcase0[g], 2) + Math.Pow(X[i], 2) - 2 * lm * X[i]) / (sub23) * Math.Pow(10, 8);
                        }
                    }
                }
                // Profile without the opening allowance.
                totaldeflectionii[i] = wdeflecmm[i] + pdeflecmm[i];
                //--------------------------
                Addedeflecmm[i] = 0.47 * noholes * Math.Pow(d0h, 2) * hl * wdeflecmm[i] + 0.47 * noholes * Math.Pow(d0h, 2) * hl * pdeflecmm[i];
                // Equals (1 + factor) times the plain deflection at this station.
                alldeflecmm[i] = wdeflecmm[i] + 0.47 * noholes * Math.Pow(d0h, 2) * hl * wdeflecmm[i] + pdeflecmm[i] + 0.47 * noholes * Math.Pow(d0h, 2) * hl * pdeflecmm[i];
                //--------------------------
                DLLLDeflection[i] = DLLLDeflectionw[i] + DLLLDeflectionp[i] + (DLLLDeflectionw[i] + DLLLDeflectionp[i]) * (0.47 * noholes * Math.Pow(d0h, 2) * hl);
                LLDeflection[i] = LLDeflectionw[i] + LLDeflectionp[i] + (LLDeflectionw[i] + LLDeflectionp[i]) * (0.47 * noholes * Math.Pow(d0h, 2) * hl);
                //---------- Find Max DLLLDeflection ----- Max DLLLDeflection... Max LLDeflection ( MAX ค่าน้อย หรือ ติดลบ)
                if (Math.Abs(DLLLDeflection[i]) >= sDLLLmax)
                {
                    // Peaks are taken by magnitude, so an upward, negative deflection can set
                    // them.
                    sDLLLmax = Math.Abs(DLLLDeflection[i]);
                }
                else
                {
                    sDLLLmax = sDLLLmax * 1;
                }
                if (Math.Abs(LLDeflection[i]) >= SLLmax)
                {
                    SLLmax = Math.Abs(LLDeflection[i]);
                }
                else
                {
                    SLLmax = SLLmax * 1;
                }
                //--------------------------
                if (maxdeflecmm > alldeflecmm[i])
                {
                    maxdeflecmm = maxdeflecmm * 1;
                }
                else
                {
                    // maxdeflecmm compares signed values starting from 0, so it never holds a
                    // negative value.
                    maxdeflecmm = alldeflecmm[i];
                }
                // Each station is checked against the same allowed deflection as midspan.
                deflectiontotalallow2[i] = alldeflecmm[i] / allowdeflmm;
                // Keeps the largest signed ratio, starting from the 0 the array was allocated
                // with.
                if (Ratiototalallowmax[1] <= deflectiontotalallow2[i])
                {
                    Ratiototalallowmax[1] = deflectiontotalallow2[i];
                }
                else
                {
                    Ratiototalallowmax[1] = Ratiototalallowmax[1] * 1;
                }
            }
        }
        /// <summary>
        /// Sets four flags from Utilization and Mode for openings 1..noholes. c[0] means all pass,
        /// c[1] means a failing opening in mode 1, c[2] in mode 2 or 3, and c[3] in mode 4, 5 or 6.
        /// When typeanalysis is 0 or 1 and compactflange ≤ 0, a refusal is written and the export,
        /// CAD and close buttons are disabled; otherwise commentChecK writes the verdict.
        /// </summary>
        private void comment()
        {
            //-----==== Comment ====----
            int[] c = new int[4] { 0, 0, 0, 0 };
            // t counts openings whose ratio is strictly below 1.
            int t = 0;
            for (int i = 1; i <= noholes; i++)
            {
                if (Utilization[i] < 1)
                {
                    t = t + 1;
                }
            }
            // c[0] is set only when every opening is below 1. A ratio of exactly 1 neither passes
            // nor sets a failure flag, so all four flags can stay 0. With noholes 0 the loop is
            // empty and this test holds.
            if (t == noholes)
            {
                c[0] = 1;
            }
            else
            {
                // Several flags can be set together, one per failing mode group; a failing opening
                // whose mode is outside 1–6 sets none.
                for (int i = 1; i <= noholes; i++)
                {
                    if (Utilization[i] > 1 && Mode[i] == 1)
                    {
                        c[1] = 1;
                        c[0] = 0;
                    }
                    else if (Utilization[i] > 1 && (Mode[i] == 2 || Mode[i] == 3))
                    {
                        c[2] = 1;
                        c[0] = 0;
                    }
                    else if (Utilization[i] > 1 && (Mode[i] == 4 || Mode[i] == 5 || Mode[i] == 6))
                    {
                        c[3] = 1;
                        c[0] = 0;
                    }
                }
            }

            int CountPercenSome = 0;
            // Unlike t, this counts every entry from index 1 to the end of the array, not only
            // 1..noholes.
            for (int i = 1; i < Utilization.Length; i++)
            {
                if (Utilization[i] > 1)
                {
                    CountPercenSome = CountPercenSome + 1;
                }
            }
            //---------------- AISC --------------
            if (typeanalysis == 1 || typeanalysis == 0)
            {
                // A non-compact flange overrides any utilization result.
                if (compactflange <= 0)
                {
                    // Setting Text to empty removes earlier inlines before the new message is
                    // added.
                    txtComment2.Text = "";
                    txtComment2.Foreground = Brushes.Red;
                    txtComment2.Inlines.Add("The flange is not compact. The program cannot design this section for AISC code. Vierendeel failure cannot be checked.\n");
                    BExport.IsEnabled = false;
                    BCAD.IsEnabled = false;
                    BClose.IsEnabled = false;
                }
                else
                {
                    commentChecK(CountPercenSome, c);
                }
            }
            else
            {
                commentChecK(CountPercenSome, c);
            }

        }
        /// <summary>
        /// Writes the verdict into txtComment2 and sets the buttons. Failing openings at or above
        /// 30% of noholes give one red "increase section" line. Otherwise each set flag appends its
        /// own line, and since Foreground applies to the whole block, the text ends red if any
        /// failure flag is set.
        /// </summary>
        private void commentChecK(int CountPercenSome, int[] c)
        {
            // Example: noholes 10 needs 3 failing openings (3 ≥ 3.0) for this branch, while 2 go
            // on to the per-mode lines. With noholes 0 and no failures, 0 ≥ 0 also takes this
            // branch.
            if (CountPercenSome >= 0.3 * noholes)
            {
                txtComment2.Text = "";
                txtComment2.Foreground = Brushes.Red;
                txtComment2.Inlines.Add("Increase beam section\n");
                BExport.IsEnabled = false;
                BCAD.IsEnabled = false;
                BClose.IsEnabled = false;
            }
            else
            {
                txtComment2.Text = "";
                txtComment2.Foreground = Brushes.Blue;
                // c[0] never occurs with a failure flag, because comment() clears c[0] whenever it
                // sets one.
                if (c[0] == 1)
                {
                    txtComment2.Foreground = Brushes.Blue;
                    txtComment2.Inlines.Add("Beam section satisfied\n");
                    // A tee shallower than tf + 30 mm adds a note; tf 12 mm needs at least 42 mm.
                    // The verdict and the enabled buttons stay as passed.
                    if (stmm < tfmm + 30)
                    {
                        txtComment2.Foreground = Brushes.Blue;
                        txtComment2.Inlines.Add("Tee depth of the cellular beam is " + Convert.ToInt32(stmm) + " mm." + "It should not be less than " + Convert.ToInt32(tfmm + 30) + " mm based on SCI P355.\n");
                    }
                    c[0] = 0;
                    BExport.IsEnabled = true;
                    BCAD.IsEnabled = true;
                    BClose.IsEnabled = true;
                }
                // Mode 1 failures disable export, CAD and close.
                if (c[1] == 1)
                {
                    txtComment2.Foreground = Brushes.Red;
                    txtComment2.Inlines.Add("Increase beam section\n");
                    BExport.IsEnabled = false;
                    BCAD.IsEnabled = false;
                    BClose.IsEnabled = false;
                    c[1] = 0;
                }
                // Mode 2/3 and mode 4–6 failures only add advice and enable BClose; BExport and
                // BCAD keep whatever state they had before this call.
                if (c[2] == 1)
                {
                    txtComment2.Foreground = Brushes.Red;
                    txtComment2.Inlines.Add("Decrease opening diameter do(mm)\n");
                    c[2] = 0;
                    BClose.IsEnabled = true;
                }
                if (c[3] == 1)
                {
                    txtComment2.Foreground = Brushes.Red;
                    txtComment2.Inlines.Add("Increase opening spacing s(mm)\n");
                    c[3] = 0;
                    BClose.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Packs each opening with Utilization above 1 into IndexU (its index) and UtiU (its ratio)
        /// from position 0, leaving the number found in Count. Only the first Count slots are
        /// written, so both arrays need at least that many.
        /// </summary>
        private void UtiCheck()
        {
            Count = 0;
            for (int i = 1; i < Utilization.Length; i++)
            {
                if (Utilization[i] > 1.0)
                {
                    IndexU[Count] = i;
                    UtiU[Count] = Utilization[i];
                    Count++;
                }
            }
        }
        // Event Click Analyse button
        private void BAnalyse_Click(object sender, RoutedEventArgs e)
        {
            // An empty span text stops the run before any state changes.
            if (TLtext.Text == "")
            {
                MessageBox.Show("Beam Length not empty.");
            }
            else
            {
                // InputClear runs before process() so the result arrays start from zero for this
                // run.
                btnCloseCheck = 0;
                analyse_check1 = 1;
                CountRun = 1;
                analyse_check++;
                InputClear();
                bool check = process();
                if (check == true)
                {
                    // The two radio branches differ only in the final redraw, which leaves the
                    // canvas showing the selected view. With neither checked, nothing is drawn.
                    if (RLoadMV.IsChecked == true)
                    {
                        RLoadMV.IsChecked = true;
                        int t = 0;
                        for (int i = 1; i < Utilization.Length; i++)
                        {
                            if (Utilization[i] > 1)
                            {
                                t = t + 1;
                            }
                        }
                        // Any failing opening keeps export and CAD off. With none, the same
                        // compact-flange rule as comment() decides, and the file buttons are
                        // enabled only on this path.
                        if (t > 0)
                        {
                            BExport.IsEnabled = false;
                            BCAD.IsEnabled = false;
                        }
                        else
                        {
                            if (typeanalysis == 1 || typeanalysis == 0)
                            {
                                if (compactflange <= 0)
                                {
                                    BExport.IsEnabled = false;
                                    BCAD.IsEnabled = false;
                                    BClose.IsEnabled = false;
                                }
                                else
                                {
                                    BExport.IsEnabled = true;
                                    BCAD.IsEnabled = true;
                                }
                            }
                            else
                            {
                                BExport.IsEnabled = true;
                                BCAD.IsEnabled = true;
                            }
                            SaveFile.IsEnabled = true;
                            OpenFile.IsEnabled = true;
                            AddNewFile.IsEnabled = true;
                        }
                        //-------create pic LoadMV--------------
                        DrawAnalyse();
                        GrapPlot();
                        // SaveCanvas captures canGraph as it stands, so each view must be drawn
                        // just before its save.
                        SaveCanvas(this, canGraph, 96, @"C:\Cellularbeam\image_export\load-mv.png");
                        //-------create pic DC--------------------
                        DrawUti();
                        // DrawUti replaces the canvas contents, so the load view is drawn again
                        // afterwards.
                        SaveCanvas(this, canGraph, 96, @"C:\Cellularbeam\image_export\dc-ratio.png");
                        //------re draw------------------------
                        DrawAnalyse();
                        GrapPlot();
                    }
                    else if (RUti.IsChecked == true)
                    {
                        RUti.IsChecked = true;
                        int t = 0;
                        for (int i = 1; i < Utilization.Length; i++)
                        {
                            if (Utilization[i] > 1)
                            {
                                t = t + 1;
                            }
                        }
                        if (t > 0)
                        {
                            BExport.IsEnabled = false;
                            BCAD.IsEnabled = false;
                        }
                        else
                        {
                            if (typeanalysis == 1 || typeanalysis == 0)
                            {
                                if (compactflange <= 0)
                                {
                                    BExport.IsEnabled = false;
                                    BCAD.IsEnabled = false;
                                    BClose.IsEnabled = false;
                                }
                                else
                                {
                                    BExport.IsEnabled = true;
                                    BCAD.IsEnabled = true;
                                }
                            }
                            else
                            {
                                BExport.IsEnabled = true;
                                BCAD.IsEnabled = true;
                            }
                            SaveFile.IsEnabled = true;
                            OpenFile.IsEnabled = true;
                            AddNewFile.IsEnabled = true;
                        }
                        //-------create pic LoadMV--------------
                        DrawAnalyse();
                        GrapPlot();
                        // The same order as the other branch, but the redraw ends on the
                        // utilization view.
                        SaveCanvas(this, canGraph, 96, @"C:\Cellularbeam\image_export\load-mv.png");
                        //-------create pic DC--------------------
                        DrawUti();
                        SaveCanvas(this, canGraph, 96, @"C:\Cellularbeam\image_export\dc-ratio.png");
                        //------re draw----------------------
                        DrawUti();
                    }
                }
                else
                {
                    // A failed process() clears the drawing and resets the project.
                    canGraph.Children.Clear();
                    new_project_clear();
                }
            }
        }
        /// <summary>
        /// Zeroes every result and load array in place, keeping the lengths, so sums and peaks from
        /// an earlier run do not carry over; the accumulating point-load profiles in Deflection
        /// depend on this.
        /// </summary>
        private void InputClear()
        {
            //clear value Mui, Vui, Mc
            for (int i = 0; i < Utilization.Length; i++)
            {
                Utilization[i] = 0;
            }
            for (int i = 0; i < Mode.Length; i++)
            {
                Mode[i] = 0;
            }
            for (int i = 0; i < xii.Length; i++)
            {
                xii[i] = 0;
            }
            for (int i = 0; i < Mii.Length; i++)
            {
                Mii[i] = 0;
            }
            for (int i = 0; i < Vii.Length; i++)
            {
                Vii[i] = 0;
            }
            for (int i = 0; i < IndexU.Length; i++)
            {
                IndexU[i] = 0;
            }
            for (int i = 0; i < mui.Length; i++)
            {
                mui[i] = 0;
            }
            for (int i = 0; i < vui.Length; i++)
            {
                vui[i] = 0;
            }
            for (int i = 0; i < lcase1.Length; i++)
            {
                lcase1[i] = 0;
            }
            for (int i = 0; i < lcase0.Length; i++)
            {
                lcase0[i] = 0;
            }
            for (int i = 0; i < DLp.Length; i++)
            {
                DLp[i] = 0;
            }
            for (int i = 0; i < llp.Length; i++)
            {
                llp[i] = 0;
            }
            for (int i = 0; i < totaldeflectionii.Length; i++)
            {
                totaldeflectionii[i] = 0;
            }
            for (int i = 0; i < Addedeflecmm.Length; i++)
            {
                Addedeflecmm[i] = 0;
            }
            for (int i = 0; i < alldeflecmm.Length; i++)
            {
                alldeflecmm[i] = 0;
            }
            for (int i = 0; i < DLLLDeflection.Length; i++)
            {
                DLLLDeflection[i] = 0;
            }
            for (int i = 0; i < DLLLDeflectionp.Length; i++)
            {
                DLLLDeflectionp[i] = 0;
            }
            for (int i = 0; i < DLLLDeflectionw.Length; i++)
            {
                DLLLDeflectionw[i] = 0;
            }
            for (int i = 0; i < LLDeflection.Length; i++)
            {
                LLDeflection[i] = 0;
            }
            for (int i = 0; i < LLDeflectionp.Length; i++)
            {
                LLDeflectionp[i] = 0;
            }
            for (int i = 0; i < LLDeflectionw.Length; i++)
            {
                LLDeflectionw[i] = 0;
            }
            for (int i = 0; i < mrmc.Length; i++)
            {
                mrmc[i] = 0;
            }
            for (int i = 0; i < vrvc.Length; i++)
            {
                vrvc[i] = 0;
            }
            for (int i = 0; i < Ratiototalallowmax.Length; i++)
            {
                Ratiototalallowmax[i] = 0;
            }
            for (int i = 0; i < cbx.Length; i++)
            {
                cbx[i] = 0;
            }
            for (int i = 0; i < prpc.Length; i++)
            {
                prpc[i] = 0;
            }
            for (int i = 0; i < mrhmch.Length; i++)
            {
                mrhmch[i] = 0;
            }
            for (int i = 0; i < vrhvch.Length; i++)
            {
                vrhvch[i] = 0;
            }
            for (int i = 0; i < mrvmcv.Length; i++)
            {
                mrvmcv[i] = 0;
            }
            // FactorDL, FactorLL, AllowableInDLLL and AllowableInLL are reset only when RLoad1 is
            // checked; otherwise they keep their values.
            if (RLoad1.IsChecked == true)
            {
                FactorDL = 0;
                FactorLL = 0;
                AllowableInDLLL = 0;
                AllowableInLL = 0;
            }
        }
        // Draw graphic
        private void DrawAnalyse()
        {
            // Draws the elevation at one canvas unit per 10 mm with its top-left at (100, 100). It
            // draws the outline and an inner rectangle inset top and bottom, then the openings,
            // arrows every 20 units for the line load, arrows at lcase0 for the point loads,
            // labels and dimension lines. Finally it sizes canGraph from the window.
            canGraph.Children.Clear();
            //-----------สร้าง content ตอน finish ที่ ComboBoxOpening ให้เรียกใช้-----------
            #region
            double positionX = 100, positionY = 100;
            // The inset is 5% of the drawn depth; h 600 gives 60 units of depth and incr 3.
            double incr = 0.05 * (hmm / 10);
            // sr is the left edge of the first opening's bounding box, so its centre sits
            // display3/10 from the beam's left end, and sr2 centres the circles on mid-depth.
            // Example: display3 300 and d0 400 give sr = 100 + 30 − 20 = 110.
            double sr = positionX + (display3 / 10) - (d0mm / 20); //ตำแหน่งเริ่มต้น circle
            double sr2 = positionY + (hmm / 20) - (d0mm / 20); //ตำแหน่งเริ่มต้น circle
            double sr3 = 0;
            double xx = 0;
            Rect(lmm / 10, hmm / 10, positionX, positionY);
            Rect(lmm / 10, hmm / 10 - incr * 2, positionX, positionY + incr);
            for (int i = 1; i <= noholes; i++)
            {
                if (i == 1)
                {
                    circle(d0mm / 10, d0mm / 10, sr, sr2, i);
                    sr3 = sr;
                }
                else
                {
                    // Each later opening sits one spacing smm/10 right of the previous; s 600 puts
                    // the second at 170.
                    circle(d0mm / 10, d0mm / 10, (smm / 10) + sr3, sr2, i);
                    sr3 = sr3 + (smm / 10);
                }
            }

            // xx steps by (lmm/10)/((lmm/10)/20), which is 20, so arrows fall every 200 mm.
            // Example: lmm 6000 gives i = 0..30, which is 31 arrows from x 100 to 700, each
            // running from y 60 down to the beam top at 100.
            for (int i = 0; i <= (lmm / 10) / 20; i++)
            {
                arrow(positionX + xx, positionX + xx, 60, 100);
                xx = xx + (lmm / 10) / ((lmm / 10) / 20);
            }
            setText1(positionX, positionY);
            for (int i = 1; i <= k; i++)
            {
                // lcase0 is in m, and ×100 turns it into canvas units (1000 mm / 10). setText2 is
                // called only with the first load, and not at all when k is 0.
                arrowBig(positionX + (lcase0[i] * 100), positionX + (lcase0[i] * 100), 40, 100, i);
                if (i == 1)
                {
                    setText2(positionX, positionY);
                }
            }
            setText3(positionX, positionY + hmm / 10);
            setScaleH(positionX - 10, positionX - 10, positionY, positionY + hmm / 10);
            setScaleW(positionX, positionX + lmm / 10, positionY + hmm / 10 + 10, positionY + hmm / 10 + 10);
            //-----------------Set C# graphic-----------
            double Heightvar = ((Panel)Application.Current.MainWindow.Content).ActualHeight - 210;
            double Widthvar = ((Panel)Application.Current.MainWindow.Content).ActualWidth - 300;
            canGraph.Height = Heightvar;
            canGraph.Width = Widthvar;
            SetWH.Width = lmm / 10 + 300;
            SetWH.Height = Heightvar + 350;
            #endregion
        }
        /// <summary>
        /// Draws the same picture as DrawAnalyse, except that openings whose UtilizationOLD exceeds
        /// 1 go through circle1 instead of circle.
        /// </summary>
        private void DrawAnalyseNew()
        {
            canGraph.Children.Clear();
            //-----------สร้าง content ตอน finish ที่ ComboBoxOpening ให้เรียกใช้-----------
            #region
            double positionX = 100, positionY = 100;
            double incr = 0.05 * (hmm / 10);
            double sr = positionX + (display3 / 10) - (d0mm / 20); //ตำแหน่งเริ่มต้น circle
            double sr2 = positionY + (hmm / 20) - (d0mm / 20); //ตำแหน่งเริ่มต้น circle
            double sr3 = 0;
            double xx = 0;
            Rect(lmm / 10, hmm / 10, positionX, positionY);
            Rect(lmm / 10, hmm / 10 - incr * 2, positionX, positionY + incr);
            for (int i = 1; i <= noholes; i++)
            {
                // Both branches advance sr3 alike, so hole positions do not depend on the result.
                if (UtilizationOLD[i] > 1)
                {
                    if (i == 1)
                    {
                        circle1(d0mm / 10, d0mm / 10, sr, sr2, i);
                        sr3 = sr;
                    }
                    else
                    {
                        circle1(d0mm / 10, d0mm / 10, (smm / 10) + sr3, sr2, i);
                        sr3 = sr3 + (smm / 10);
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        circle(d0mm / 10, d0mm / 10, sr, sr2, i);
                        sr3 = sr;
                    }
                    else
                    {
                        circle(d0mm / 10, d0mm / 10, (smm / 10) + sr3, sr2, i);
                        sr3 = sr3 + (smm / 10);
                    }
                }
                
            }

            for (int i = 0; i <= (lmm / 10) / 20; i++)
            {
                arrow(positionX + xx, positionX + xx, 60, 100);
                xx = xx + (lmm / 10) / ((lmm / 10) / 20);
            }
            setText1(positionX, positionY);
            for (int i = 1; i <= k; i++)
            {
                arrowBig(positionX + (lcase0[i] * 100), positionX + (lcase0[i] * 100), 40, 100, i);
                if (i == 1)
                {
                    setText2(positionX, positionY);
                }
            }
            setText3(positionX, positionY + hmm / 10);
            setScaleH(positionX - 10, positionX - 10, positionY, positionY + hmm / 10);
            setScaleW(positionX, positionX + lmm / 10, positionY + hmm / 10 + 10, positionY + hmm / 10 + 10);
            //-----------------Set C# graphic-----------
            double Heightvar = ((Panel)Application.Current.MainWindow.Content).ActualHeight - 210;
            double Widthvar = ((Panel)Application.Current.MainWindow.Content).ActualWidth - 300;
            canGraph.Height = Heightvar;
            canGraph.Width = Widthvar;
            SetWH.Width = lmm / 10 + 300;
            SetWH.Height = Heightvar + 350;
            #endregion
        }
        /// <summary>
        /// Draws the span dimension: lmm as a whole-number label (Convert.ToInt32 rounds ties to
        /// even), a line from x1 to x2, and ticks 10 units tall at each end.
        /// </summary>
        private void setScaleW(double x1, double x2, double y1, double y2)
        {
            TextBlock textDistance_mm = new TextBlock();
            textDistance_mm.Text = Convert.ToInt32(lmm) + "mm";
            textDistance_mm.Foreground = Brushes.Blue;
            textDistance_mm.FontSize = 20;
            canGraph.Children.Add(textDistance_mm);
            Canvas.SetTop(textDistance_mm, y2 + 10);
            // When x2 = x1 + lmm/10, as DrawAnalyse passes, x2 − lmm/20 is the drawn span's
            // midpoint, and the label starts 50 units left of it.
            Canvas.SetLeft(textDistance_mm, x2 - (lmm / 10) / 2 - 50);
            //------draw scale-------

            var line1 = new Line();
            line1.Stroke = Brushes.Blue;
            line1.X1 = x1;
            line1.X2 = x2;
            line1.Y1 = y1;
            line1.Y2 = y2;
            var line2 = new Line();
            line2.Stroke = Brushes.Blue;
            line2.X1 = x1;
            line2.X2 = x1;
            line2.Y1 = y1 - 5;
            line2.Y2 = y1 + 5;
            var line3 = new Line();
            line3.Stroke = Brushes.Blue;
            line3.X1 = x2;
            line3.X2 = x2;
            line3.Y1 = y1 - 5;
            line3.Y2 = y2 + 5;

            canGraph.Children.Add(line1);
            canGraph.Children.Add(line2);
            canGraph.Children.Add(line3);
        }
        #endregion
    }
}
