/*
 * Works out a moment-gradient factor cb for a span lm. The span is split into unbraced segments of
 * length lbm, and a shorter last segment takes what is left. One method gets moments from a table
 * of stations lcase1 and values mui by linear interpolation. The other builds them from a simply
 * supported span under uniform load wuy and point loads puy at lcase0. For each segment, both take
 * moments at the quarter, half and three-quarter points, find the largest absolute moment over 11
 * samples, and form cbx, capped at 3. cb then becomes the smallest cbx, raised to 1 if lower.
 * Inputs, results and loop counters are all class members, not locals.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;

using Microsoft.Reporting;
using Microsoft.Reporting.WinForms;

using iTextSharp.text.pdf;
using iTextSharp.text;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Leaves cb as the smallest segment factor, at least 1. The table has stations
        /// lcase1[1..q] with moments mui[1..q]. An interval only matches when lcase1[g - 1] &lt;
        /// lcase1[g]. numberLb must stay below 200, the length of the per-segment arrays.
        /// </summary>
        private void MomentGradientFromTable()
        {
            // A ratio that is not whole gives its whole part plus one segment: for lm = 10 and
            // lbm = 4 the ratio is 2.5, and for lm = 10.4 it is 2.6; both give numberLb = 3. The
            // equality test treats a ratio that is exactly whole as a whole number of segments.
            if (lm / lbm == Convert.ToInt32(lm / lbm))
            {
                numberLb = Convert.ToInt32(lm / lbm);
            }
            else numberLb = Convert.ToInt32(Math.Floor(lm / lbm)) + 1;
            // Quarter, half and three-quarter distances into a full segment of length lbm. Middle
            // segments add them to their start, (iii - 1) * lbm.
            lb25 = 0.25 * lbm;
            lb5 = 0.5 * lbm;
            lb75 = 0.75 * lbm;
            // The last segment covers what is left after numberLb - 1 full segments. For lm = 10
            // and lbm = 4 it is 10 - 8 = 2 long, so llb25 = 0.5, llb5 = 1 and llb75 = 1.5, and its
            // points lie at 8.5, 9 and 9.5.
            llb25 = (lm - (numberLb - 1) * lbm) * 0.25;
            llb5 = (lm - (numberLb - 1) * lbm) * 0.5;
            llb75 = (lm - (numberLb - 1) * lbm) * 0.75;
            // Step between the 11 samples is a tenth of the segment, so ten steps span it. With
            // lbm = 4, datax1 = 0.4; with the remainder 2, datax2 = 0.2.
            datax1 = lbm / 10;
            datax2 = (lm - (numberLb - 1) * lbm) / 10;
            // A fresh array each call. Only indices 1 to 11 are used, and they are rewritten for
            // every segment.
            xcb = new double[200];
            //tim may bm
            for (iii = 1; iii <= numberLb; iii++)
            {
                // The first-segment test comes first, so a span with numberLb = 1 takes this
                // branch.
                if (iii == 1)
                {
                    //tim 1/4
                    for (g = 2; g <= q; g++)
                    {
                        // Linear interpolation in the table when lb25 lies strictly between
                        // stations g - 1 and g. With stations 2 and 4 holding 10 and 30, lb25 = 3
                        // gives 10 + 1 · 20 / 2 = 20. The scan runs over every g, so when several
                        // intervals or stations match, the last one wins.
                        if (lb25 > lcase1[g - 1] && lb25 < lcase1[g])
                        {
                            ma[1] = mui[g - 1] + (lb25 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if (lb25 == lcase1[g])
                            {
                                // A point exactly on a station takes its moment directly. A point
                                // on lcase1[1], or outside the table, matches nothing, and ma[1]
                                // keeps whatever it held before.
                                ma[1] = mui[g];
                            }
                            else ma[1] = ma[1] * 1;
                    }
                    //tim 1/2
                    for (g = 2; g <= q; g++)
                    {
                        // Mid-segment moment by the same search. In the factor it carries weight
                        // 4, against 3 for each quarter point.
                        if (lb5 > lcase1[g - 1] && lb5 < lcase1[g])
                        {
                            mb[1] = mui[g - 1] + (lb5 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if (lb5 == lcase1[g])
                            {
                                mb[1] = mui[g];
                            }
                            else mb[1] = mb[1] * 1;
                    }
                    //tim 3/4
                    for (g = 2; g <= q; g++)
                    {
                        // Three-quarter point. With lbm = 4 the three searches look up x = 1, 2
                        // and 3.
                        if (lb75 > lcase1[g - 1] && lb75 < lcase1[g])
                        {
                            mc[1] = mui[g - 1] + (lb75 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if (lb75 == lcase1[g])
                            {
                                mc[1] = mui[g];
                            }
                            else mc[1] = mc[1] * 1;
                    }

                    //tim mui co xet truong hop tai truc tiep
                    for (m = 1; m <= 11; m++)
                    {
                        // Sample 1 sits at x = 0, where the moment comes from mui[1] with no
                        // search.
                        if (m == 1)
                        {
                            xcb[1] = 0;
                            mincb[1] = mui[1];
                        }
                        else if (m == 11)
                        {
                            // The end point is set outright instead of adding datax1 ten times.
                            // Rounding in that sum could move it off lbm and miss a station that
                            // lies exactly at lbm.
                            xcb[11] = Convert.ToDouble(lbm);
                            for (g = 2; g <= q; g++)
                            {
                                if (xcb[11] > lcase1[g - 1] && xcb[11] < lcase1[g])
                                {
                                    mincb[11] = mui[g - 1] + (xcb[11] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                                }
                                else
                                    if (xcb[11] == lcase1[g])
                                    {
                                        mincb[11] = mui[g];
                                    }
                                    else mincb[11] = mincb[11] * 1;
                            }
                        }
                        else
                        {
                            // Samples 2 to 10 step by datax1 from the one before. With lbm = 4
                            // they fall at 0.4, 0.8, … 3.6.
                            xcb[m] = xcb[m - 1] + datax1;
                            for (g = 2; g <= q; g++)
                            {
                                if (xcb[m] > lcase1[g - 1] && xcb[m] < lcase1[g])
                                {
                                    mincb[m] = mui[g - 1] + (xcb[m] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                                }
                                else
                                    if (xcb[m] == lcase1[g])
                                    {
                                        mincb[m] = mui[g];
                                    }
                                    else mincb[m] = mincb[m] * 1;
                            }
                        }
                        //tim gia tri mmax
                        if (m == 1) mmax[1] = Math.Abs(mincb[1]);
                        else mmax[1] = Math.Max(mmax[1], Math.Abs(mincb[m]));
                    }
                    // mmaxview is overwritten for every segment, so after the loop it holds mmax
                    // of the last one.
                    mmaxview = mmax[1];
                    //++++++++++++++tinh cbx[1]++++++++
                    cbx[1] = 2.5 * 5 * Math.Abs(mmax[1]) / (2.5 * Math.Abs(mmax[1]) + 3 * Math.Abs(ma[1]) + 4 * Math.Abs(mb[1]) + 3 * Math.Abs(mc[1]));
                    // cbx = 12.5 · Mmax / (2.5 · Mmax + 3 · |MA| + 4 · |MB| + 3 · |MC|). A
                    // constant moment M gives 12.5M / 12.5M = 1. Mmax = 100, MA = 50, MB = 100 and
                    // MC = 50 give 1250 / 950 ≈ 1.32. Values above 3 are cut to 3. If every moment
                    // is 0, the division is 0 / 0 and gives NaN, which this test leaves as it is.
                    if (cbx[1] > 3)
                    {
                        cbx[1] = 3;
                    }
                    else cbx[1] = cbx[1] * 1;
                }
                //dam ben phai
                else if (iii == numberLb)
                {
                    //tim 1/4
                    for (g = 2; g <= q; g++)
                    {
                        // The last segment starts at (numberLb - 1) * lbm and uses the shorter
                        // offsets llb25, llb5 and llb75. The table search is otherwise the same.
                        if ((numberLb - 1) * lbm + llb25 > lcase1[g - 1] && (numberLb - 1) * lbm + llb25 < lcase1[g])
                        {
                            ma[numberLb] = mui[g - 1] + ((numberLb - 1) * lbm + llb25 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if ((numberLb - 1) * lbm + llb25 == lcase1[g])
                            {
                                ma[numberLb] = mui[g];
                            }
                            else ma[numberLb] = ma[numberLb] * 1;
                    }
                    //tim 1/2
                    for (g = 2; g <= q; g++)
                    {
                        if ((numberLb - 1) * lbm + llb5 > lcase1[g - 1] && (numberLb - 1) * lbm + llb5 < lcase1[g])
                        {
                            mb[numberLb] = mui[g - 1] + ((numberLb - 1) * lbm + llb5 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if ((numberLb - 1) * lbm + llb5 == lcase1[g])
                            {
                                mb[numberLb] = mui[g];
                            }
                            else mb[numberLb] = mb[numberLb] * 1;
                    }
                    //tim 3/4
                    for (g = 2; g <= q; g++)
                    {
                        if ((numberLb - 1) * lbm + llb75 > lcase1[g - 1] && (numberLb - 1) * lbm + llb75 < lcase1[g])
                        {
                            mc[numberLb] = mui[g - 1] + ((numberLb - 1) * lbm + llb75 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if ((numberLb - 1) * lbm + llb75 == lcase1[g])
                            {
                                mc[numberLb] = mui[g];
                            }
                            else mc[numberLb] = mc[numberLb] * 1;
                    }

                    //tim mui co xet truong hop tai truc tiep
                    for (m = 1; m <= 11; m++)
                    {
                        if (m == 1)
                        {
                            // Samples start at the last segment's left end and step by datax2.
                            // Sample 11 is set to lm itself.
                            xcb[1] = (numberLb - 1) * lbm;
                            for (g = 2; g <= q; g++)
                            {
                                if (xcb[1] > lcase1[g - 1] && xcb[1] < lcase1[g])
                                {
                                    mincb[1] = mui[g - 1] + (xcb[1] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                                }
                                else
                                    if (xcb[1] == lcase1[g])
                                    {
                                        mincb[1] = mui[g];
                                    }
                                    else mincb[1] = mincb[1] * 1;
                            }
                        }
                        else if (m > 1 && m < 11)
                        {
                            // Steps of a tenth of the shorter last segment: 8.2, 8.4, … 9.8 for lm
                            // = 10 and lbm = 4.
                            xcb[m] = xcb[m - 1] + datax2;
                            for (g = 2; g <= q; g++)
                            {
                                if (xcb[m] > lcase1[g - 1] && xcb[m] < lcase1[g])
                                {
                                    mincb[m] = mui[g - 1] + (xcb[m] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                                }
                                else
                                    if (xcb[m] == lcase1[g])
                                    {
                                        mincb[m] = mui[g];
                                    }
                                    else mincb[m] = mincb[m] * 1;
                            }
                        }
                        else
                        {
                            // Set to lm directly, for the same rounding reason as lbm in the first
                            // segment.
                            xcb[11] = Convert.ToDouble(lm);
                            for (g = 2; g <= q; g++)
                            {
                                if (xcb[11] > lcase1[g - 1] && xcb[11] < lcase1[g])
                                {
                                    mincb[11] = mui[g - 1] + (xcb[11] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                                }
                                else
                                    if (xcb[11] == lcase1[g])
                                    {
                                        mincb[11] = mui[g];
                                    }
                                    else mincb[11] = mincb[11] * 1;
                            }
                        }
                        //tim gia tri mmax
                        if (m == 1) mmax[numberLb] = Math.Abs(mincb[1]);
                        else
                        {
                            mmax[numberLb] = Math.Max(mmax[numberLb], Math.Abs(mincb[m]));
                        }
                    }
                    // mmaxview takes this segment's mmax, the value it keeps after the method
                    // returns.
                    mmaxview = mmax[numberLb];
                    //++++++++++++++tinh cbx[numberLb]++++++++
                    cbx[numberLb] = 2.5 * 5 * Math.Abs(mmax[numberLb]) / (2.5 * Math.Abs(mmax[numberLb]) + 3 * Math.Abs(ma[numberLb]) + 4 * Math.Abs(mb[numberLb]) + 3 * Math.Abs(mc[numberLb]));
                    if (cbx[numberLb] > 3)
                    {
                        cbx[numberLb] = 3;
                    }
                    else cbx[numberLb] = cbx[numberLb] * 1;
                }
                //dam o giua
                else
                {
                    //tim 1/4
                    for (g = 2; g <= q; g++)
                    {
                        // A middle segment iii spans (iii - 1) * lbm to iii * lbm. For lbm = 4 and
                        // iii = 2 the three points are 5, 6 and 7.
                        if ((iii - 1) * lbm + lb25 > lcase1[g - 1] && (iii - 1) * lbm + lb25 < lcase1[g])
                        {
                            ma[iii] = mui[g - 1] + ((iii - 1) * lbm + lb25 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if ((iii - 1) * lbm + lb25 == lcase1[g])
                            {
                                ma[iii] = mui[g];
                            }
                            else ma[iii] = ma[iii] * 1;
                    }
                    //tim 1/2
                    for (g = 2; g <= q; g++)
                    {
                        if ((iii - 1) * lbm + lb5 > lcase1[g - 1] && (iii - 1) * lbm + lb5 < lcase1[g])
                        {
                            mb[iii] = mui[g - 1] + ((iii - 1) * lbm + lb5 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if ((iii - 1) * lbm + lb5 == lcase1[g])
                            {
                                mb[iii] = mui[g];
                            }
                            else mb[iii] = mb[iii] * 1;
                    }
                    //tim 3/4
                    for (g = 2; g <= q; g++)
                    {
                        if ((iii - 1) * lbm + lb75 > lcase1[g - 1] && (iii - 1) * lbm + lb75 < lcase1[g])
                        {
                            mc[iii] = mui[g - 1] + ((iii - 1) * lbm + lb75 - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                        }
                        else
                            if ((iii - 1) * lbm + lb75 == lcase1[g])
                            {
                                mc[iii] = mui[g];
                            }
                            else mc[iii] = mc[iii] * 1;
                    }

                    //tim mui co xet truong hop tai truc tiep
                    for (m = 1; m <= 11; m++)
                    {
                        if (m == 1)
                        {
                            // Samples run from the segment start, 4 for iii = 2 with lbm = 4, to
                            // its end at 8.
                            xcb[1] = (iii - 1) * lbm;
                            for (g = 2; g <= q; g++)
                            {
                                if (xcb[1] > lcase1[g - 1] && xcb[1] < lcase1[g])
                                {
                                    mincb[1] = mui[g - 1] + (xcb[1] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                                }
                                else
                                    if (xcb[1] == lcase1[g])
                                    {
                                        mincb[1] = mui[g];
                                    }
                                    else mincb[1] = mincb[1] * 1;
                            }
                        }
                        else if (m == 11)
                        {
                            xcb[11] = iii * lbm;
                            for (g = 2; g <= q; g++)
                            {
                                if (xcb[11] > lcase1[g - 1] && xcb[11] < lcase1[g])
                                {
                                    mincb[11] = mui[g - 1] + (xcb[11] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                                }
                                else
                                    if (xcb[11] == lcase1[g])
                                    {
                                        mincb[11] = mui[g];
                                    }
                                    else mincb[11] = mincb[11] * 1;
                            }
                        }
                        else
                        {
                            // Middle segments are full length lbm, so they step by datax1.
                            xcb[m] = xcb[m - 1] + datax1;
                            for (g = 2; g <= q; g++)
                            {
                                if (xcb[m] > lcase1[g - 1] && xcb[m] < lcase1[g])
                                {
                                    mincb[m] = mui[g - 1] + (xcb[m] - lcase1[g - 1]) * (mui[g] - mui[g - 1]) / (lcase1[g] - lcase1[g - 1]);
                                }
                                else
                                    if (xcb[m] == lcase1[g])
                                    {
                                        mincb[m] = mui[g];
                                    }
                                    else mincb[m] = mincb[m] * 1;
                            }
                        }
                        //tim gia tri mmax
                        if (m == 1) mmax[iii] = Math.Abs(mincb[1]);
                        else mmax[iii] = Math.Max(mmax[iii], Math.Abs(mincb[m]));
                    }
                    mmaxview = mmax[iii];
                    //++++++++++++++tinh cbx[iii]++++++++
                    cbx[iii] = 2.5 * 5 * Math.Abs(mmax[iii]) / (2.5 * Math.Abs(mmax[iii]) + 3 * Math.Abs(ma[iii]) + 4 * Math.Abs(mb[iii]) + 3 * Math.Abs(mc[iii]));
                    if (cbx[iii] > 3)
                    {
                        cbx[iii] = 3;
                    }
                    else cbx[iii] = cbx[iii] * 1;
                }
            }
            //tim min(cbx[ii])
            for (ii = 1; ii <= numberLb; ii++)
                if (ii == 1) cb = cbx[1];
                else if (g == 2) cb = Math.Min(cb, cbx[ii]);
                else cb = Math.Min(cb, cbx[ii]);

            // cb is now the smallest cbx of segments 1 to numberLb: 1.32, 0.95 and 1.14 give 0.95.
            // Any value under 1 is raised to 1, so here cb becomes 1. A quarter-point moment above
            // every sampled moment can push cbx below 1.
            if (cb < 1)
            {
                cb = 1;
            }
            else cb *= 1;
        }

        /// <summary>
        /// Computes the same factor as MomentGradientFromTable, but builds the moments directly
        /// from a simply supported span lm. It uses the uniform load wuy and k point loads puy[g]
        /// at positions lcase0[g], indexed from 1. With k = 0 only the uniform-load part
        /// contributes.
        /// </summary>
        private void MomentGradientFromLoads()
        {
            //tinh so case load
            if (lm / lbm == Convert.ToInt32(lm / lbm))
            {
                numberLb = Convert.ToInt32(lm / lbm);
            }
            else numberLb = Convert.ToInt32(Math.Floor(lm / lbm)) + 1;
            lb25 = 0.25 * lbm;
            lb5 = 0.5 * lbm;
            lb75 = 0.75 * lbm;
            llb25 = (lm - (numberLb - 1) * lbm) * 0.25;
            llb5 = (lm - (numberLb - 1) * lbm) * 0.5;
            llb75 = (lm - (numberLb - 1) * lbm) * 0.75;
            datax1 = lbm / 10;
            datax2 = (lm - (numberLb - 1) * lbm) / 10;
            

            xcb = new double[200];

            //tim may bm
            for (iii = 1; iii <= numberLb; iii++)
            {
                // First segment, 0 to lbm. As in the table method, it also handles a span with
                // numberLb = 1.
                if (iii == 1)//dam ben trai
                {
                    //++++++++++tinh ma va mmax++++++++++++
                    Maw[1] = wuy * (lb25 / 2) * (lm - lb25);
                    // Maw above and these two lines use the uniform-load moment wuy · x / 2 · (lm
                    // - x) of a simply supported span. wuy = 2, lm = 10 and x = 2.5 give 2 · 1.25
                    // · 7.5 = 18.75.
                    mbw[1] = wuy * (lb5 / 2) * (lm - lb5);
                    mcw[1] = wuy * (lb75 / 2) * (lm - lb75);
                    // The point-load sums restart at zero for each segment, because the loop below
                    // only adds to them.
                    mapo[1] = 0;
                    mbpo[1] = 0;
                    mcpo[1] = 0;
                    for (g = 1; g <= k; g++)
                    {
                        // Each point load puy[g] at lcase0[g] adds a simply supported moment. At
                        // or left of the load, it is the left reaction puy · (1 - lcase0 / lm)
                        // times x. Right of it, it is the right reaction puy · lcase0 / lm times
                        // (lm - x). For lm = 10 and a load of 10 at 4, this gives 6 · 2 = 12 at x
                        // = 2 and 4 · 4 = 16 at x = 6. Both forms give 24 at x = 4.
                        if (lb25 <= lcase0[g])
                        {
                            mapo[1] = mapo[1] + (puy[g] - puy[g] * lcase0[g] / lm) * lb25;
                        }
                        else mapo[1] = mapo[1] + puy[g] * lcase0[g] / lm * (lm - lb25);

                        if (lb5 <= lcase0[g])
                        {
                            mbpo[1] = mbpo[1] + (puy[g] - puy[g] * lcase0[g] / lm) * lb5;
                        }
                        else mbpo[1] = mbpo[1] + puy[g] * lcase0[g] / lm * (lm - lb5);

                        if (lb75 <= lcase0[g])
                        {
                            mcpo[1] = mcpo[1] + (puy[g] - puy[g] * lcase0[g] / lm) * lb75;
                        }
                        else mcpo[1] = mcpo[1] + puy[g] * lcase0[g] / lm * (lm - lb75);
                    }
                    //tim mui co xet truong hop tai truc tiep
                    for (m = 1; m <= 11; m++)
                    {
                        // Each of the 11 samples gets two parts: mincbw from the uniform load, and
                        // mincbp from all k point loads.
                        if (m == 1)
                        {
                            xcb[1] = 0;
                            mincbw[1] = wuy * (xcb[1] / 2) * (lm - xcb[1]);
                        }
                        else if (m == 11)
                        {
                            // Sample 11 sits at lbm itself rather than at xcb[10] + datax1.
                            xcb[11] = Convert.ToDouble(lbm);
                            mincbw[11] = wuy * (xcb[11] / 2) * (lm - xcb[11]);
                        }
                        else
                        {
                            xcb[m] = xcb[m - 1] + datax1;
                            mincbw[m] = wuy * (xcb[m] / 2) * (lm - xcb[m]);
                        }
                        // Reset for each sample, because the inner loop only adds to it.
                        mincbp[m] = 0;
                        for (a = 1; a <= k; a++)
                        {
                            if (xcb[m] <= lcase0[a])
                            {
                                mincbp[m] = mincbp[m] + (puy[a] - puy[a] * lcase0[a] / lm) * xcb[m];
                            }
                            else mincbp[m] = mincbp[m] + puy[a] * lcase0[a] / lm * (lm - xcb[m]);
                        }
                        // Total moment at the sample; its absolute value feeds mmax.
                        mincb[m] = mincbw[m] + mincbp[m];

                        //tim gia tri mmax
                        if (m == 1) mmax[1] = Math.Abs(mincb[1]);
                        else mmax[1] = Math.Max(mmax[1], Math.Abs(mincb[m]));
                    }
                    mmaxview = mmax[1];
                    //++++++++++++++tinh cbx[1]++++++++
                    ma[1] = Maw[1] + mapo[1];
                    // ma, mb and mc join the uniform and point-load parts just before the factor.
                    // The factor and its cap of 3 are then worked out exactly as in the table
                    // method.
                    mb[1] = mbw[1] + mbpo[1];
                    mc[1] = mcw[1] + mcpo[1];
                    cbx[1] = 2.5 * 5 * Math.Abs(mmax[1]) / (2.5 * Math.Abs(mmax[1]) + 3 * Math.Abs(ma[1]) + 4 * Math.Abs(mb[1]) + 3 * Math.Abs(mc[1]));
                    if (cbx[1] > 3)
                    {

                        cbx[1] = 3;

                    }
                    else cbx[1] = cbx[1] * 1;
                }
                else if (iii == numberLb)//dam ben phai
                {
                    //++++++++++tinh ma va mmax++++++++++++
                    Maw[numberLb] = wuy * (((numberLb - 1) * lbm + llb25) / 2) * (lm - ((numberLb - 1) * lbm + llb25));
                    // The last segment's points are its start (numberLb - 1) * lbm plus llb25,
                    // llb5 or llb75. With lm = 10 and lbm = 4, that is x = 8.5, 9 and 9.5.
                    mbw[numberLb] = wuy * (((numberLb - 1) * lbm + llb5) / 2) * (lm - ((numberLb - 1) * lbm + llb5));
                    mcw[numberLb] = wuy * (((numberLb - 1) * lbm + llb75) / 2) * (lm - ((numberLb - 1) * lbm + llb75));
                    mapo[numberLb] = 0;
                    mbpo[numberLb] = 0;
                    mcpo[numberLb] = 0;
                    // Point-load moments at the last segment's three points, by the same
                    // left-or-right rule as the first segment.
                    for (g = 1; g <= k; g++)
                    {
                        if ((numberLb - 1) * lbm + llb25 <= lcase0[g])
                        {
                            mapo[numberLb] = mapo[numberLb] + (puy[g] - puy[g] * lcase0[g] / lm) * ((numberLb - 1) * lbm + llb25);
                        }
                        else mapo[numberLb] = mapo[numberLb] + puy[g] * lcase0[g] / lm * (lm - ((numberLb - 1) * lbm + llb25));

                        if ((numberLb - 1) * lbm + llb5 <= lcase0[g])
                        {
                            mbpo[numberLb] = mbpo[numberLb] + (puy[g] - puy[g] * lcase0[g] / lm) * ((numberLb - 1) * lbm + llb5);
                        }
                        else mbpo[numberLb] = mbpo[numberLb] + puy[g] * lcase0[g] / lm * (lm - ((numberLb - 1) * lbm + llb5));

                        if ((numberLb - 1) * lbm + llb75 <= lcase0[g])
                        {
                            mcpo[numberLb] = mcpo[numberLb] + (puy[g] - puy[g] * lcase0[g] / lm) * ((numberLb - 1) * lbm + llb75);
                        }
                        else mcpo[numberLb] = mcpo[numberLb] + puy[g] * lcase0[g] / lm * (lm - ((numberLb - 1) * lbm + llb75));
                    }
                    //tim mui co xet truong hop tai truc tiep
                    for (m = 1; m <= 11; m++)
                    {
                        if (m == 1)
                        {
                            xcb[1] = (numberLb - 1) * lbm;
                            mincbw[1] = wuy * (xcb[1] / 2) * (lm - xcb[1]);
                        }
                        else if (m > 1 && m < 11)
                        {
                            xcb[m] = xcb[m - 1] + datax2;
                            mincbw[m] = wuy * (xcb[m] / 2) * (lm - xcb[m]);
                        }
                        else
                        {
                            xcb[11] = Convert.ToDouble(lm);
                            // At x = lm the uniform-load formula gives wuy · lm / 2 · 0 = 0, so
                            // zero is written directly. The point-load part is still summed below.
                            mincbw[11] = 0;
                        }
                        mincbp[m] = 0;
                        for (a = 1; a <= k; a++)
                        {
                            if (xcb[m] <= lcase0[a])
                            {
                                mincbp[m] = mincbp[m] + (puy[a] - puy[a] * lcase0[a] / lm) * xcb[m];
                            }
                            else mincbp[m] = mincbp[m] + puy[a] * lcase0[a] / lm * (lm - xcb[m]);
                        }
                        mincb[m] = mincbw[m] + mincbp[m];

                        //tim gia tri mmax
                        if (m == 1) mmax[numberLb] = Math.Abs(mincb[1]);
                        else mmax[numberLb] = Math.Max(mmax[numberLb], Math.Abs(mincb[m]));
                    }
                    mmaxview = mmax[numberLb];
                    //++++++++++++++tinh cbx[numberLb]++++++++
                    ma[numberLb] = Maw[numberLb] + mapo[numberLb];
                    mb[numberLb] = mbw[numberLb] + mbpo[numberLb];
                    mc[numberLb] = mcw[numberLb] + mcpo[numberLb];
                    cbx[numberLb] = 2.5 * 5 * Math.Abs(mmax[numberLb]) / (2.5 * Math.Abs(mmax[numberLb]) + 3 * Math.Abs(ma[numberLb]) + 4 * Math.Abs(mb[numberLb]) + 3 * Math.Abs(mc[numberLb]));
                    if (cbx[numberLb] > 3)
                    {

                        cbx[numberLb] = 3;

                    }
                    else cbx[numberLb] = cbx[numberLb] * 1;

                }
                else //dam o giua
                {
                    //++++++++++tinh ma va mmax++++++++++++
                    Maw[iii] = wuy * (((iii - 1) * lbm + lb25) / 2) * (lm - (lbm * (iii - 1) + lb25));
                    // Middle segment iii: the points are (iii - 1) * lbm + lb25 and so on, with
                    // the uniform-load formula unchanged.
                    mbw[iii] = wuy * (((iii - 1) * lbm + lb5) / 2) * (lm - (lbm * (iii - 1) + lb5));
                    mcw[iii] = wuy * (((iii - 1) * lbm + lb75) / 2) * (lm - (lbm * (iii - 1) + lb75));
                    mapo[iii] = 0;
                    mbpo[iii] = 0;
                    mcpo[iii] = 0;
                    for (g = 1; g <= k; g++)
                    {
                        if ((iii - 1) * lbm + lb25 <= lcase0[g])
                        {
                            mapo[iii] = mapo[iii] + (puy[g] - puy[g] * lcase0[g] / lm) * ((iii - 1) * lbm + lb25);
                        }
                        else mapo[iii] = mapo[iii] + puy[g] * lcase0[g] / lm * (lm - ((iii - 1) * lbm + lb25));

                        if ((iii - 1) * lbm + lb5 <= lcase0[g])
                        {
                            mbpo[iii] = mbpo[iii] + (puy[g] - puy[g] * lcase0[g] / lm) * ((iii - 1) * lbm + lb5);
                        }
                        else mbpo[iii] = mbpo[iii] + puy[g] * lcase0[g] / lm * (lm - ((iii - 1) * lbm + lb5));

                        if ((iii - 1) * lbm + lb75 <= lcase0[g])
                        {
                            mcpo[iii] = mcpo[iii] + (puy[g] - puy[g] * lcase0[g] / lm) * ((iii - 1) * lbm + lb75);
                        }
                        else mcpo[iii] = mcpo[iii] + puy[g] * lcase0[g] / lm * (lm - ((iii - 1) * lbm + lb75));
                    }
                    //tim mui co xet truong hop tai truc tiep
                    for (m = 1; m <= 11; m++)
                    {
                        if (m == 1)
                        {
                            // Samples run from (iii - 1) * lbm to iii * lbm in steps of datax1,
                            // with the end again set directly.
                            xcb[1] = (iii - 1) * lbm;
                            mincbw[1] = wuy * (xcb[1] / 2) * (lm - xcb[1]);
                        }
                        else if (m == 11)
                        {
                            xcb[11] = iii * lbm;
                            mincbw[11] = wuy * (xcb[11] / 2) * (lm - xcb[11]);
                        }
                        else
                        {
                            xcb[m] = xcb[m - 1] + datax1;
                            mincbw[m] = wuy * (xcb[m] / 2) * (lm - xcb[m]);
                        }
                        mincbp[m] = 0;
                        for (a = 1; a <= k; a++)
                        {
                            if (xcb[m] <= lcase0[a])
                            {
                                mincbp[m] = mincbp[m] + (puy[a] - puy[a] * lcase0[a] / lm) * xcb[m];
                            }
                            else mincbp[m] = mincbp[m] + puy[a] * lcase0[a] / lm * (lm - xcb[m]);
                        }
                        mincb[m] = mincbw[m] + mincbp[m];
                        //tim gia tri mmax
                        if (m == 1) mmax[iii] = Math.Abs(mincb[1]);
                        else mmax[iii] = Math.Max(mmax[iii], Math.Abs(mincb[m]));
                    }
                    mmaxview = mmax[iii];
                    //++++++++++++++tinh cbx[iii]++++++++
                    ma[iii] = Maw[iii] + mapo[iii];
                    mb[iii] = mbw[iii] + mbpo[iii];
                    mc[iii] = mcw[iii] + mcpo[iii];
                    cbx[iii] = 2.5 * 5 * Math.Abs(mmax[iii]) / (2.5 * Math.Abs(mmax[iii]) + 3 * Math.Abs(ma[iii]) + 4 * Math.Abs(mb[iii]) + 3 * Math.Abs(mc[iii]));
                    if (cbx[iii] > 3)
                    {

                        cbx[iii] = 3;

                    }
                    else cbx[iii] = cbx[iii] * 1;
                }
            }
            //tim min(cbx[ii])
            for (ii = 1; ii <= numberLb; ii++)
                if (ii == 1) cb = cbx[1];
                else if (g == 2) cb = Math.Min(cb, cbx[ii]);
                else cb = Math.Min(cb, cbx[ii]);

            // cb is the smallest segment factor, raised to 1 if lower. A span whose every moment
            // is zero leaves cbx as NaN. Math.Min then carries NaN into cb, and NaN fails both the
            // cap and this floor.
            if (cb < 1)
            {
                cb = 1;
            }
            else cb *= 1;
        }
    }
}
