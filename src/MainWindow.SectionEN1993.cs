/*
 * Computes gross and perforated properties of an I-section and its tee sections, sets out a row of
 * stations, and checks each station's shear, bending, tee bending, and the shear, bending and
 * buckling of the web strip of width s0. For each check it stores a ratio of demand to capacity.
 * All three methods share fields of the partial MainWindow class and fill 1-based arrays indexed
 * from 1 to n. SectionProperties must run before CheckEN1993, which reads its ratios, moduli,
 * shear areas, e07fy, factor1, factor2 and cwcm62. CheckEN1993 also needs whole, vu and mu filled
 * for indices 1 to n; whole[i] == 0 selects the solid formulas and any other value the perforated
 * ones.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using Microsoft.Reporting.WinForms;
using System.Data;
using System.Drawing;
using iTextSharp.text;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using System.Windows.Media.Animation;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private void SectionProperties()
        {
            // Flange outstand ratio; for example bf 200 and tf 10 give 10.
            btf1 = bfmm / (2 * tfmm);
            // Clear web depth between root fillets over web thickness; h 400, tf 10, r 15 and tw 8
            // give (400 - 50) / 8 = 43.75.
            hctw1 = (hmm - 2 * (tfmm + rmm)) / twmm;

            // Each slenderness limit scales with sqrt(E/fy); with E 210000 and fy 355 that root is
            // about 24.3, so this limit is about 9.24.
            lampf1 = 0.38 * Math.Pow(empa / fympa, 0.5);
            lamrf1 = 1 * Math.Pow(empa / fympa, 0.5);
            lampw1 = 3.76 * Math.Pow(empa / fympa, 0.5);
            lamrw1 = 5.7 * Math.Pow(empa / fympa, 0.5);
            // sub1 and sub2 are the outer box and the two side voids of the I-shape, so (sub1 -
            // sub2) / 12 gives Ix without fillets, converted from mm^4 to cm^4.
            sub1 = bfmm * Math.Pow(hmm, 3);
            sub2 = (bfmm - twmm) * Math.Pow((hmm - 2 * tfmm), 3);
            ixcm41 = (sub1 - sub2) / 12 / Math.Pow(10, 4);
            // Plastic modulus: flange area times lever arm (h - tf), plus a quarter of tw times
            // the web depth squared, converted from mm^3 to cm^3.
            zxcm31 = (bfmm * tfmm * (hmm - tfmm) + (twmm / 4) * (Math.Pow((hmm - 2 * tfmm), 2))) / Math.Pow(10, 3);

            lampv1 = 1.1 * Math.Pow(empa * kvhsect / fympa, 0.5);
            lamrv1 = 1.37 * Math.Pow(empa * kvhsect / fympa, 0.5);

            // Three-way choice of cv1 from the web ratio; with kvhsect 5, sqrt(5 * 210000 / 355)
            // is about 54.4, so lampv1 is about 59.8 and a ratio of 43.75 gives cv1 = 1.
            if (hctw1 <= lampv1)
            {
                cv1 = 1;
            }
            else if (hctw1 > lampv1 && hctw1 < lamrv1)
            {
                cv1 = 1.10 * Math.Pow(kvhsect * empa / fympa, 0.5) * (1 / hctw1);
            }
            else
            {
                cv1 = 1.51 * (kvhsect * empa / (fympa * Math.Pow(hctw1, 2)));
            }

            // Open-section torsion constant, sum of b t^3 / 3 over both flanges and the web, in
            // cm^4.
            j0cm41 = (2 * bfmm * Math.Pow(tfmm, 3) + Math.Pow(twmm, 3) * (hmm - tfmm)) / (3 * Math.Pow(10, 4));

            // A zero d0mm or lbm sets the factor to 1, which also keeps lbm out of a zero divisor.
            // For d0 300, lbm 6, h 400 and bf 200 the reduction is 0.05 * 0.375 = 0.019, so
            // factor1 is about 0.98.
            if (d0mm == 0)
                factor1 = 1;
            else if (lbm == 0)
                factor1 = 1;
            else factor1 = 1 - ((d0mm / (lbm * 1000))) * (d0mm / (hmm + 2 * bfmm));

            // The torsion constant is reduced only when factor1 falls below 0.9.
            if (factor1 >= 0.9)
                jcm41 = j0cm41;
            else
                jcm41 = factor1 * j0cm41;

            // Warping constant from Iy in cm^4 times (h - tf)^2 / 4; dividing by 10^2 turns the
            // mm^2 lever term into cm^2, so the result is in cm^6.
            cwcm61 = (Math.Pow(hmm - tfmm, 2) * iycm4) / (4 * Math.Pow(10, 2));
            // Elastic modulus Ix / (h / 2); hmm / 20 is half the depth already converted from mm
            // to cm.
            sxcm31 = ixcm41 / (hmm / 20);

            rtscm1 = Math.Pow(Math.Pow(iycm4 * cwcm61, 0.5) / sxcm31, 0.5);
            lpcm1 = 1.76 * rycm * Math.Pow(empa / fympa, 0.5);
            e07fy = empa / (0.7 * fympa);
            // J over Sx times the flange centre distance, where (hmm - tfmm) / 10 is that distance
            // in cm.
            jcsxho1 = (jcm41 * (1 / (sxcm31 * (hmm - tfmm) / 10)));
            sub9 = Math.Pow((Math.Pow(jcsxho1, 2) + 6.76 / (Math.Pow(e07fy, 2))), 0.5);
            lrcm1 = 1.95 * rtscm1 * e07fy * Math.Pow(jcsxho1 + sub9, 0.5);
            awcm21 = (hmm * twmm) / 100;
            // 0.7 fy Sx with fy in N/mm^2 and Sx in cm^3 gives N mm times 1000, so dividing by
            // 10^3 yields kN m.
            mrknm1 = (0.7 * fympa * sxcm31) / (Math.Pow(10, 3));

            btf2 = bfmm / (2 * tfmm);

            // Stem depth below the flange over web thickness; this ratio replaces hctw1 for the
            // shear and slenderness checks of the tee.
            sttftw = (stmm - tfmm) / twmm;
            lampf2 = 0.38 * Math.Pow(empa / fympa, 0.5);
            lamrf2 = 1 * Math.Pow(empa / fympa, 0.5);
            lampw2 = 0.84 * Math.Pow(empa / fympa, 0.5);
            lamrw2 = 1.03 * Math.Pow(empa / fympa, 0.5);
            lampv2 = 1.1 * Math.Pow(empa * kvtsect / fympa, 0.5);
            lamrv2 = 1.37 * Math.Pow(empa * kvtsect / fympa, 0.5);

            factor2 = 1;
            // Warping constant of the perforated section: a term in (d0 tw)^3 over 144 is taken
            // off cwcm61, with 10^6 converting mm^6 to cm^6.
            cwcm62 = cwcm61 - (Math.Pow(d0mm * twmm, 3) / (12 * 12 * Math.Pow(10, 6)));
            
            // Same three-way scheme as cv1, but driven by sttftw and kvtsect.
            if (sttftw <= lampv2)
            {
                cv2 = 1;
            }
            else if (sttftw > lampv2 && sttftw < lamrv2)
            {
                cv2 = 1.10 * Math.Pow(kvtsect * empa / fympa, 0.5) * (1 / sttftw);
            }
            else
            {
                cv2 = 1.51 * (kvtsect * empa / (fympa * Math.Pow(sttftw, 2)));
            }

            // Shear area of both tee stems, 2 tw (st - tf), converted from mm^2 to cm^2.
            avwcm2 = 2 * twmm * (stmm - tfmm) / 100;
            awtcm2 = (stmm * twmm) / 100;
            // Flange strip tf wide over tw + 2r, plus the fillet area (4 - pi) r^2, where 3.1416
            // approximates pi, in cm^2.
            avfcm2 = ((tfmm * (twmm + 2 * rmm))+((4*rmm*rmm)-(3.1416*rmm*rmm))) / 100;
            areashearen = avwcm2 + avfcm2;
            // The same summed shear area in mm^2; areashearaisc instead takes the area of one
            // full-depth stem.
            AreaShearENmm2 = areashearen * 100;
            areashearaisc = awtcm2;
        }

        /// <summary>
        /// Fills location, X, diff and the two checklocation arrays for stations 1 to n. X values
        /// are in metres and diff values in mm.
        /// </summary>
        private void LocateStations()
        {
            location[1] = 1;
            X[1] = 0;
            checklocation1[1] = 1;
            checklocation2[1] = 0;
            diff[1] = 0;

            // With integer n, n / 2 truncates, so for n = 9 the station at i == 5 is handled
            // apart. When numloc is not 1, that station is pinned to lm / 2 and the next one is
            // measured from X[i - 2].
            for (i = 2; i <= n; i++)
            {
                location[i] = location[i - 1] + 1;

                if (i == 2)
                {
                    // Station 2 sits display3 mm from the start and is capped at lm / 2. For
                    // example, display3 500 gives X[2] = 0.5, and smm 600 then gives X[3] = 1.1.
                    if (display3 / 1000 < lm / 2)
                        X[i] = display3 / 1000;
                    else X[i] = lm / 2;
                }

                else if (i < Math.Floor((double)n / 2) + 1)
                {
                    if (numloc == 1)
                        X[i] = X[i - 1] + smm / 1000;
                    else X[i] = X[i - 1] + smm / 1000;
                }
                else if (i == n / 2 + 1)
                {
                    if (numloc == 1)
                        X[i] = X[i - 1] + smm / 1000;
                    else X[i] = lm / 2;
                }
                else if (i == n / 2 + 2)
                {
                    if (numloc == 1)
                        X[i] = X[i - 1] + smm / 1000;
                    else X[i] = X[i - 2] + smm / 1000;
                }
                else if (i < n - 1)
                {
                    if (numloc == 1)
                        X[i] = X[i - 1] + smm / 1000;
                    else X[i] = X[i - 1] + smm / 1000;
                }
                else if (i == n - 1)
                {
                    // Station n - 1 mirrors station 2 from the far end; both numloc branches
                    // compute the same value.
                    if (numloc == 1)
                    {
                        if (display3 / 1000 < lm / 2)
                            X[n - 1] = lm - display3 / 1000;
                        else X[n - 1] = lm - lm / 2;
                    }
                    else
                    {
                        if (display3 / 1000 < lm / 2)
                            X[n - 1] = lm - display3 / 1000;
                        else X[n - 1] = lm - lm / 2;
                    }
                }
                else
                {
                    if (numloc == 1)
                        X[n] = lm;
                    else X[n] = lm;
                }

                // diff holds the gap to the previous station in mm. Stations 2 and n - 1 take
                // display3 directly and the last station takes 0.
                if (i == 2)
                {
                    diff[2] = display3;
                }
                else if (i < n / 2 + 1)
                {
                    diff[i] = (X[i] - X[i - 1]) * 1000;
                }
                else if (i == n / 2 + 1)
                {
                    if (numloc == 1)
                        diff[i] = (X[i] - X[i - 1]) * 1000;
                    else diff[i] = (X[i] - X[i - 1]) * 1000;
                }
                else if (i == n / 2 + 2)
                {
                    if (numloc == 1)
                        diff[i] = (X[i] - X[i - 1]) * 1000;
                    else diff[i] = (X[i] - X[i - 2]) * 1000;
                }
                else if (i == n - 1)
                {
                    diff[n - 1] = display3;
                }
                else if (i < n)
                {
                    diff[i] = (X[i] - X[i - 1]) * 1000;
                }
                else
                {
                    diff[n] = 0;
                }

                // Flags a station while 2 (X[i] - 1) does not exceed noholes.
                if ((2 * (X[i] - 1)) <= noholes)
                    checklocation1[i] = 1;
                else checklocation1[i] = 0;

                // checklocation2 stays 1 while checklocation1 is 1 and also at the first station
                // where it drops to 0. The sequence 1,1,0,0 yields 1,1,1,0.
                if (checklocation1[i] == 1)
                    checklocation2[i] = 1;
                else if (checklocation1[i - 1] - checklocation1[i] == 0)
                    checklocation2[i] = 0;
                else checklocation2[i] = 1;
            }
        }


        /// <summary>
        /// Capacities and ratios per station. The scalar results feed the per-station loops, and
        /// the teffmm values feed the tee geometry, so the order of these blocks matters.
        /// </summary>
        private void CheckEN1993()
        {
            // Shear resistance h tw fy / sqrt(3); h 400, tw 8 and fy 355 give 1136000 / 1732 =
            // about 656 kN.
            vnknwoholeen1993 = (hmm * twmm * fympa) / (1000 * Math.Pow(3, 0.5));
            // A compact flange and web take the plastic modulus, otherwise the elastic one; fy in
            // N/mm^2 times a modulus in cm^3, divided by 1000, gives kN m.
            if (btf1 <= 10 * ei && hctw1 <= 83 * ei)
                mnipbknmwoholeen1993 = (zxcm31 * fympa) / (1000);
            else mnipbknmwoholeen1993 = (sxcm31 * fympa) / (1000);

            // Shear resistance from the tee shear areas in cm^2; the factor 100 for cm^2 to mm^2
            // and 1000 for N to kN leave a divisor of 10.
            vnknwholeen1993 = fympa * (avwcm2 + avfcm2) / (10 * Math.Pow(3, 0.5));
            
            Vohole[1] = vnknwoholeen1993;

            for (i = 1; i <= n; i++)
            {
                if (whole[i] == 0)
                {
                    vckn[i] = vnknwoholeen1993;
                }
                else vckn[i] = vnknwholeen1993;
                // When the ratio exceeds 0.5 the web thickness is scaled by 1 - (2r - 1)^2; r =
                // 0.75 gives 0.75.
                vrvc[i] = Math.Abs(vu[i]) / vckn[i];
                if (vrvc[i] <= 0.50)
                {
                    tefftw[i] = 1;
                }
                else
                {
                    if (whole[i] == 0)
                    {
                        tefftw[i] = 1 - Math.Pow(2 * (Math.Abs(vu[i]) / vnknwoholeen1993) - 1, 2);
                    }
                    else
                    {
                        tefftw[i] = 1 - Math.Pow(2 * (Math.Abs(vu[i]) / vnknwholeen1993) - 1, 2);
                    }
                }
                teffmm[i] = tefftw[i] * twmm;
                // Above r = 1 the factor turns negative. Such values become a tiny positive
                // thickness, which keeps the later divisions by teffmm[i] from dividing by zero.
                if (teffmm[i] < 0)
                    teffmm[i] = 0.0000000000000001;
                else teffmm[i] = teffmm[i] * 1;


            }

            lpcm2 = 1.76 * rycm * Math.Pow(empa / fympa, 0.5);

            for (i = 1; i <= n; i++)
            {
                // Net Ix removes a web rectangle 0.9 d0 deep. No term depends on i, so every
                // station gets the same value.
                Ixcm42[i] = (bfmm * Math.Pow(hmm, 3) - (bfmm - twmm) * Math.Pow((hmm - 2 * tfmm), 3) - (twmm * Math.Pow(0.9 * d0mm, 3))) / 12;
                Ixcm42[i] /= Math.Pow(10, 4);
                sxcm32[i] = Ixcm42[i] / (hmm / 20);
                j0cm42[i] = (2 * bfmm * (Math.Pow(tfmm, 3)) + (Math.Pow(twmm, 3)) * (hmm - 2 * tfmm)) / (3 * Math.Pow(10, 4)) - 0.9 * d0mm * (Math.Pow(twmm, 3)) / (3 * (Math.Pow(10, 4)));
                // factor2 is fixed at 1 in SectionProperties, so this branch always takes the
                // unreduced j0cm42.
                if (factor2 >= 0.9)
                    jcm42[i] = j0cm42[i];
                else jcm42[i] = factor1 * j0cm42[i];
                rtscm2[i] = Math.Pow(Math.Pow(iycm4x * cwcm62, 0.5) / sxcm32[i], 0.5);
                zxcm32[i] = (bfmm * tfmm * (hmm - tfmm) + (twmm / 4) * (Math.Pow((hmm - 2 * tfmm), 2)) - (twmm / 4) * (Math.Pow(0.9 * d0mm, 2))) / Math.Pow(10, 3);
                jcsxho2[i] = (jcm42[i] * (1 / (sxcm32[i] * (hmm - tfmm) / 10)));
                lrcm2[i] = 1.95 * rtscm2[i] * e07fy * Math.Pow(jcsxho2[i] + (Math.Pow((jcsxho2[i] * jcsxho2[i] + 6.76 / (e07fy * e07fy)), 0.5)), 0.5);
                // Depth of the tee's elastic centroid from the outer flange face: the first moment
                // of flange and effective stem, divided by their area.
                ysubmm[i] = (bfmm * tfmm * tfmm + teffmm[i] * (stsubmm * stsubmm - tfmm * tfmm)) / (2 * (bfmm * tfmm + teffmm[i] * (stsubmm - tfmm)));
            }

            bata = 1;
            bataw = 1;
            ci1 = 1;
            lamdalt0bar = 0.2;
            kc = 1 / Math.Pow(ci1, 0.5);
            // The imperfection factor is 0.21 for h/b up to 2 and 0.34 above.
            if ((hmm / bfmm) <= 2)
                alfralt = 0.21;
            else alfralt = 0.34;

            for (i = 1; i <= n; i++)
            {
                // Elastic critical moment pi^2 E Iz / L^2 times sqrt(Iw/Iz + L^2 G It / (pi^2 E
                // Iz)), where 9.86965056 approximates pi^2. The unit divisors give m^2 inside the
                // root and kN for pi2eizl2, so mcrknm is in kN m.
                if (lbm > 0)
                {
                    iwiz[i] = (cwcm62 / iycm4x) / 10000;
                    pi2eizl2[i] = (9.86965056 * ci1 * empa * iycm4x) / (lbm * lbm) / 100000;
                    l2git[i] = (lbm * lbm * gmpa * jcm42[i]) / (9.86965056 * empa * iycm4x);
                    mcrknm[i] = pi2eizl2[i] * Math.Pow(iwiz[i] + l2git[i], 0.5);
                    lamdaltbar[i] = Math.Pow(zxcm32[i] * fympa / (mcrknm[i] * 1000), 0.5);
                    // Reduction factor for lateral-torsional buckling. With a slenderness of 1.0,
                    // alpha 0.34, a plateau of 0.2 and bata 1: phi = 1.136 and kappa = 1 / (1.136
                    // + 0.539), about 0.60. Values above 1 are capped.
                    freelt[i] = 0.5 * (1 + alfralt * (lamdaltbar[i] - lamdalt0bar) + bata * Math.Pow(lamdaltbar[i], 2));
                    kappalt[i] = 1 / (freelt[i] + Math.Pow(Math.Pow(freelt[i], 2) - bata * Math.Pow(lamdaltbar[i], 2), 0.5));
                    if (kappalt[i] >= 1)
                        kappalt[i] = 1;
                    else kappalt[i] = kappalt[i] * 1;
                }
                else
                {
                    // With lbm not positive, kappa is fixed at 1, so no buckling reduction
                    // applies.
                    mcrknm[i] = 1;
                    lamdaltbar[i] = 0;
                    freelt[i] = 0.5 * (1 + alfralt * (lamdaltbar[i] - lamdalt0bar));
                    kappalt[i] = 1;
                }
            }
            for (i = 1; i <= n; i++)
            {
                // This step rewrites only Mohole[1] and compares against the value left by the
                // previous pass, so the stored result is the one from the last station.
                if (Mohole[1]<=mnipbknmwoholeen1993)
                {
                    Mohole[1]= mnipbknmwoholeen1993;
                }
                else if (lbm > 0)
                {
                    Mohole[1] = kappalt[i] * zxcm31 * fympa / 1000;
                }
                else Mohole[1] = mnipbknmwoholeen1993;
                if (whole[i] == 0)
                {
                    mnipbknm[i] = mnipbknmwoholeen1993;
                    if (lbm > 0)
                        mnltbknm[i] = kappalt[i] * zxcm31 * fympa / 1000;
                    else mnltbknm[i] = mnipbknmwoholeen1993;
                }
                else
                {
                    // Perforated stations test the tee ratios btf2 and sttftw to choose the net
                    // plastic or the net elastic modulus.
                    if (btf2 <= 10 * ei && sttftw <= 83 * ei)
                        mnipbknm[i] = (zxcm32[i] * fympa) / (1000);
                    else mnipbknm[i] = (sxcm32[i] * fympa) / (1000);
                    if (lbm > 0)
                        mnltbknm[i] = kappalt[i] * zxcm32[i] * fympa / 1000;
                    else mnltbknm[i] = mnipbknm[i];
                }
                // The governing moment capacity is the lower of the in-plane and buckling values,
                // and mrmc divides |mu| by it.
                if (mnipbknm[i] <= mnltbknm[i])
                    MckNm[i] = mnipbknm[i];
                else MckNm[i] = mnltbknm[i];
                mrmc[i] = Math.Abs(mu[i]) / MckNm[i];
            }

            for (i = 1; i <= n; i++)
            {
                if (whole[i] == 1)
                {
                    // Axis that splits the tee area in half: y1 assumes it lies in the flange
                    // (kept when y1 is at most tf), and y2 assumes it lies in the stem.
                    y1submm[i] = ((tfmm * bfmm + (teffmm[i] * (stsubmm - tfmm))) / (2 * bfmm));
                    y2submm[i] = ((teffmm[i] * (stsubmm + tfmm) - tfmm * bfmm) / (2 * teffmm[i]));
                    if (y1submm[i] <= tfmm)
                    {
                        zt1subcm3[i] = (bfmm * y1submm[i] * (y1submm[i] / 2) + (bfmm / 2) * (Math.Pow(tfmm - y1submm[i], 2)) + teffmm[i] * (stsubmm - tfmm) * ((stsubmm - tfmm) / 2 + tfmm - y1submm[i])) / 1000;
                    }
                    else
                    {
                        zt1subcm3[i] = (bfmm * tfmm * (y2submm[i] - tfmm / 2) + (teffmm[i] / 2) * (Math.Pow((y2submm[i] - tfmm), 2)) + (teffmm[i] / 2) * Math.Pow(stsubmm - y2submm[i], 2)) / 1000;
                    }
                    // Second moment about ysubmm. The flange's own bending term is multiplied by
                    // zero, so only its offset term counts, and the result is converted to cm^4.
                    itcm4[i] = (0 * bfmm * Math.Pow(tfmm, 3) + bfmm * tfmm * Math.Pow(ysubmm[i] - tfmm / 2, 2) + (teffmm[i] / 12) * Math.Pow(stsubmm - tfmm, 3) + teffmm[i] * (stsubmm - tfmm) * Math.Pow((stsubmm - tfmm) / 2 + tfmm - ysubmm[i], 2)) / 10000;
                    stelasticcm3[i] = (10 * itcm4[i]) / (stsubmm - ysubmm[i]);
                    // Four times the tee plastic capacity is compared with 0.45 vu d0 (d0 in mm,
                    // result in kN m).
                    mnvknm[i] = (4 * zt1subcm3[i] * fympa) / 1000;
                    mrvknm[i] = (0.45 * vu[i] * d0mm) / 1000;
                    if (mnipbknm[i] <= mnltbknm[i])
                        fmni = mnipbknm[i];
                    else fmni = mnltbknm[i];
                    // Once |mu| reaches the governing capacity, both values are set to 0.
                    // Otherwise the capacity is scaled by 1 - (M/Mc)^2; a ratio of 0.6 keeps 0.64.
                    if (Math.Abs(mu[i]) / fmni >= 1)
                    {
                        mcvknm[i] = 0;
                        mrvmcv[i] = 0;
                    }
                    else
                    {

                        fmni1 = Math.Abs(mu[i]) / fmni;
                        mcvknm[i] = mnvknm[i] * (1 - Math.Pow(fmni1, 2));
                        mrvmcv[i] = Math.Abs(mrvknm[i]) / mcvknm[i];

                    }
                }
                else
                {
                    // Solid stations still get tee geometry, but all of their tee moment results
                    // are set to zero.
                    y1submm[i] = (tfmm * bfmm + teffmm[i] * (stsubmm - tfmm)) / (2 * bfmm);
                    y2submm[i] = (teffmm[i] * (stsubmm + tfmm) - tfmm * bfmm) / (2 * teffmm[i]);
                    if (y1submm[i] <= tfmm)
                    {
                        zt1subcm3[i] = (bfmm * y1submm[i] * (y1submm[i] / 2) + (bfmm / 2) * Math.Pow(tfmm - y1submm[i], 2) + teffmm[i] * (stsubmm - tfmm) * ((stsubmm - tfmm) / 2 + tfmm - y1submm[i])) / 1000;
                    }
                    else
                    {
                        zt1subcm3[i] = (bfmm * tfmm * (y2submm[i] - tfmm / 2) + (teffmm[i] / 2) * Math.Pow(y2submm[i] - tfmm, 2) + (teffmm[i] / 2) * Math.Pow(stsubmm - y2submm[i], 2)) / 1000;
                    }
                    itcm4[i] = (0 * bfmm * (Math.Pow(tfmm, 3)) + bfmm * tfmm * (Math.Pow(ysubmm[i] - tfmm / 2, 2)) + (teffmm[i] / 12) * (Math.Pow(stsubmm - tfmm, 3)) + teffmm[i] * (stsubmm - tfmm) * (Math.Pow((stsubmm - tfmm) / 2 + tfmm - ysubmm[i], 2))) / 10000;
                    stelasticcm3[i] = (10 * itcm4[i]) / (stsubmm - ysubmm[i]);
                    mnvredknm[i] = 0;
                    mnvknm[i] = 0;
                    mcvknm[i] = 0;
                    mrvknm[i] = 0;
                    mrvmcv[i] = 0;
                }
            }

            // Centroid depth of the full-thickness tee from the outer flange face.
            yhsubmm = (bfmm * tfmm * tfmm / 2 + twmm * (stmm - tfmm) * ((stmm - tfmm) / 2 + tfmm)) / (bfmm * tfmm + twmm * (stmm - tfmm));


            ah = s0 * twmm;

            for (i = 1; i <= n; i++)
            {
                // The distance between the two tee centroids turns vu into horizontal shear; smm
                // 600, h 400 and yh 60 give a distance of 280 and a multiplier of about 2.14.
                dcgmm[i] = hmm - 2 * yhsubmm;
                sdcg[i] = smm / dcgmm[i];
                vnhkn[i] = (ah * fympa) / (1000 * Math.Pow(3, 0.5));
                vchkn[i] = vnhkn[i];
               

                if (whole[i] == 0)
                {
                    vrhkn[i] = 0;
                    vrhvch[i] = 0;
                }
                else
                {
                    vrhkn[i] = vu[i] * sdcg[i];
                    vrhvch[i] = Math.Abs(vrhkn[i]) / vchkn[i];
                }

            }
            // Elastic modulus tw b^2 / 6 of a strip b = s0 + 0.3 d0, converted from mm^3 to cm^3.
            smh = twmm * Math.Pow(s0 + 0.3 * d0mm, 2) / (6 * Math.Pow(10, 3));

            for (i = 1; i <= n; i++)
            {
                if (smm <= 0)
                {
                    MnhkNm[i] = 0;
                    MchkNm[i] = 0;
                }
                else
                {
                    MnhkNm[i] = fympa * smh / 1000;
                    MchkNm[i] = MnhkNm[i];
                }


                if (whole[i] == 0)
                {
                    mrhknm[i] = 0;
                    mrhmch[i] = 0;
                }
                else
                {
                    // Moment from the horizontal shear at lever arm 0.35 d0, in kN m.
                    mrhknm[i] = vrhkn[i] * 0.35 * d0mm / 1000;
                    mrhmch[i] = Math.Abs(mrhknm[i]) / MchkNm[i];
                }
            }

            // Strut of width 0.5 s0 and length half the diagonal sqrt(s0^2 + d0^2). Since r = tw /
            // sqrt(12), kL/r is sqrt(12) times length over tw.
            effwidth = 0.5 * s0;
            efflength = 0.5 * Math.Pow(s0 * s0 + d0mm * d0mm, 0.5);
            aemm2 = effwidth * twmm;
            rg = twmm / Math.Pow(12, 0.5);
            klr = Math.Pow(12, 0.5) * efflength / twmm;
            if (s0 <= 0)
                fempa = 0;
            else fempa = Math.Pow(3.1416, 2) * empa / (klr * klr);
            // fyfe is the squared non-dimensional slenderness, used with imperfection 0.49. For s0
            // 100, d0 300 and tw 8: kL/r = 68.5, fe = 442, fyfe = 0.80, phi = 1.07 and kai is
            // about 0.60.
            fyfe = fympa / fempa;
            phi = 0.5 * (1 + 0.49 * (Math.Pow(fyfe, 0.5) - 0.2) + fyfe);
            if ((1 / (phi + Math.Pow(Math.Pow(phi, 2) - fyfe, 0.5))) < 1)
                kai = 1 / (phi + Math.Pow(Math.Pow(phi, 2) - fyfe, 0.5));
            else kai = 1;
            fcrb = kai * fympa;
            pnkn = fcrb * aemm2 / 1000;

            for (i = 1; i <= n; i++)
            {
                if (whole[i] == 0)
                {
                    PckN[i] = 0;
                    prkn[i] = 0;
                    prpc[i] = 0;
                }
                else
                {
                    // Half the horizontal shear acts as the strut force; solid stations get zero
                    // force and a zero ratio.
                    prkn[i] = vrhkn[i] / 2;
                    PckN[i] = pnkn;
                    prpc[i] = Math.Abs(prkn[i]) / PckN[i];

                }
            }
        }
    }
}
