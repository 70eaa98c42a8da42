/*
 * Draws a scale grid and utilisation bars on the canvas canGraph, and runs the modal dialogs for
 * section, load, report and CAD input, copying each dialog's results back into window fields. The
 * section and load click handlers each rescan the shared arrays XLDb, XSDB and ValueDB for any
 * nonzero entry. From those flags, the span text in TLtext and the dlw/llw values they recompute
 * whether BAnalyse is enabled. The two load dialogs clear each other's data when their OK_CHECK is
 * "YES", so confirming one load style discards the other. BCAD_Click packs the current geometry
 * into a fixed 200-slot string array for the CAD dialog and then zeroes IndexU.
 */
#pragma warning disable 1591

namespace Cellular_Beam {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    public partial class MainWindow : Window {

        private void horiLine(double x1, double x2, double y1, double y2) {

            Line newLine = new Line();
            newLine.Stroke = System.Windows.Media.Brushes.Blue;
            newLine.X1 = x1;
            newLine.X2 = x2;
            newLine.Y1 = y1;
            newLine.Y2 = y2;
            canGraph.Children.Add(newLine);

            Line newLine1 = new Line();
            newLine1.Stroke = System.Windows.Media.Brushes.Blue;
            newLine1.X1 = x1;
            newLine1.X2 = x2;
            newLine1.Y1 = y1 - 40;
            newLine1.Y2 = y2 - 40;
            canGraph.Children.Add(newLine1);

            Line newLine2 = new Line();
            newLine2.Stroke = System.Windows.Media.Brushes.Blue;
            newLine2.X1 = x1;
            newLine2.X2 = x2;
            newLine2.Y1 = y1 - 80;
            newLine2.Y2 = y2 - 80;
            canGraph.Children.Add(newLine2);

            Line newLine3 = new Line();
            newLine3.Stroke = System.Windows.Media.Brushes.Blue;
            newLine3.X1 = x1;
            newLine3.X2 = x2;
            newLine3.Y1 = y1 - 120;
            newLine3.Y2 = y2 - 120;
            canGraph.Children.Add(newLine3);

            Line newLine4 = new Line();
            newLine4.Stroke = System.Windows.Media.Brushes.Blue;
            newLine4.X1 = x1;
            newLine4.X2 = x2;
            newLine4.Y1 = y1 - 160;
            newLine4.Y2 = y2 - 160;
            canGraph.Children.Add(newLine4);

            Line newLine5 = new Line();
            newLine5.Stroke = System.Windows.Media.Brushes.Blue;
            newLine5.X1 = x1;
            newLine5.X2 = x2;
            newLine5.Y1 = y1 - 200;
            newLine5.Y2 = y2 - 200;
            canGraph.Children.Add(newLine5);

            // Left-hand labels sit 24 units left of x1. Each Top is 13 units above its line, so
            // "1.0" at y1 - 213 lines up with the line at y1 - 200.
            TextBlock txtBox = new TextBlock();
            txtBox.Text = "1.0";
            txtBox.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox.FontSize = 16;
            this.canGraph.Children.Add(txtBox);
            System.Windows.Controls.Canvas.SetTop(txtBox, y1 - 213);
            System.Windows.Controls.Canvas.SetLeft(txtBox, x1 - 24);

            TextBlock txtBox1 = new TextBlock();
            txtBox1.Text = "0.8";
            txtBox1.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox1.FontSize = 16;
            this.canGraph.Children.Add(txtBox1);
            System.Windows.Controls.Canvas.SetTop(txtBox1, y1 - 173);
            System.Windows.Controls.Canvas.SetLeft(txtBox1, x1 - 24);

            TextBlock txtBox2 = new TextBlock();
            txtBox2.Text = "0.6";
            txtBox2.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox2.FontSize = 16;
            this.canGraph.Children.Add(txtBox2);
            System.Windows.Controls.Canvas.SetTop(txtBox2, y1 - 133);
            System.Windows.Controls.Canvas.SetLeft(txtBox2, x1 - 24);

            TextBlock txtBox3 = new TextBlock();
            txtBox3.Text = "0.4";
            txtBox3.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox3.FontSize = 16;
            this.canGraph.Children.Add(txtBox3);
            System.Windows.Controls.Canvas.SetTop(txtBox3, y1 - 93);
            System.Windows.Controls.Canvas.SetLeft(txtBox3, x1 - 24);

            TextBlock txtBox4 = new TextBlock();
            txtBox4.Text = "0.2";
            txtBox4.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox4.FontSize = 16;
            this.canGraph.Children.Add(txtBox4);
            System.Windows.Controls.Canvas.SetTop(txtBox4, y1 - 53);
            System.Windows.Controls.Canvas.SetLeft(txtBox4, x1 - 24);

            TextBlock txtBox5 = new TextBlock();
            txtBox5.Text = "0.0";
            txtBox5.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox5.FontSize = 16;
            this.canGraph.Children.Add(txtBox5);
            System.Windows.Controls.Canvas.SetTop(txtBox5, y1 - 13);
            System.Windows.Controls.Canvas.SetLeft(txtBox5, x1 - 24);

            // Right-hand labels are placed from lmm rather than from x2, at x1 + round(lmm / 10) +
            // 3. With lmm = 6000 they sit 603 units right of x1, so they only meet the line ends
            // when x2 is near x1 + lmm / 10. Convert.ToInt32 rounds halves to even, so 12.5
            // becomes 12.
            TextBlock txtBox6 = new TextBlock();
            txtBox6.Text = "1.0";
            txtBox6.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox6.FontSize = 16;
            this.canGraph.Children.Add(txtBox6);
            System.Windows.Controls.Canvas.SetTop(txtBox6, y1 - 213);
            System.Windows.Controls.Canvas.SetLeft(txtBox6, x1 + Convert.ToInt32(lmm / 10.0) + 3);

            TextBlock txtBox7 = new TextBlock();
            txtBox7.Text = "0.8";
            txtBox7.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox7.FontSize = 16;
            this.canGraph.Children.Add(txtBox7);
            System.Windows.Controls.Canvas.SetTop(txtBox7, y1 - 173);
            System.Windows.Controls.Canvas.SetLeft(txtBox7, x1 + Convert.ToInt32(lmm / 10.0) + 3);

            TextBlock txtBox8 = new TextBlock();
            txtBox8.Text = "0.6";
            txtBox8.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox8.FontSize = 16;
            this.canGraph.Children.Add(txtBox8);
            System.Windows.Controls.Canvas.SetTop(txtBox8, y1 - 133);
            System.Windows.Controls.Canvas.SetLeft(txtBox8, x1 + Convert.ToInt32(lmm / 10.0) + 3);

            TextBlock txtBox9 = new TextBlock();
            txtBox9.Text = "0.4";
            txtBox9.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox9.FontSize = 16;
            this.canGraph.Children.Add(txtBox9);
            System.Windows.Controls.Canvas.SetTop(txtBox9, y1 - 93);
            System.Windows.Controls.Canvas.SetLeft(txtBox9, x1 + Convert.ToInt32(lmm / 10.0) + 3);

            TextBlock txtBox10 = new TextBlock();
            txtBox10.Text = "0.2";
            txtBox10.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox10.FontSize = 16;
            this.canGraph.Children.Add(txtBox10);
            System.Windows.Controls.Canvas.SetTop(txtBox10, y1 - 53);
            System.Windows.Controls.Canvas.SetLeft(txtBox10, x1 + Convert.ToInt32(lmm / 10.0) + 3);

            TextBlock txtBox11 = new TextBlock();
            txtBox11.Text = "0.0";
            txtBox11.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox11.FontSize = 16;
            this.canGraph.Children.Add(txtBox11);
            System.Windows.Controls.Canvas.SetTop(txtBox11, y1 - 13);
            System.Windows.Controls.Canvas.SetLeft(txtBox11, x1 + Convert.ToInt32(lmm / 10.0) + 3);

        }

        /// <summary>
        /// Draws one bar whose colour depends on the utilisation ratio uti, with the ratio printed
        /// above the bar. The bar is blue below 1.0 and red at 1.0 or more, and a NaN ratio also
        /// falls to red because the comparison is false.
        /// </summary>
        private void RectGraph(
            double width,
            double height,
            double left,
            double top,
            double element,
            double t,
            double uti,
            double ht) {

            Rectangle rectGraph2 = new Rectangle();
            rectGraph2.Width = width;
            rectGraph2.Height = height;
            if (uti < 1) {
                rectGraph2.Fill = Brushes.Blue;
            } else {
                rectGraph2.Fill = Brushes.Red;
            }

            rectGraph2.Stroke = Brushes.Gray;
            this.canGraph.Children.Add(rectGraph2);
            Canvas.SetTop(rectGraph2, top);
            Canvas.SetLeft(rectGraph2, left);

            // The label clamps its text: 100 or more shows "99.99", zero or negative shows "0.00",
            // and anything else is rounded to two decimals, so 0.8567 shows "0.86".
            TextBlock txtBox1 = new TextBlock();
            if (uti >= 100) {
                txtBox1.Text = "99.99";
            } else if (uti <= 0) {
                txtBox1.Text = "0.00";
            } else {
                txtBox1.Text = Math.Round(uti, 2).ToString();
            }

            txtBox1.Foreground = Brushes.Blue;
            // Font size scales with hmm: hmm = 900 gives 25, and hmm = 450 gives 12.5, which
            // Convert.ToInt32 rounds to even as 12. The label is then raised 1.5 font sizes above
            // the bar top so it clears the bar.
            txtBox1.FontSize = Convert.ToInt32(25 * hmm / 900);
            this.canGraph.Children.Add(txtBox1);
            Canvas.SetTop(txtBox1, top - (Convert.ToInt32(25 * hmm / 900) * 1.5));
            Canvas.SetLeft(txtBox1, left);
        }

        /// <summary>
        /// Asks for an opening through OpeningNo, builds the report for the current analysis type,
        /// then shows it if the dialog ended with button 1. Type 2 builds through setReport, while
        /// types 1 and 0 both build through ReportAISC and differ only in the type passed to
        /// ReportView. Any other typeanalysis value does nothing.
        /// </summary>
        private void BExport_Click(object sender, RoutedEventArgs e) {
            if (typeanalysis == 2) {
                OpeningNo no1 = new OpeningNo(
                    noholes,
                    numloc,
                    whole);
                no1.ShowDialog();
                // The report is built from the dialog's number and no before its button is
                // checked, so this runs whatever button value the dialog ends with.
                this.setReport(no1.number, no1.no);
                if (no1.button == 1) {
                    ReportView rView = new ReportView(this.Reports, 2);
                    rView.ShowDialog();
                }
                if (no1.button == 2) {
                    MessageBox.Show("Button 2");
                }
            } else if (typeanalysis == 1) {
                OpeningNo no2 = new OpeningNo(
                    noholes,
                    numloc,
                    whole);
                no2.ShowDialog();
                this.ReportAISC(no2.number, no2.no);
                if (no2.button == 1) {
                    ReportView rView = new ReportView(this.Reports, 1);
                    rView.ShowDialog();
                }
                if (no2.button == 2) {
                    MessageBox.Show("Button 2");
                }
            } else if (typeanalysis == 0) {
                OpeningNo no3 = new OpeningNo(
                    noholes,
                    numloc,
                    whole);
                no3.ShowDialog();
                this.ReportAISC(no3.number, no3.no);
                if (no3.button == 1) {
                    ReportView rView = new ReportView(this.Reports, 0);
                    rView.ShowDialog();
                }
                if (no3.button == 2) {
                    MessageBox.Show("Button 2");
                }
            }
        }
        /// <summary>
        /// Decides whether BAnalyse is enabled after the standard-section option is chosen. Load
        /// data counts as present when any row of XLDb or XSDB has a nonzero value in any of its
        /// three columns.
        /// </summary>
        private void RSection1_Click(object sender, RoutedEventArgs e) {
            int sectioncount = 0;
            int n;
            if (this.XLDb != null) {
                // Length of a rectangular array is its total element count, so dividing by 3 gives
                // the row count; a 200 x 3 array gives 600 / 3 = 200 rows. The loop sets the flag
                // but does not stop, so any later nonzero row leaves it at 1.
                for (n = 0; n < this.XLDb.Length / 3; ++n) {
                    if (this.XLDb[n, 0] != 0.0 || this.XLDb[n, 1] != 0.0 || this.XLDb[n, 2] != 0.0) {
                        sectioncount = 1;
                    }
                }
            }
            int lcount = 0;
            if (this.XSDB != null) {
                for (n = 0; n < this.XSDB.Length / 3; ++n) {
                    if (this.XSDB[n, 0] != 0.0 || this.XSDB[n, 1] != 0.0 || this.XSDB[n, 2] != 0.0) {
                        lcount = 1;
                    }
                }
            }
            if (TLtext.Text == "" || !double.TryParse(TLtext.Text, out double span) || span == 0.0) {
                BAnalyse.IsEnabled = false;
            } else if (this.dlw == 0.0 && this.llw == 0.0 && sectioncount == 0 && lcount == 0) {
                BAnalyse.IsEnabled = false;
            } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && (this.dlw != 0.0 || this.llw != 0.0 || sectioncount != 0)) {
                BAnalyse.IsEnabled = true;
            } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && lcount != 0 && RSection1.IsChecked == true) {
                BAnalyse.IsEnabled = true;
            } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && sectioncount != 0) {
                BAnalyse.IsEnabled = true;
            } else {
                BAnalyse.IsEnabled = false;
            }
        }
        /// <summary>
        /// Opens the user-defined section dialog with the current section state and copies every
        /// result back. Both template check flags are forced to 1 before the dialog opens.
        /// </summary>
        private void RSection2_Click(object sender, RoutedEventArgs e) {
            int value_check;
            int sectioncount;
            int lcount;
            int n;
            this.tpl_H_check = 1;
            this.tpl_I_check = 1;
            UserDefine use = new UserDefine(
                this.vdb,
                this.vdbI,
                this.tpl_I,
                this.tpl_H,
                this.userD0Ratio,
                this.userSRatio,
                this.userD0mm,
                this.userSmm,
                this.byD0Ratio,
                this.byD0mm,
                this.bySRatio,
                this.bySmm,
                this.tpl_H_check,
                this.tpl_I_check,
                this.ValueDB,
                this.index_H,
                this.index_I);
            use.ShowDialog();
            // value_check becomes 1 only if some ValueDB entry is positive. A null result is
            // replaced by 25 zeros, and the scan over that fresh array cannot set the flag, so
            // value_check stays 0.
            this.ValueDB = use.ValueOnDB;
            value_check = 0;
            if (this.ValueDB != null) {
                for (n = 0; n < this.ValueDB.Length; ++n)
                {
                    if (this.ValueDB[n] > 0.0) {
                        value_check = 1;
                    }
                }
            } else {
                this.ValueDB = new double[25];
                for (n = 0; n < this.ValueDB.Length; ++n)
                {
                    if (this.ValueDB[n] > 0.0) {
                        value_check = 1;
                    }
                }
            }
            // Section names, template choices and indices come back unrounded. Ratios and
            // millimetre values are rounded to two decimals, so 1.4567 is stored as 1.46.
            this.vdb = use.SectionH;
            this.vdbI = use.SectionI;
            this.tpl_I = use.tplI;
            this.tpl_H = use.tplH;
            this.userD0Ratio = Math.Round(use.D0Ratio, 2);
            this.userSRatio = Math.Round(use.SRatio, 2);
            this.userD0mm = Math.Round(use.D0mm, 2);
            this.userSmm = Math.Round(use.Smm, 2);
            this.byD0Ratio = use.ByD0Ratio;
            this.byD0mm = use.ByD0mm;
            this.bySRatio = use.BySRatio;
            this.bySmm = use.BySmm;
            this.index_H = use.indxH;
            this.index_I = use.indxI;
            sectioncount = 0;
            if (this.XLDb != null) {
                for (n = 0; n < this.XLDb.Length / 3; ++n) {
                    if (this.XLDb[n, 0] != 0.0 || this.XLDb[n, 1] != 0.0 || this.XLDb[n, 2] != 0.0) {
                        sectioncount = 1;
                    }
                }
            }
            lcount = 0;
            if (this.XSDB != null) {
                for (n = 0; n < this.XSDB.Length / 3; ++n)
                {
                    if (this.XSDB[n, 0] != 0.0 || this.XSDB[n, 1] != 0.0 || this.XSDB[n, 2] != 0.0) {
                        lcount = 1;
                    }
                }
            }
            // Unlike RSection1_Click, most enabling branches here also require value_check == 1,
            // meaning the dialog returned at least one positive section value. The XSDB branch
            // also accepts RSection1 being checked instead.
            if (TLtext.Text == "" || !double.TryParse(TLtext.Text, out double span) || span == 0.0) {
                BAnalyse.IsEnabled = false;
            } else if (this.dlw == 0.0 && this.llw == 0.0 && sectioncount == 0 && value_check == 0 && lcount == 0) {
                BAnalyse.IsEnabled = false;
            } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && (this.dlw != 0.0 || this.llw != 0.0 || sectioncount != 0) && value_check == 1) {
                BAnalyse.IsEnabled = true;
            } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && lcount != 0 && (value_check == 1 || RSection1.IsChecked == true)) {
                BAnalyse.IsEnabled = true;
            } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && sectioncount != 0 && value_check == 1) {
                BAnalyse.IsEnabled = true;
            } else {
                BAnalyse.IsEnabled = false;
            }
        }

        /// <summary>
        /// Opens the MV dialog for the XSDB / KDB load input and stores its results. The button is
        /// then enabled only when the span parses to nonzero and some XSDB row holds a nonzero
        /// value.
        /// </summary>
        private void RLoad1_Click(object sender, RoutedEventArgs e) {
            MV mv = new MV(
                this.XSDB,
                this.KDB,
                this.ch_mv);
            mv.ShowDialog();
            this.XSDB = mv.XS;
            this.KDB = mv.K;
            this.ch_mv = mv.radio_check;
            int lcount = 0;
            int n;
            if (this.XSDB != null) {
                for (n = 0; n < this.XSDB.Length / 3; ++n) {
                    if (this.XSDB[n, 0] != 0.0 || this.XSDB[n, 1] != 0.0 || this.XSDB[n, 2] != 0.0) {
                        lcount = 1;
                    }
                }
            }
            if (TLtext.Text == "" || !double.TryParse(TLtext.Text, out double span) || span == 0.0) {
                BAnalyse.IsEnabled = false;
            } else if (lcount == 0) {
                BAnalyse.IsEnabled = false;
            } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && lcount != 0) {
                BAnalyse.IsEnabled = true;
            }
            // When this dialog is confirmed with "YES", the other load input is discarded: XLDb
            // becomes a fresh 200 x 3 zero array and k, dlw and llw return to zero. The button
            // state above was already set from XSDB alone, so this reset does not change it.
            if (mv.OK_CHECK == "YES") {
                this.k = 0;
                this.XLDb = new double[200, 3];
                this.dlw = 0.0;
                this.llw = 0.0;
            }
        }

        /// <summary>
        /// Opens the Load dialog for dlw, llw and the XLDb rows and copies its results back. The
        /// two allowable indices are converted to int with Convert.ToInt32. Here lcount reflects
        /// XLDb, not XSDB.
        /// </summary>
        private void RLoad2_Click(object sender, RoutedEventArgs e) {
            Load LD = new Load(
                this.dlw,
                this.llw,
                this.k,
                this.XLDb,
                this.AllowableInDLLL,
                this.AllowableInLL,
                this.FactorDL,
                this.FactorLL,
                this.typeanalysis);
            LD.ShowDialog();
            this.dlw = LD.DLW;
            this.llw = LD.LLW;
            this.k = LD.K;
            this.XLDb = LD.XL;
            this.AllowableInDLLL = Convert.ToInt32(LD.allowableindexDLLL);
            this.AllowableInLL = Convert.ToInt32(LD.allowableindexLL);
            this.FactorLL = LD.FacLL;
            this.FactorDL = LD.FacDL;
            int lcount;
            int n;
            int value_check;
            // With RSection1 checked, the button is enabled when the span is valid and dlw, llw or
            // any XLDb row is nonzero.
            if (RSection1.IsChecked == true) {
                lcount = 0;
                if (this.XLDb != null) {
                    for (n = 0; n < this.XLDb.Length / 3; ++n) {
                        if (this.XLDb[n, 0] != 0.0 || this.XLDb[n, 1] != 0.0 || this.XLDb[n, 2] != 0.0) {
                            lcount = 1;
                        }
                    }
                }
                if (TLtext.Text == "" || !double.TryParse(TLtext.Text, out double span) || span == 0.0) {
                    BAnalyse.IsEnabled = false;
                } else if (this.dlw == 0.0 && this.llw == 0.0 && lcount == 0) {
                    BAnalyse.IsEnabled = false;
                } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && (this.dlw != 0.0 || this.llw != 0.0 || lcount != 0)) {
                    BAnalyse.IsEnabled = true;
                }
            } else {
                // Otherwise value_check runs inverted from RSection2_Click: it starts at 1 and
                // drops to 0 when any ValueDB entry is positive, and enabling needs it to be 0. A
                // null ValueDB therefore leaves it at 1.
                lcount = 0;
                if (this.XLDb != null) {
                    for (n = 0; n < this.XLDb.Length / 3; ++n)
                    {
                        if (this.XLDb[n, 0] != 0.0 || this.XLDb[n, 1] != 0.0 || this.XLDb[n, 2] != 0.0) {
                            lcount = 1;
                        }
                    }
                }
                value_check = 1;
                if (this.ValueDB != null) {
                    for (n = 0; n < this.ValueDB.Length; ++n)
                    {
                        if (this.ValueDB[n] > 0.0) {
                            value_check = 0;
                        }
                    }
                }
                // Neither branch has a final else. When no condition matches, IsEnabled keeps its
                // previous value: for example a valid span, nonzero dlw and an all-zero ValueDB
                // leave the button unchanged.
                if (TLtext.Text == "" || !double.TryParse(TLtext.Text, out double span) || span == 0.0) {
                    BAnalyse.IsEnabled = false;
                } else if (this.dlw == 0.0 && this.llw == 0.0 && lcount == 0) {
                    BAnalyse.IsEnabled = false;
                } else if (TLtext.Text != "" && Convert.ToDouble(TLtext.Text) != 0.0 && (this.dlw != 0.0 || this.llw != 0.0 || lcount != 0) && value_check == 0) {
                    BAnalyse.IsEnabled = true;
                }
            }
            // Confirming with "YES" discards the MV-style input by replacing XSDB with a fresh 200
            // x 3 zero array and setting KDB to 0.
            if (LD.OK_CHECK == "YES") {
                this.XSDB = new double[200, 3];
                this.KDB = 0;
            }
        }

        /// <summary>
        /// Fills a 200-slot string array for the CAD dialog by fixed position, with every slot
        /// starting as "" and slot 0 left empty. Slots 1–22 hold geometry values, and
        /// whole-millimetre values use zero-digit Math.Round, which rounds halves to even. Slot 23
        /// holds the section name, 24–34 the IndexU entries, and 35–45 the lcase0 entries.
        /// </summary>
        private void BCAD_Click(object sender, RoutedEventArgs ex)
        {
            string[] valueCAD = new string[200];
            for (int i = 0; i < valueCAD.Length; ++i)
            {
                valueCAD[i] = "";
            }
            valueCAD[1] = Convert.ToString(Math.Round(dmm, 0));
            valueCAD[2] = Convert.ToString(Math.Round(bfmm, 0));
            valueCAD[3] = Convert.ToString(Math.Round(tfmm, 0));
            valueCAD[4] = Convert.ToString(Math.Round(twmm, 0));
            valueCAD[5] = Convert.ToString(Math.Round(smm, 1));
            valueCAD[6] = Convert.ToString(Math.Round(e, 1));
            valueCAD[7] = Convert.ToString(Math.Round(d0mm, 1));
            valueCAD[8] = Convert.ToString(Math.Round(s0, 1));
            valueCAD[9] = Convert.ToString(Math.Round(hmm, 1));
            valueCAD[10] = Convert.ToString(Math.Round(bfmm, 0));
            valueCAD[11] = Convert.ToString(Math.Round(stmm, 1));
            valueCAD[12] = Convert.ToString(Math.Round(d0mm, 1));
            valueCAD[13] = Convert.ToString(Math.Round(stmm, 1));
            valueCAD[14] = Convert.ToString(Math.Round(display3, 1));
            valueCAD[15] = Convert.ToString(Math.Round(smm, 1));
            valueCAD[16] = Convert.ToString(Math.Round(smm, 1));
            valueCAD[17] = Convert.ToString(Math.Round(display3, 1));
            valueCAD[18] = Convert.ToString(Math.Round(lmm, 1));
            valueCAD[19] = Convert.ToString(Math.Round(hmm, 1));
            valueCAD[20] = Convert.ToString(Math.Round(bfmm, 0));
            valueCAD[21] = Convert.ToString(Math.Round(tfmm, 0));
            valueCAD[22] = Convert.ToString(Math.Round(tfmm, 0));
            // The section name comes from vdb when tpl_H is 1 and from vdbI for any other value.
            if (this.tpl_H == 1)
            {
                valueCAD[23] = this.vdb;
            }
            else
            {
                valueCAD[23] = this.vdbI;
            }
            // Eleven slots, 24 to 34, take IndexU values, with j never passing m - 24, so the read
            // stays inside the array. j advances only on a positive value, so copying stops at the
            // first non-positive entry. IndexU = {3, 5, 0, 7} fills slots 24 and 25 with 3 and 5
            // and leaves every later slot empty.
            int j = 0;
            int m = 24;
            while (m <= 34)
            {
                if (m < this.IndexU.Length + 24)
                {
                    if (this.IndexU[j] > 0)
                    {
                        valueCAD[m] = Convert.ToString(this.IndexU[j]);
                        ++j;
                    }
                    else
                    {
                        valueCAD[m] = "";
                    }
                }
                else
                {
                    valueCAD[m] = "";
                }
                ++m;
            }
            if (this.k == 0)
            {
                for (m = 35; m <= 45; ++m)
                {
                    valueCAD[m] = "";
                }
            }
            else
            {
                // lcase0 is read from index 1 up to k. The loop stops before 45, so at most ten
                // entries are written, into slots 35–44, and slot 45 keeps its initial "".
                int l = 1;
                for (m = 35; m < 45; ++m)
                {
                    if (l <= this.k)
                    {
                        valueCAD[m] = Convert.ToString(this.lcase0[l]);
                        ++l;
                    }
                    else
                    {
                        valueCAD[m] = "";
                    }
                }
            }
            // The CAD dialog is modal. IndexU is zeroed only after it closes, so a later export
            // finds no index entries unless IndexU is filled again.
            CAD FCAD = new CAD(valueCAD);
            FCAD.ShowDialog();
            for (m = 0; m < this.IndexU.Length; ++m)
            {
                this.IndexU[m] = 0;
            }
        }
    }
}
