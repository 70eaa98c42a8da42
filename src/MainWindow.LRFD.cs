/*
 * Checks a steel beam with web openings by LRFD-style strength formulas. The method works on
 * fields shared across the partial class and fills per-station arrays indexed 1 to n. It first
 * finds moment and shear strengths for the solid section. It then finds per-station effective web
 * thickness, net-section moment strengths, Vierendeel tee bending, web-post horizontal shear and
 * bending, and web-post buckling. Each check ends in a demand-to-capacity ratio. `whole[i]` picks,
 * per station, between the solid-web results (0) and the perforated results (otherwise).
 */
using System;
using System.Windows;

namespace Cellular_Beam
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		private void CheckAISCLRFD()
		{
			// The divisor 10 turns MPa times cm² into kN (1 MPa·cm² = 100 N = 0.1 kN).
			vnknwoholeaisc = 0.6 * cv1 * fympa * awcm21 / 10;
			mpknm1 = zxcm31 * fympa / 1000;
			if (hctw1 <= lampw1)
			{
				mnoncompweb = mpknm1;
			}
			else
			{
				// Linear interpolation between `mpknm1` and `mrknm1` by web slenderness. Halfway
				// between `lampw1` and `lamrw1`, the result is the mean of the two moments.
				mnoncompweb = mpknm1 - (mpknm1 - mrknm1) * (hctw1 - lampw1) / (lamrw1 - lampw1);
			}
			if (btf1 <= lampf1)
			{
				mnoncompflange = mpknm1;
			}
			else
			{
				mnoncompflange = mpknm1 - (mpknm1 - mrknm1) * (btf1 - lampf1) / (lamrf1 - lampf1);
			}
			// The in-plane strength is the smaller of the web and flange local-buckling values.
			if (mnoncompweb < mnoncompflange)
			{
				mnipbknmwoholeaisc = mnoncompweb;
			}
			else
			{
				mnipbknmwoholeaisc = mnoncompflange;
			}
			// A zero or negative `lbm` skips lateral-torsional buckling, so the in-plane value is
			// used.
			if (lbm <= 0)
			{
				mnltbknmwohole = mnipbknmwoholeaisc;
			}
			else
			{
				// Elastic critical stress, with `lbm * 100` as the length and 3.1416 used for pi.
				fcrmpa1 = cb * Math.Pow(3.1416, 2) * empa * 10 / Math.Pow((lbm * 100 / rtscm1), 2) * Math.Pow((1 + 0.078 * jcm41 * 1 / sxcm31 / (hmm / 10 - tfmm / 10) * Math.Pow((lbm * 100 / rtscm1), 2)), 0.5) / 10;
				// Keeps the smaller of `mpknm1` and the inelastic interpolation between `mpknm1`
				// and 0.7·Fy·Sx.
				if (mpknm1 < (cb * (mpknm1 - (mpknm1 - 0.7 * fympa * sxcm31 / 1000) * (lbcm - lpcm1) / (lrcm1 - lpcm1))))
				{
					minltbknm1 = mpknm1;
				}
				else
				{
					minltbknm1 = (cb * (mpknm1 - (mpknm1 - 0.7 * fympa * sxcm31 / 1000) * (lbcm - lpcm1) / (lrcm1 - lpcm1)));
				}

				if (mpknm1 < sxcm31 * fcrmpa1 / 1000)
				{
					melltbknm1 = mpknm1;
				}
				else
				{
					melltbknm1 = sxcm31 * fcrmpa1 / 1000;
				}
				// Picks plastic, inelastic or elastic strength by where `lbcm` falls against
				// `lpcm1` and `lrcm1`.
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
			// 1.2 is twice the 0.6 used for the solid web, applied to `awtcm2`.
			vnknwholeaisc = 1.2 * fympa * cv2 * awtcm2 / 10;
			Vohole[1] = vnknwoholeaisc;
			for (int c = 1; c <= n; c++)
			{
				if (whole[c] == 0)
				{
					vckn[c] = vnknwoholeaisc * lrfdv;
				}
				else
				{
					vckn[c] = vnknwholeaisc * lrfdv;
				}
				vrvc[c] = Math.Abs(vu[c]) / vckn[c];
				// Up to half of design shear, the full web counts. Above that, the thickness
				// factor is 1 − (2V/Vn − 1)². For example, |vu| = 0.75·Vn gives 1 − 0.5² = 0.75.
				if (vrvc[c] <= 0.5)
				{
					tefftw[c] = 1;
				}
				else
				{
					if (whole[c] == 0)
					{
						tefftw[c] = 1 - Math.Pow((2 * (Math.Abs(vu[c]) / vnknwoholeaisc) - 1), 2);
					}
					else
					{
						tefftw[c] = 1 - Math.Pow((2 * (Math.Abs(vu[c]) / vnknwholeaisc) - 1), 2);
					}
				}
				teffmm[c] = tefftw[c] * twmm;
				// At high shear the factor can turn negative. Such values become 1e-16, which
				// keeps the later divisions by `teffmm` finite. An exact zero is not changed.
				if (teffmm[c] < 0)
				{
					teffmm[c] = 0.0000000000000001;
				}
				else
				{
					teffmm[c] = teffmm[c] * 1;
				}


			}
			lpcm2 = 1.76 * rycm * Math.Pow((empa / fympa), 0.5);
			for (i = 1; i <= n; i++)
			{
				// Net moment of inertia with a web strip of height 0.9·`d0mm` removed. The
				// division by 10⁴ turns mm⁴ into cm⁴. No term depends on `i`, so every station
				// gets the same value.
				Ixcm42[i] = (bfmm * Math.Pow(hmm, 3) - ((bfmm - twmm) * Math.Pow((hmm - 2 * tfmm), 3)) - (twmm * Math.Pow((0.9 * d0mm), 3))) / 12 / Math.Pow(10, 4);

				sxcm32[i] = Ixcm42[i] / (hmm / 20);

				// The torsion constant also loses the 0.9·`d0mm` web strip. Below `factor2` 0.9 it
				// is scaled by `factor1`.
				j0cm42[i] = ((2 * bfmm * Math.Pow(tfmm, 3) + Math.Pow(twmm, 3) * (hmm - 2 * tfmm)) / 3) / Math.Pow(10, 4) - 0.9 * d0mm * Math.Pow(twmm, 3) / 3 / Math.Pow(10, 4);
				if (factor2 >= 0.9)
				{
					jcm42[i] = j0cm42[i];
				}
				else
				{
					jcm42[i] = factor1 * j0cm42[i];
				}

				rtscm2[i] = Math.Pow((Math.Pow(iycm4x * cwcm62, 0.5) / sxcm32[i]), 0.5);
				zxcm32[i] = (bfmm * tfmm * (hmm - tfmm) + twmm / 4 * Math.Pow((hmm - 2 * tfmm), 2) - twmm / 4 * Math.Pow((0.9 * d0mm), 2)) / Math.Pow(10, 3);
				jcsxho2[i] = jcm42[i] * 1 / (sxcm32[i] * (hmm - tfmm) / 10);
				lrcm2[i] = 1.95 * rtscm2[i] * e07fy * Math.Pow((jcsxho2[i] + Math.Pow((Math.Pow(jcsxho2[i], 2) + 6.76 / Math.Pow(e07fy, 2)), 0.5)), 0.5);

				// Centroid of a tee of depth `stsubmm`, measured from the outer flange face. Its
				// stem uses `teffmm[i]`, so the shear loop must run before this loop.
				ysubmm[i] = ((bfmm * Math.Pow(tfmm, 2)) + teffmm[i] * (Math.Pow(stsubmm, 2) - Math.Pow(tfmm, 2))) / (2 * (bfmm * tfmm + teffmm[i] * (stsubmm - tfmm)));

				mpknm2[i] = zxcm32[i] * fympa / 1000;
				if (sttftw <= lampw2)
				{
					mnoncompweb2[i] = mpknm2[i];
				}
				else
				{
					// Same interpolation as before, with Mr taken as 0.7·Fy·Sx of the net section.
					mnoncompweb2[i] = mpknm2[i] - (mpknm2[i] - 0.7 * fympa * sxcm32[i] / 1000) * (sttftw - lampw2) / (lamrw2 - lampw2);
				}

				if (btf2 <= lampf2)
				{
					mnoncompflange2[i] = mpknm2[i];
				}
				else
				{
					mnoncompflange2[i] = mpknm2[i] - (mpknm2[i] - 0.7 * fympa * sxcm32[i] / 1000) * (btf2 - lampf2) / (lamrf2 - lampf2);
				}
				if (mnoncompweb2[i] < mnoncompflange2[i])
				{
					mnipbknmwholeaisc[i] = mnoncompweb2[i];
				}
				else
				{
					mnipbknmwholeaisc[i] = mnoncompflange2[i];
				}

				if (lbm <= 0)
				{
					mnltbknmwhole[i] = mnipbknmwholeaisc[i];
				}
				else
				{
					FcrMPa2[i] = cb * Math.Pow(3.1416, 2) * empa * 10 / Math.Pow((lbm * 100 / rtscm2[i]), 2) * Math.Pow((1 + 0.078 * jcm42[i] * 1 / sxcm32[i] / (hmm / 10 - tfmm / 10) * Math.Pow((lbm * 100 / rtscm2[i]), 2)), 0.5) / 10;
					MinLTBkNm2[i] = System.Math.Min(mpknm2[i], (cb * (mpknm2[i] - (mpknm2[i] - 0.7 * fympa * sxcm32[i] / 1000) * (100 * lbm - lpcm2) / (lrcm2[i] - lpcm2))));
					melltbknm2[i] = System.Math.Min(mpknm2[i], sxcm32[i] * FcrMPa2[i] / 1000);
					if (100 * lbm <= lpcm2)
					{
						mnltbknmwhole[i] = mpknm2[i];
					}
					else
					{
						if (100 * lbm >= lrcm2[i])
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
			// `Mohole[1]` gets the same scalar result on every pass. That result depends on its
			// value before the loop.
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

				// The design moment is the lesser of local and lateral-torsional strength times
				// `lrfdb`. `mrmc` is demand over that value.
				MckNm[i] = System.Math.Min(mnipbknm[i], mnltbknm[i]) * lrfdb;
				mrmc[i] = System.Math.Abs(mu[i]) / MckNm[i];
			}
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

			for (i = 1; i <= n; i++)
			{
				if (whole[i] == 1)
				{
					// Plastic neutral axis by equal areas. `y1submm` is A/(2·bf) for an axis
					// inside the flange. `y2submm` solves the same balance for an axis in the
					// stem.
					y1submm[i] = ((tfmm * bfmm) + teffmm[i] * (stsubmm - tfmm)) / (2 * bfmm);
					y2submm[i] = (teffmm[i] * (stsubmm + tfmm) - tfmm * bfmm) / (2 * teffmm[i]);
					// Moment of inertia of the tee about its centroid. The flange self term is
					// multiplied by 0.
					itcm4[i] = ((0 * bfmm * Math.Pow(tfmm, 3) + bfmm * tfmm * Math.Pow((ysubmm[i] - tfmm / 2), 2) + teffmm[i] / 12 * Math.Pow((stsubmm - tfmm), 3) + teffmm[i] * (stsubmm - tfmm) * Math.Pow((stsubmm - tfmm) / 2 + tfmm - ysubmm[i], 2))) / 10000;
					stelasticcm3[i] = 10 * itcm4[i] / (stsubmm - ysubmm[i]);
					if (y1submm[i] <= tfmm)
					{
						zt1subcm3[i] = (bfmm * y1submm[i] * (y1submm[i] / 2) + (bfmm / 2 * Math.Pow(tfmm - y1submm[i], 2)) + teffmm[i] * (stsubmm - tfmm) * ((stsubmm - tfmm) / 2 + tfmm - y1submm[i])) / 1000;
					}
					else
					{
						zt1subcm3[i] = (0);
					}
					if (y2submm[i] > tfmm)
					{
						zt2subcm3[i] = (bfmm * tfmm * (y2submm[i] - tfmm / 2) + teffmm[i] / 2 * Math.Pow(y2submm[i] - tfmm, 2) + teffmm[i] / 2 * Math.Pow(stsubmm - y2submm[i], 2)) / 1000;
					}
					else
					{
						zt2subcm3[i] = (0);
					}

					// Uses the plastic modulus matching where the neutral axis lies.
					if (y1submm[i] <= tfmm)
					{
						ztsubcm3[i] = zt1subcm3[i];
					}
					else
					{
						ztsubcm3[i] = zt2subcm3[i];
					}
					// The plastic tee moment is capped at 1.6 times the elastic moment.
					if (ztsubcm3[i] * fympa / 1000 < 1.6 * stelasticcm3[i] * fympa / 1000)
					{
						MnvtkNm[i] = ztsubcm3[i] * fympa / 1000;
					}
					else
					{
						MnvtkNm[i] = 1.6 * stelasticcm3[i] * fympa / 1000;
					}

					mnvcknm[i] = stelasticcm3[i] * fympa / 1000;
					// Vierendeel capacity is given only when both the flange and the web are
					// compact. Otherwise it is 0.
					if (compactflange == 1 && compactweb == 1)
					{

						mnvknm[i] = 2 * (MnvtkNm[i] + mnvcknm[i]);
					}
					else
					{
						mnvknm[i] = 0;
					}

					mrvknm[i] = 0.45 * vu[i] * d0mm / 1000;


					if (mnvknm[i] == 0)
					{
						mnvredknm[i] = 0;
					}
					else
					{
						// The Vierendeel capacity is reduced by 1 − (Mu/Mn)². For example, |mu| at
						// half of Mn leaves 0.75. At a ratio of 1 or more, the capacity and ratio
						// are set to 0 and `mnvredknm[i]` keeps its prior value.
						if (Math.Pow((Math.Abs(mu[i]) / System.Math.Min(mnipbknm[i], mnltbknm[i])), 2) >= 1)
						{
							mcvknm[i] = 0;
							mrvmcv[i] = 0;
						}
						else
						{
							mnvredknm[i] = mnvknm[i] * (1 - Math.Pow((Math.Abs(mu[i]) / System.Math.Min(mnipbknm[i], mnltbknm[i])), 2));
							mcvknm[i] = mnvredknm[i] * lrfdb;
							mrvmcv[i] = Math.Abs(mrvknm[i]) / mcvknm[i];
						}
					}
				}
				else
				{
					mnvredknm[i] = 0;
					mrvknm[i] = 0;
					mrvmcv[i] = 0;
				}


			}

			yhsubmm = (bfmm * tfmm * tfmm / 2 + twmm * (stmm - tfmm) * ((stmm - tfmm) / 2 + tfmm)) / (bfmm * tfmm + twmm * (stmm - tfmm));
			ah = s0 * twmm;
			for (i = 1; i <= n; i++)
			{
				// Distance between the centroids of the top and bottom full-web tees. `sdcg`
				// scales `vu` into the web-post horizontal shear.
				dcgmm[i] = hmm - 2 * yhsubmm;
				sdcg[i] = smm / dcgmm[i];
				vnhkn[i] = 0.6 * ah * fympa / 1000;
				vchkn[i] = vnhkn[i] * lrfdv;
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
			// Elastic modulus tw·b²/6 of the web post at width `s0` + 0.3·`d0mm`, divided by 10³.
			smh = twmm * Math.Pow(s0 + 0.3 * d0mm, 2) / 6 / Math.Pow(10, 3);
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
					MchkNm[i] = lrfdb * MnhkNm[i];
				}

				if (whole[i] == 0)
				{
					mrhknm[i] = 0;
					mrhmch[i] = 0;
				}
				else
				{
					// The horizontal shear acts with a lever arm of 0.35·`d0mm`.
					mrhknm[i] = vrhkn[i] * 0.35 * d0mm / 1000;
					mrhmch[i] = Math.Abs(mrhknm[i]) / MchkNm[i];
				}
			}
			effwidth = 0.5 * s0;
			// The web post is treated as a column. Its width is half of `s0`, and its length is
			// half the diagonal of `s0` and `d0mm`.
			efflength = 0.5 * (Math.Pow((Math.Pow(s0, 2) + Math.Pow(d0mm, 2)), 0.5));
			aemm2 = effwidth * twmm;
			rg = twmm / Math.Pow(12, 0.5);
			// The radius of gyration of a plate is tw/√12, so KL/r reduces to √12·L/tw.
			klr = Math.Pow(12, 0.5) * efflength / twmm;
			if (smm <= 0)
			{
				fempa = 0;
			}
			else
			{
				fempa = Math.Pow(3.1416, 2) * empa / Math.Pow(klr, 2);
			}

			// When `fempa` is 0, the double division gives infinity. That takes the 0.877·`fempa`
			// branch, so `fcrm` becomes 0.
			fyfe = fympa / fempa;
			if (fyfe <= 2.25)
			{
				// Inelastic buckling: for example, Fy/Fe = 1 gives 0.658·Fy.
				fcrm = Math.Pow(0.658, fyfe) * fympa;
			}
			else
			{
				fcrm = 0.877 * fempa;
			}
			if (smm <= 0)
			{
				fcrb = 0;
			}
			else
			{
				// Buckling stress is capped at yield.
				if (fympa < fcrm)
				{
					fcrb = (fympa);
				}
				else
				{
					fcrb = (fcrm);
				}
			}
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
					// Each web-post compression is half of the horizontal shear at that station.
					prkn[i] = vrhkn[i] / 2;
					PckN[i] = pnkn * lrfdb;
					prpc[i] = Math.Abs(prkn[i]) / PckN[i];
				}

			}
		}
	}
}
