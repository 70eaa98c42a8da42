/*
 * Computes internal forces at each station along a beam with web openings, turns section and
 * material fields into allowable capacities, and finds the governing demand-to-capacity ratio per
 * station. StationForces fills mu and vu, either by statics for a simply supported span (cases ==
 * 0) or by interpolating tabulated values. MarkOpenings sets whole[i] to flag stations at an
 * opening. CheckAISCASD reads vu, mu and whole, divides nominal strengths by asdv or asdb, and
 * writes ratio arrays that GoverningUtilization reduces to one value and mode per station. All
 * arrays are 1-based class fields, and the loop counter i is a shared field too.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Microsoft.Reporting.WinForms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Cellular_Beam
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Works in three stages: capacities of the solid section, then per-station capacities of
        /// the net section at an opening, then per-station ratios for six checks (web shear,
        /// bending, tee bending, web-post axial, web-post horizontal shear, web-post bending).
        /// whole[i] chooses between solid and net values, so it must already be set for stations
        /// 1..n.
        /// </summary>
        private void CheckAISCASD()
        {
            vnknwoholeaisc = 0.6 * cv1 * fympa * awcm21 / 10;

            // Plastic moment of the solid section. It is the upper bound for every later bending
            // value.
            mpknm1 = ((zxcm31 * fympa) / 1000);

            // A web at or below lampw1 keeps the full plastic moment. Above it, the moment falls
            // linearly toward mrknm1 as hctw1 nears lamrw1. Example: mpknm1 = 100, mrknm1 = 70,
            // lampw1 = 80, lamrw1 = 120, hctw1 = 100 gives 100 − 30 × 0.5 = 85. There is no clamp,
            // so past lamrw1 the line keeps falling below mrknm1.
            if (hctw1 <= lampw1)
            {
                mnoncompweb = mpknm1;
            }
            else
            {
                mnoncompweb = mpknm1 - ((mpknm1 - mrknm1) * ((hctw1 - lampw1) / (lamrw1 - lampw1)));
            }
            // Flange counterpart of the web interpolation, using btf1 between lampf1 and lamrf1.
            if (btf1 <= lampf1)
            {
                mnoncompflange = mpknm1;
            }
            else
            {
                mnoncompflange = mpknm1 - ((mpknm1 - mrknm1) * ((btf1 - lampf1) / (lamrf1 - lampf1)));
            }
            // The in-plane capacity of the solid section is governed by the weaker of the two
            // local checks.
            mnipbknmwoholeaisc = Math.Min(mnoncompweb, mnoncompflange);

            // A non-positive unbraced length turns off lateral-torsional buckling, so that
            // capacity equals the in-plane value.
            if (lbm <= 0)
            {
                mnltbknmwohole = mnipbknmwoholeaisc;
            }
            else
            {
                // Elastic critical stress from Cb, the modulus and the slenderness (lbm × 100) /
                // rtscm1. The square-root term grows with J/Sx and with slenderness, so it raises
                // the stress above the plain Euler-type part.
                fcrmpa1 = ((cb * (Math.Pow(3.1416, 2)) * empa * 10) / (Math.Pow((lbm * 100) / rtscm1, 2))) * (Math.Pow(1 + ((0.078) * (jcm41 * 1 / sxcm31) * (1 / ((hmm / 10) - (tfmm / 10))) * (Math.Pow((lbm * 100) / rtscm1, 2))), 0.5) / 10);
                // Inelastic range: Cb times a linear drop from mpknm1 to 0.7 × fympa × sxcm31 /
                // 1000 as lbcm goes from lpcm1 to lrcm1, capped at mpknm1. With Cb > 1 the
                // uncapped value can exceed the plastic moment, which is why the cap is needed.
                if (mpknm1 < (cb * (mpknm1 - (((mpknm1 - (0.7 * fympa * sxcm31 / 1000))) * ((lbcm - lpcm1) / (lrcm1 - lpcm1))))))
                {
                    minltbknm1 = mpknm1;
                }
                else
                {
                    minltbknm1 = (cb * (mpknm1 - (((mpknm1 - (0.7 * fympa * sxcm31 / 1000))) * ((lbcm - lpcm1) / (lrcm1 - lpcm1)))));
                }
                // The elastic-range moment Sx × Fcr is also capped at the plastic moment.
                if (mpknm1 < ((sxcm31 * fcrmpa1 / 1000)))
                {
                    melltbknm1 = mpknm1;
                }
                else
                {
                    melltbknm1 = ((sxcm31 * fcrmpa1 / 1000));
                }
                // Picks the range by unbraced length: up to lpcm1 is plastic, lrcm1 and beyond is
                // elastic, and anything between uses the interpolated value.
                if (lbcm <= lpcm1)
                {
                    mnltbknmwohole = mpknm1;
                }
                else
                {
                    if (lbcm >= lrcm1)
                    {
                        mnltbknmwohole = melltbknm1;
                    }
                    else
                    {
                        mnltbknmwohole = minltbknm1;
                    }
                }
            }
            // Nominal web shear strength at an opening, using cv2, awtcm2 and a 1.2 factor instead
            // of the solid-web 0.6.
            vnknwholeaisc = 1.2 * fympa * cv2 * awtcm2 / 10;
            // Only the solid-web shear strength is kept in Vohole[1].
            Vohole[1] = vnknwoholeaisc;
            // For each station, the allowable shear is the solid or net nominal value divided by
            // asdv, and vrvc is |vu| over that allowable.
            for (i = 1; i <= n; i++)
            {
                if (whole[i] == 0)
                {
                    vckn[i] = vnknwoholeaisc / asdv;
                }
                else
                {
                    vckn[i] = vnknwholeaisc / asdv;
                }
                vrvc[i] = (Math.Abs(vu[i]) / vckn[i]);
                // Web effectiveness: at a ratio of 0.5 or less the full web thickness counts.
                // Otherwise the factor is 1 − (2|V|/Vn − 1)², using the nominal strength rather
                // than the allowable one. Example: |vu| = 60, Vn = 100 gives 1 − 0.2² = 0.96.
                if (vrvc[i] <= 0.5)
                {
                    tefftw[i] = 1;
                }
                else
                {
                    if (whole[i] == 0)
                    {
                        tefftw[i] = (1 - (Math.Pow((2 * (Math.Abs(vu[i]) / vnknwoholeaisc)) - 1, 2d)));
                    }
                    else
                    {
                        tefftw[i] = (1 - (Math.Pow((2 * (Math.Abs(vu[i]) / vnknwholeaisc)) - 1, 2d)));
                    }
                }
                teffmm[i] = tefftw[i] * twmm;
                // The factor goes negative once |vu| exceeds the nominal strength. A negative
                // thickness is replaced by a tiny positive one, so the tee properties and the
                // division by teffmm[i] in y2submm stay defined.
                if (teffmm[i] < 0)
                {
                    teffmm[i] = 0.0000000000000001;
                }
                else
                {
                    teffmm[i] = teffmm[i] * 1;
                }
            }
            // Computed once and shared by every station.
            lpcm2 = 1.76 * (rycm) * (Math.Pow((empa / fympa), 0.5));

            for (i = 1; i <= n; i++)
            {
                // Net-section moment of inertia: the gross I-shape minus a web strip of depth 0.9
                // × d0mm, scaled by 10^4. None of these properties depends on i except ysubmm,
                // which varies through teffmm[i], so every station gets the same Ix, Sx, J, Zx,
                // rts and lrcm2.
                Ixcm42[i] = (((bfmm * Math.Pow(hmm, 3)) - ((bfmm - twmm) * Math.Pow((hmm - (2 * tfmm)), 3)) - (twmm * Math.Pow((0.9 * d0mm), 3)))) / (12 * (Math.Pow(10, 4)));
                sxcm32[i] = (Ixcm42[i]) / ((hmm) / 20);
                // Torsional constant, using sum of b·t³/3 for the flanges and web, minus the web
                // strip removed by the opening.
                j0cm42[i] = (((2 * bfmm * Math.Pow(tfmm, 3)) + (Math.Pow(twmm, 3) * (hmm - 2 * tfmm))) / (3 * (Math.Pow(10, 4)))) - ((0.9 * d0mm * Math.Pow(twmm, 3)) / (3 * (Math.Pow(10, 4))));
                // When factor2 is below 0.9, the torsional constant is scaled by factor1.
                if (factor2 >= 0.9)
                {
                    jcm42[i] = j0cm42[i];
                }
                else
                {
                    jcm42[i] = factor1 * j0cm42[i];
                }
                rtscm2[i] = Math.Pow((Math.Pow((iycm4x * cwcm62), 0.5) / (sxcm32[i])), 0.5);
                // Plastic modulus: flange couple plus web half-depth term, minus the same term
                // over the removed 0.9 × d0mm strip.
                zxcm32[i] = ((bfmm * tfmm * ((hmm) - tfmm)) + ((twmm / 4) * Math.Pow((hmm - (2 * tfmm)), 2)) - ((twmm / 4) * Math.Pow((0.9 * d0mm), 2))) / (Math.Pow(10, 3));
                // J / (Sx × ho), where ho = (hmm − tfmm) / 10 is the flange centroid spacing. This
                // term feeds the lrcm2 limit.
                jcsxho2[i] = ((jcm42[i]) * (1) / ((sxcm32[i]) * (((hmm) - tfmm) / 10)));
                lrcm2[i] = 1.95 * rtscm2[i] * e07fy * Math.Pow(jcsxho2[i] + (Math.Pow((Math.Pow(jcsxho2[i], 2) + (6.76 / (Math.Pow(e07fy, 2)))), 0.5)), 0.5);
                // Elastic centroid of a tee made of the flange (bfmm × tfmm) and a stem of
                // thickness teffmm[i] down to depth stsubmm, measured from the outer flange face.
                // It is the area-weighted mean of tfmm/2 and (stsubmm + tfmm)/2.
                ysubmm[i] = ((bfmm * Math.Pow(tfmm, 2)) + teffmm[i] * (Math.Pow(stsubmm, 2) - Math.Pow(tfmm, 2))) / (2 * ((bfmm * tfmm) + teffmm[i] * (stsubmm - tfmm)));
                mpknm2[i] = ((zxcm32[i]) * fympa) / (1000);
                // Same linear interpolation as the solid section, but the lower end is taken
                // directly as 0.7 × fympa × sxcm32 / 1000.
                if (sttftw <= lampw2)
                {
                    mnoncompweb2[i] = mpknm2[i];
                }
                else
                {
                    mnoncompweb2[i] = mpknm2[i] - ((mpknm2[i] - (0.7 * fympa * sxcm32[i] / 1000)) * (sttftw - lampw2) / (lamrw2 - lampw2));
                }
                if (btf2 <= lampf2)
                {
                    mnoncompflange2[i] = mpknm2[i];
                }
                else
                {
                    mnoncompflange2[i] = mpknm2[i] - ((mpknm2[i] - (0.7 * fympa * sxcm32[i] / 1000)) * (btf2 - lampf2) / (lamrf2 - lampf2));
                }
                mnipbknmwholeaisc[i] = Math.Min((mnoncompweb2[i]), (mnoncompflange2[i]));
                if (lbm <= 0)
                {
                    mnltbknmwhole[i] = mnipbknmwholeaisc[i];
                }
                else
                {
                    FcrMPa2[i] = ((cb * Math.Pow(3.1416, 2) * empa * 10) / Math.Pow((lbm * 100) / rtscm2[i], 2)) * Math.Pow(1 + (0.078 * ((jcm42[i]) * 1 / (sxcm32[i])) * (1 / ((hmm / 10) - (tfmm / 10))) * Math.Pow((lbm * 100) / rtscm2[i], 2)), 0.5) / 10;
                    // Unlike the solid section, both LTB branches are capped with Math.Min. The
                    // unbraced length is used as 100 × lbm against lpcm2 and lrcm2[i].
                    MinLTBkNm2[i] = Math.Min(mpknm2[i], (cb * (mpknm2[i] - ((mpknm2[i] - (0.7 * fympa * sxcm32[i] / 1000)) * ((100 * lbm) - lpcm2) / (lrcm2[i] - lpcm2)))));
                    melltbknm2[i] = Math.Min(mpknm2[i], ((sxcm32[i]) * FcrMPa2[i]) / 1000);
                    // Picks plastic, elastic or inelastic by 100 × lbm, as for the solid section.
                    if (100 * lbm <= (lpcm2))
                    {
                        mnltbknmwhole[i] = mpknm2[i];
                    }
                    else
                    {
                        if (100 * lbm >= (lrcm2[i]))
                        {
                            mnltbknmwhole[i] = melltbknm2[i];
                        }
                        else
                        {
                            mnltbknmwhole[i] = MinLTBkNm2[i];
                        }
                    }
                }
            }
            // Only Mohole[1] is written here, from solid-section moments, and the first comparison
            // reads whatever Mohole[1] holds on entry.
            for (i = 1; i <= n; i++)
            {
                if (Mohole[1] <= mnipbknmwoholeaisc)
                {
                    Mohole[1] = mnipbknmwoholeaisc;
                }
                else
                {
                    if (lbm > 0)
                    {
                        Mohole[1] = mnltbknmwohole;
                    }
                    else
                    {
                        Mohole[1] = mnipbknmwoholeaisc;
                    }
                }
                // Stations without an opening use the solid-section moments, and stations at an
                // opening use that station's net values.
                if (whole[i] == 0)
                {
                    mnipbknm[i] = mnipbknmwoholeaisc;
                    mnltbknm[i] = mnltbknmwohole;
                }
                else
                {
                    mnipbknm[i] = mnipbknmwholeaisc[i];
                    mnltbknm[i] = mnltbknmwhole[i];
                }
                // The allowable moment is the smaller of in-plane and LTB capacity divided by
                // asdb. mrmc is |mu| over it.
                MckNm[i] = Math.Min(mnipbknm[i], mnltbknm[i]) / asdb;
                mrmc[i] = Math.Abs(mu[i]) / MckNm[i];
            }

            // Compactness flags come from the net-section slenderness limits. They are the same
            // for every station and gate the tee bending capacity below.
            if (btf2 <= lampf2)
            {
                compactflange = 1;
            }
            else
            {
                compactflange = 0;
            }
            if (sttftw <= lampw2)
            {
                compactweb = 1;
            }
            else
            {
                compactweb = 0;
            }
            // Tee bending at openings. Stations without an opening get zero demand and ratio in
            // the else branch.
            for (i = 1; i <= n; i++)
            {
                if (whole[i] == 1)
                {
                    // Plastic neutral axis depths that split the tee area in half. y1 assumes the
                    // axis lies in the flange (A / (2bf)), and y2 assumes it lies in the stem.
                    // Only one is physically valid, which is why y1 ≤ tfmm picks the case.
                    y1submm[i] = (tfmm * bfmm + teffmm[i] * (stsubmm - tfmm)) / (2 * bfmm);
                    y2submm[i] = (teffmm[i] * (stsubmm + tfmm) - tfmm * bfmm) / (2 * teffmm[i]);
                    // The flange's own bending term is multiplied by 0, so only its parallel-axis
                    // term counts, plus the stem's own and parallel-axis terms about ysubmm.
                    itcm4[i] = (0 * bfmm * Math.Pow(tfmm, 3) + bfmm * tfmm * Math.Pow((ysubmm[i] - tfmm / 2), 2) + teffmm[i] / 12 * Math.Pow(stsubmm - tfmm, 3) + teffmm[i] * (stsubmm - tfmm) * Math.Pow((stsubmm - tfmm) / 2 + tfmm - ysubmm[i], 2)) / 10000;
                    // Elastic modulus to the stem tip, the fibre farthest from the centroid at
                    // distance stsubmm − ysubmm.
                    stelasticcm3[i] = 10 * itcm4[i] / (stsubmm - ysubmm[i]);
                    if (y1submm[i] <= tfmm)
                    {
                        zt1subcm3[i] = (bfmm * y1submm[i] * (y1submm[i] / 2) + bfmm / 2 * Math.Pow((tfmm - y1submm[i]), 2) + teffmm[i] * (stsubmm - tfmm) * ((stsubmm - tfmm) / 2 + tfmm - y1submm[i])) / 1000;
                    }
                    else { zt1subcm3[i] = 0; }
                    if (y2submm[i] > tfmm)
                    {
                        zt2subcm3[i] = (bfmm * tfmm * (y2submm[i] - tfmm / 2) + teffmm[i] / 2 * Math.Pow(y2submm[i] - tfmm, 2) + teffmm[i] / 2 * Math.Pow(stsubmm - y2submm[i], 2)) / 1000;
                    }
                    else { zt2subcm3[i] = 0; }
                    // Uses the plastic modulus for whichever neutral-axis case applies. The other
                    // case was set to 0.
                    if (y1submm[i] <= tfmm)
                    {
                        ztsubcm3[i] = zt1subcm3[i];
                    }
                    else
                    {
                        ztsubcm3[i] = zt2subcm3[i];
                    }
                    // Plastic tee moment, capped at 1.6 times the elastic tee moment.
                    MnvtkNm[i] = Math.Min(ztsubcm3[i] * fympa / 1000, 1.6 * (stelasticcm3[i] * fympa / 1000));
                    mnvcknm[i] = stelasticcm3[i] * fympa / 1000;
                    // Both tees (factor 2) count only when flange and web are both compact.
                    // Otherwise the capacity is 0, which skips the reduction below.
                    if (compactflange == 1 && compactweb == 1)
                    {
                        mnvknm[i] = 2 * (MnvtkNm[i] + mnvcknm[i]);
                    }
                    else
                    {
                        mnvknm[i] = 0;
                    }
                    // Tee bending demand taken as 0.45 × vu × d0mm / 1000.
                    mrvknm[i] = 0.45 * vu[i] * d0mm / 1000;
                    if (mnvknm[i] == 0)
                    {
                        mnvredknm[i] = 0;
                    }
                    else
                    {
                        // Reduces the tee capacity by (|Mu| / Mn)², where Mn is the smaller of the
                        // in-plane and LTB capacity. Example: a ratio of 0.6 leaves 64 %. When the
                        // squared ratio reaches 1, capacity and ratio are set to 0.
                        if (Math.Pow(Math.Abs(mu[i]) / Math.Min(mnipbknm[i], mnltbknm[i]), 2) >= 1)
                        {
                            mcvknm[i] = 0;
                            mrvmcv[i] = 0;
                        }
                        else
                        {
                            mnvredknm[i] = mnvknm[i] * (1 - (Math.Pow(Math.Abs(mu[i]) / Math.Min(mnipbknm[i], mnltbknm[i]), 2)));
                            mcvknm[i] = mnvredknm[i] / asdb;
                            mrvmcv[i] = Math.Abs(mrvknm[i]) / mcvknm[i];
                        }
                    }
                }
                else { mnvredknm[i] = 0; mrvknm[i] = 0; mrvmcv[i] = 0; }
            }
            // Centroid of the full-web tee (depth stmm, web twmm) from the outer flange face.
            // Twice it, subtracted from hmm, gives the distance between the top and bottom tee
            // centroids.
            yhsubmm = (bfmm * tfmm * tfmm / 2 + twmm * (stmm - tfmm) * ((stmm - tfmm) / 2 + tfmm)) / (bfmm * tfmm + twmm * (stmm - tfmm));
            // Horizontal shear area of the web post between openings: width s0 times web
            // thickness.
            ah = s0 * twmm;
            for (i = 1; i <= n; i++)
            {
                dcgmm[i] = hmm - 2 * yhsubmm;
                // Horizontal web-post shear is vu × smm / dcgmm. Example: smm = 600, dcgmm = 400
                // gives 1.5 × vu.
                sdcg[i] = smm / dcgmm[i];
                // The nominal web-post shear capacity is the same at every station.
                vnhkn[i] = 0.6 * ah * fympa / 1000;
                vchkn[i] = vnhkn[i] / asdv;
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
            // Elastic modulus of the web post, over a width of s0 + 0.3 × d0mm.
            smh = twmm * Math.Pow(s0 + 0.3 * d0mm, 2) / (6 * (Math.Pow(10, 3)));
            for (i = 1; i <= n; i++)
            {
                // With no opening spacing (smm ≤ 0), web-post bending capacity is set to 0.
                if (smm <= 0)
                {
                    MnhkNm[i] = 0;
                    MchkNm[i] = 0;
                }
                else
                {
                    MnhkNm[i] = fympa * smh / 1000;
                    MchkNm[i] = MnhkNm[i] / asdb;
                }
                if (whole[i] == 0)
                {
                    mrhknm[i] = 0;
                    mrhmch[i] = 0;
                }
                else
                {
                    // Web-post moment is the horizontal shear times a 0.35 × d0mm lever arm.
                    mrhknm[i] = vrhkn[i] * 0.35 * d0mm / 1000;
                    mrhmch[i] = Math.Abs(mrhknm[i]) / MchkNm[i];
                }
            }
            // The web post is treated as a strut of width 0.5 × s0 and length half the diagonal of
            // s0 by d0mm. Example: s0 = 100, d0mm = 240 gives 0.5 × 260 = 130.
            effwidth = 0.5 * s0;
            efflength = 0.5 * Math.Pow(Math.Pow(s0, 2) + Math.Pow(d0mm, 2), 0.5);
            aemm2 = effwidth * twmm;
            rg = twmm / Math.Pow(12, 0.5);
            // Equals efflength / rg, since rg = twmm / √12.
            klr = (Math.Pow(12, 0.5)) * (efflength) / twmm;
            if (smm <= 0)
            {
                fempa = 0;
            }
            else
            {
                fempa = Math.Pow(3.1416, 2) * empa / Math.Pow(klr, 2);
            }
            // Column curve: up to Fy/Fe = 2.25 the stress is 0.658^(Fy/Fe) × Fy, and beyond it
            // 0.877 × Fe. Example: Fy/Fe = 1 gives 0.658 × Fy.
            fyfe = fympa / fempa;
            if (fyfe <= 2.25)
            {
                fcrm = Math.Pow(0.658, fyfe) * fympa;
            }
            else
            {
                fcrm = 0.877 * fempa;
            }
            // The stress is capped at fympa, and is 0 when there is no opening spacing.
            if (smm <= 0)
            {
                fcrb = 0;
            }
            else
            {
                fcrb = Math.Min(fympa, fcrm);
            }
            pnkn = fcrb * aemm2 / 1000;
            // Half the horizontal shear acts as the web-post axial demand. Its allowable capacity
            // divides by asdb. Stations without an opening get zeros.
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
                    prkn[i] = vrhkn[i] / 2;
                    PckN[i] = pnkn / asdb;
                    prpc[i] = Math.Abs(prkn[i]) / PckN[i];
                }
            }
        }
        /// <summary>
        /// With cases == 0, the span lm carries uniform load wuy plus k point loads puy[g] at
        /// lcase0[g], and the simply supported statics give shear and moment at each station X[i].
        /// Otherwise mu and vu are interpolated from mui and vui tabulated at lcase1[1..q].
        /// </summary>
        private void StationForces()
        {
            // Station 1 is handled on its own. For it, the point-load shear is the left reaction,
            // the sum of puy × (lm − a) / lm. The k == 1 branch gives the same value as the loop.
            shearknp[1] = 0;
            if (cases == 0)
            {
                // Uniform-load moment w·x·(L − x)/2 and shear w·(L/2 − x). Example: w = 10, L = 6,
                // x = 2 gives M = 40 and V = 10.
                MomentkNmw[1] = wuy * (X[1] / 2) * (lm - X[1]);
                momentknmp[1] = 0;
                shearknw[1] = wuy * (lm / 2 - X[1]);
                if (k == 1)
                {
                    shearknp[1] = puy[1] * ((lm - lcase0[1]) / lm);
                }
                else
                {
                    for (i = 1; i <= k; i++)
                    {
                        shearknp[1] = shearknp[1] + puy[i] * ((lm - lcase0[i]) / lm);
                    }
                }
                mu[1] = MomentkNmw[1] + momentknmp[1];
                vu[1] = shearknw[1] + shearknp[1];
            }
            else
            {
                // In tabulated mode, station 1 takes the first tabulated moment and shear
                // directly.
                mu[1] = mui[1];
                vu[1] = vui[1];
            }
            for (i = 2; i <= n; i++)
            {
                if (cases == 0)
                {
                    shearknw[i] = wuy * (lm / 2 - X[i]);
                    shearknp[i] = 0;
                    for (g = 1; g <= k; g++)
                    {
                        // A point load adds P(1 − a/L) to the shear at or left of it, and −P·a/L
                        // right of it. Example: P = 20, a = 2, L = 6, x = 1 gives 13.33.
                        if (X[i] <= lcase0[g])
                        {
                            shearknp[i] = shearknp[i] + (puy[g] - puy[g] * lcase0[g] / lm);
                        }
                        else
                        {
                            shearknp[i] = shearknp[i] - puy[g] * lcase0[g] / lm;
                        }
                    }
                    MomentkNmw[i] = wuy * (X[i] / 2) * (lm - X[i]);
                    momentknmp[i] = 0;
                    for (g = 1; g <= k; g++)
                    {
                        if (X[i] <= lcase0[g])
                        {
                            // Left of the load, the moment is the left reaction times x. Right of
                            // it, the expression simplifies to P·a·(L − x)/L. Example: P = 20, a =
                            // 2, L = 6, x = 3 gives 20.
                            momentknmp[i] = momentknmp[i] + (puy[g] - puy[g] * lcase0[g] / lm) * X[i];
                        }
                        else
                        {
                            momentknmp[i] = momentknmp[i] + puy[g] * (X[i] - lcase0[g] * X[i] / lm - (X[i] - lcase0[g]));
                        }
                    }
                    mu[i] = MomentkNmw[i] + momentknmp[i];
                    vu[i] = shearknw[i] + shearknp[i];
                }
                else
                {
                    // Scans the tabulated segments. Strictly inside a segment, mu and vu are
                    // interpolated linearly. Example: lcase1 0 and 4, mui 0 and 80, X = 1 gives
                    // 20. An exact hit on lcase1[g] takes that row. Anything else leaves mu[i] and
                    // vu[i] unchanged, including X equal to lcase1[1].
                    for (g = 2; g <= q; g++)
                    {
                        if ((X[i] > (lcase1[g - 1])) && X[i] < lcase1[g])
                        {
                            mu[i] = mui[g - 1] + (X[i] - lcase1[g - 1]) * ((mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]));
                            vu[i] = vui[g - 1] + (X[i] - lcase1[g - 1]) * ((vui[g] - vui[g - 1]) / (lcase1[g] - lcase1[g - 1]));
                        }
                        else
                        {
                            if (X[i] == lcase1[g])
                            {
                                mu[i] = mui[g];
                                vu[i] = vui[g];
                            }
                            else
                            {
                                mu[i] = mu[i] * 1;
                                vu[i] = vu[i] * 1;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For each station, keeps the largest absolute ratio of the six checks. Mode records its
        /// source: 1 vrvc, 2 mrmc, 3 mrvmcv, 4 prpc, 5 vrhvch, 6 mrhmch. Because the tests use
        /// &lt;=, ties go to the later check. Results are stored one slot lower than the station
        /// index.
        /// </summary>
        private void GoverningUtilization()
        {
            if (numloc == 1)
            {
                // Stations 2 to n − 1 fill slots 1 to n − 2, so the two end stations are left out.
                for (i = 2; i <= n - 1; i++)
                {
                    Utilization[i - 1] = 0;
                    Mode[i - 1] = 0;
                    if (Utilization[i - 1] <= Math.Abs(vrvc[i]))
                    {
                        Utilization[i - 1] = Math.Abs(vrvc[i]);
                        Mode[i - 1] = 1;
                    }
                    else
                    {
                        Utilization[i - 1] = Utilization[i - 1] * 1;
                        Mode[i - 1] = Mode[i - 1] * 1;
                    }
                    if (Utilization[i - 1] <= Math.Abs(mrmc[i]))
                    {
                        Utilization[i - 1] = Math.Abs(mrmc[i]);
                        Mode[i - 1] = 2;
                    }
                    else
                    {
                        Utilization[i - 1] = Utilization[i - 1] * 1;
                        Mode[i - 1] = Mode[i - 1] * 1;
                    }
                    if (Utilization[i - 1] <= Math.Abs(mrvmcv[i]))
                    {
                        Utilization[i - 1] = Math.Abs(mrvmcv[i]);
                        Mode[i - 1] = 3;
                    }
                    else
                    {
                        Utilization[i - 1] = Utilization[i - 1] * 1;
                        Mode[i - 1] = Mode[i - 1] * 1;
                    }
                    if (Utilization[i - 1] <= Math.Abs(prpc[i]))
                    {
                        Utilization[i - 1] = Math.Abs(prpc[i]);
                        Mode[i - 1] = 4;
                    }
                    else
                    {
                        Utilization[i - 1] = Utilization[i - 1] * 1;
                        Mode[i - 1] = Mode[i - 1] * 1;
                    }
                    if (Utilization[i - 1] <= Math.Abs(vrhvch[i]))
                    {
                        Utilization[i - 1] = Math.Abs(vrhvch[i]);
                        Mode[i - 1] = 5;
                    }
                    else
                    {
                        Utilization[i - 1] = Utilization[i - 1] * 1;
                        Mode[i - 1] = Mode[i - 1] * 1;
                    }
                    if (Utilization[i - 1] <= Math.Abs(mrhmch[i]))
                    {
                        Utilization[i - 1] = Math.Abs(mrhmch[i]);
                        Mode[i - 1] = 6;
                    }
                    else
                    {
                        Utilization[i - 1] = Utilization[i - 1] * 1;
                        Mode[i - 1] = Mode[i - 1] * 1;
                    }
                }
            }
            else
            {
                // Slots 1 to n − 3 are filled. Up to n / 2 each slot reads station i, and beyond
                // that it reads station i + 1, so station n / 2 + 1 is skipped. Example: n = 10
                // reads stations 2–5, then 7–9.
                for (i = 2; i <= n - 2; i++)
                {
                    if (i <= n / 2)
                    {
                        Utilization[i - 1] = 0;
                        Mode[i - 1] = 0;
                        if (Utilization[i - 1] <= Math.Abs(vrvc[i]))
                        {
                            Utilization[i - 1] = Math.Abs(vrvc[i]);
                            Mode[i - 1] = 1;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(mrmc[i]))
                        {
                            Utilization[i - 1] = Math.Abs(mrmc[i]);
                            Mode[i - 1] = 2;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(mrvmcv[i]))
                        {
                            Utilization[i - 1] = Math.Abs(mrvmcv[i]);
                            Mode[i - 1] = 3;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(prpc[i]))
                        {
                            Utilization[i - 1] = Math.Abs(prpc[i]);
                            Mode[i - 1] = 4;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(vrhvch[i]))
                        {
                            Utilization[i - 1] = Math.Abs(vrhvch[i]);
                            Mode[i - 1] = 5;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(mrhmch[i]))
                        {
                            Utilization[i - 1] = Math.Abs(mrhmch[i]);
                            Mode[i - 1] = 6;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                    }
                    else
                    {
                        Utilization[i - 1] = 0;
                        Mode[i - 1] = 0;
                        if (Utilization[i - 1] <= Math.Abs(vrvc[i + 1]))
                        {
                            Utilization[i - 1] = Math.Abs(vrvc[i + 1]);
                            Mode[i - 1] = 1;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(mrmc[i + 1]))
                        {
                            Utilization[i - 1] = Math.Abs(mrmc[i + 1]);
                            Mode[i - 1] = 2;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(mrvmcv[i + 1]))
                        {
                            Utilization[i - 1] = Math.Abs(mrvmcv[i + 1]);
                            Mode[i - 1] = 3;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(prpc[i + 1]))
                        {
                            Utilization[i - 1] = Math.Abs(prpc[i + 1]);
                            Mode[i - 1] = 4;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(vrhvch[i + 1]))
                        {
                            Utilization[i - 1] = Math.Abs(vrhvch[i + 1]);
                            Mode[i - 1] = 5;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                        if (Utilization[i - 1] <= Math.Abs(mrhmch[i + 1]))
                        {
                            Utilization[i - 1] = Math.Abs(mrhmch[i + 1]);
                            Mode[i - 1] = 6;
                        }
                        else
                        {
                            Utilization[i - 1] = Utilization[i - 1] * 1;
                            Mode[i - 1] = Mode[i - 1] * 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Net effect: stations 1 and n are marked solid, stations 3 to n − 2 are at openings, and
        /// stations 2 and n − 1 depend on the display3 test. The fixed-index writes repeat every
        /// pass but give the same final pattern.
        /// </summary>
        private void MarkOpenings()
        {
            whole[1] = 0;
            for (i = 2; i <= n; i++)
            {
                whole[i] = 1;
                whole[n] = 0;

                // The test reduces to display3 ≥ d0mm. Example: d0mm = 300, display3 = 320 gives
                // 170 ≥ 150, so stations 2 and n − 1 are marked as openings.
                if (display3 - (d0mm / 2) >= 0.5 * d0mm)
                {
                    whole[2] = 1;
                    whole[n - 1] = 1;
                }
                else
                {
                    whole[2] = 0;
                    whole[n - 1] = 0;
                }
            }
        }
    }
}
