/*
 * Draws a cellular beam's results onto the canGraph canvas and saves the drawings as PNG images.
 * Small helpers place blue rectangles, numbered circles, arrows, lines and labels at absolute
 * canvas positions, using 1 pixel for every 10 mm of beam. DrawUti draws a D/C-ratio bar chart
 * above an elevation of the beam and its openings. DrawUtiNew does the same after recording the
 * first analysis ratios in UtilizationOLD, zeroing entries of whole next to overloaded openings
 * and rerunning the checks. The click handlers use btnCloseCheck and the saved ratios to choose
 * which version to draw, and they export both views each time.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Drawing.Imaging;

namespace Cellular_Beam
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Draws a dimension line from (x1,y1) to (x2,y2), with a horizontal tick at each end that
        /// reaches 5 px past both sides. The label shows hmm rounded to a whole number plus "mm",
        /// 70 px left of x1. Convert.ToInt32 rounds half to even, so 450.5 shows as 450.
        /// </summary>
        private void setScaleH(double x1, double x2, double y1, double y2)
        {
            TextBlock scale = new TextBlock();
            scale.Text = Convert.ToInt32(hmm) + "mm";
            scale.Foreground = Brushes.Blue;
            scale.FontSize = 20;
            canGraph.Children.Add(scale);
            // The label's top is raised from y2 by half the beam depth in pixels (hmm/20) and then
            // by 20 more. For hmm = 600 and y2 = 400, the top is at 400 - 30 - 20 = 350.
            Canvas.SetTop(scale, y2 - hmm / 20 - (20 / 1));
            Canvas.SetLeft(scale, x1 - 70);

            Line horiLine = new Line();
            horiLine.Stroke = Brushes.Blue;
            horiLine.X1 = x1;
            horiLine.X2 = x2;
            horiLine.Y1 = y1;
            horiLine.Y2 = y2;

            Line vertiLine = new Line();
            vertiLine.Stroke = Brushes.Blue;
            vertiLine.X1 = x1 - 5;
            vertiLine.X2 = x2 + 5;
            vertiLine.Y1 = y1;
            vertiLine.Y2 = y1;

            Line vertiLines = new Line();
            vertiLines.Stroke = Brushes.Blue;
            vertiLines.X1 = x1 - 5;
            vertiLines.X2 = x2 + 5;
            vertiLines.Y1 = y2;
            vertiLines.Y2 = y2;

            canGraph.Children.Add(horiLine);
            canGraph.Children.Add(vertiLine);
            canGraph.Children.Add(vertiLines);

        }

        private void setText3(double left, double top)
        {
            TextBlock text = new TextBlock();
            // When both load factors are zero, the line shows (NA) in their place instead of
            // printing zeros.
            if (FactorDL == 0 && FactorLL == 0)
            {
                text.Text = "LCF = (NA)DL + (NA)LL";
            }
            else
            {
                text.Text = "LCF = " + FactorDL + "DL + " + FactorLL + "LL";
            }
            text.Foreground = Brushes.Blue;
            text.FontSize = 20;
            canGraph.Children.Add(text);
            Canvas.SetTop(text, top + 50);
            Canvas.SetLeft(text, left);
            TextBlock text3 = new TextBlock();
            text3.Text = "Original Section : ";
            text3.Foreground = Brushes.Blue;
            text3.FontSize = 20;
            canGraph.Children.Add(text3);
            Canvas.SetTop(text3, top + 75);
            Canvas.SetLeft(text3, left);
            TextBlock text2 = new TextBlock();
            // A tpl_H value of 1 selects vdb as the section name. Any other value selects vdbI.
            if (tpl_H == 1)
            {
                text2.Text = vdb;
            }
            else
            {
                text2.Text = vdbI;
            }
            text2.Foreground = Brushes.Blue;
            text2.FontSize = 20;
            canGraph.Children.Add(text2);
            Canvas.SetTop(text2, top + 75);
            Canvas.SetLeft(text2, left + 160);

        }

        /// <summary>
        /// Places the "Puy = " caption 90 px above and 50 px left of the given anchor. No value
        /// follows the caption here.
        /// </summary>
        private void setText2(double left, double top)
        {
            TextBlock puythgi = new TextBlock();
            puythgi.Text = "Puy = ";
            puythgi.Foreground = Brushes.Blue;
            puythgi.FontSize = 20;
            canGraph.Children.Add(puythgi);
            Canvas.SetTop(puythgi, top - 90);
            Canvas.SetLeft(puythgi, left - 50);
        }

        /// <summary>
        /// Places the Wuy label 70 px above and 50 px left of the anchor, so it sits 20 px below
        /// the Puy caption drawn from the same anchor.
        /// </summary>
        private void setText1(double left, double top)
        {

            TextBlock wert = new TextBlock();
            // The load is rounded to two decimals before display. For example, 12.3456 is shown as
            // 12.35kN/m.
            wert.Text = "Wuy = " + Math.Round(wuy, 2) + "kN/m";
            wert.Foreground = Brushes.Blue;
            wert.FontSize = 20;
            canGraph.Children.Add(wert);
            Canvas.SetTop(wert, top - 70);
            Canvas.SetLeft(wert, left - 50);
        }

        /// <summary>
        /// Adds a gray rectangle with a blue outline, with its top-left corner at (left, top).
        /// Later children are drawn over earlier ones, so call order decides what stays visible.
        /// </summary>
        private void Rect(double width, double height, double left, double top)
        {
            Rectangle rect = new Rectangle();
            rect.Width = width;
            rect.Height = height;
            rect.Fill = Brushes.Gray;
            rect.Stroke = Brushes.Blue;
            canGraph.Children.Add(rect);
            Canvas.SetTop(rect, top);
            Canvas.SetLeft(rect, left);
        }

        /// <summary>
        /// Draws a light-gray opening with its opening number inside. The font scales with beam
        /// depth as 25·hmm/900, which gives size 25 at hmm = 900 and about 16.7 at hmm = 600.
        /// </summary>
        private void circle(double width, double height, double left, double top, int element)
        {
            var circle = new Ellipse();
            circle.Width = width;
            circle.Height = height;
            circle.Fill = Brushes.LightGray;
            circle.Stroke = Brushes.Blue;
            canGraph.Children.Add(circle);
            Canvas.SetTop(circle, top);
            Canvas.SetLeft(circle, left);

            TextBlock element_textBlock = new TextBlock();
            element_textBlock.Text = Convert.ToString(element);
            element_textBlock.Foreground = Brushes.Blue;

            element_textBlock.FontSize = 25 * hmm / 900;
            canGraph.Children.Add(element_textBlock);
            // d0mm/20 is the opening radius in pixels. Moving the text from the circle's corner by
            // the radius, less 0.75 and 0.3 of the font size, places the number near the circle's
            // centre.
            Canvas.SetTop(element_textBlock, (top + ((d0mm / 20) - (25 * (hmm / 900) * .75))));
            Canvas.SetLeft(element_textBlock, left + ((d0mm / 20) - (25 * (hmm / 900) * .3)));
        }

        /// <summary>
        /// Draws an opening the same way as circle, but filled with the same gray as the beam
        /// rectangles, so these openings blend with the web.
        /// </summary>
        private void circle1(double width, double height, double left, double top, int element)
        {
            var circle = new Ellipse();
            circle.Width = width;
            circle.Height = height;
            circle.Fill = Brushes.Gray;//Fill Circle with color 
            circle.Stroke = Brushes.Blue;
            canGraph.Children.Add(circle);
            Canvas.SetTop(circle, top);
            Canvas.SetLeft(circle, left);

            TextBlock element_textBlock = new TextBlock();
            element_textBlock.Text = Convert.ToString(element);
            element_textBlock.Foreground = Brushes.Blue;

            // Unlike circle, the font size here is rounded to a whole number. For hmm = 600, 16.67
            // becomes 17.
            element_textBlock.FontSize = Convert.ToInt32(25 * hmm / 900);
            canGraph.Children.Add(element_textBlock);
            Canvas.SetTop(element_textBlock, top + ((d0mm / 20) - (25 * (hmm / 900) * .75)));
            Canvas.SetLeft(element_textBlock, left + ((d0mm / 20) - (25 * (hmm / 900) * .3)));
        }

        /// <summary>
        /// Draws a thick (4 px) load arrow whose head is at (x2,y2). Its label shows puy[element]
        /// in kN, 25 px above and 20 px left of the start point.
        /// </summary>
        private void arrowBig(double x1, double x2, double y1, double y2, int element)
        {
            Line horiLine = new Line();
            horiLine.Stroke = Brushes.Blue;
            horiLine.StrokeThickness = 4;
            horiLine.X1 = x1;
            horiLine.X2 = x2;
            horiLine.Y1 = y1;
            horiLine.Y2 = y2;

            TextBlock element_textBlock = new TextBlock();
            element_textBlock.Text = Convert.ToString(puy[element]) + " kN";
            element_textBlock.Foreground = Brushes.Blue;//Fill textblock with color
            element_textBlock.FontSize = 20;
            canGraph.Children.Add(element_textBlock);

            Canvas.SetTop(element_textBlock, y1 - 25);
            Canvas.SetLeft(element_textBlock, x1 - 20);

            Line leftArrow = new Line();
            leftArrow.Stroke = Brushes.Blue;
            leftArrow.StrokeThickness = 4;
            // The two head strokes start 10 px to each side of the tip and 12 px above it. Canvas
            // y grows downward, so the head points down.
            leftArrow.X1 = x2 - 10;
            leftArrow.X2 = x2;
            leftArrow.Y1 = y2 - 12;
            leftArrow.Y2 = y2;

            Line rightArrow = new Line();
            rightArrow.Stroke = Brushes.Blue;
            rightArrow.StrokeThickness = 4;
            rightArrow.X1 = x2 + 10;
            rightArrow.X2 = x2;
            rightArrow.Y1 = y2 - 12;
            rightArrow.Y2 = y2;

            canGraph.Children.Add(horiLine);
            canGraph.Children.Add(leftArrow);
            canGraph.Children.Add(rightArrow);
        }

        /// <summary>
        /// A thinner version of arrowBig, with no label and a head 5 px wide on each side and 8 px
        /// tall, again pointing down toward (x2,y2).
        /// </summary>
        private void arrow(double x1, double x2, double y1, double y2)
        {
            Line horiLine = new Line();
            horiLine.Stroke = Brushes.Blue;
            horiLine.X1 = x1;
            horiLine.X2 = x2;
            horiLine.Y1 = y1;
            horiLine.Y2 = y2;

            Line leftArrow = new Line();
            leftArrow.Stroke = Brushes.Blue;
            leftArrow.X1 = x2 - 5;
            leftArrow.X2 = x2;
            leftArrow.Y1 = y2 - 8;
            leftArrow.Y2 = y2;

            Line rightArrow = new Line();
            rightArrow.Stroke = Brushes.Blue;
            rightArrow.X1 = x2 + 5;
            rightArrow.X2 = x2;
            rightArrow.Y1 = y2 - 8;
            rightArrow.Y2 = y2;

            canGraph.Children.Add(horiLine);
            canGraph.Children.Add(leftArrow);
            canGraph.Children.Add(rightArrow);
        }

        private void line(double x1, double x2, double y1, double y2)
        {
            Line horiLine = new Line();
            horiLine.Stroke = Brushes.Blue;
            horiLine.X1 = x1;
            horiLine.X2 = x2;
            horiLine.Y1 = y1;
            horiLine.Y2 = y2;
            canGraph.Children.Add(horiLine);
        }

        /// <summary>
        /// The label has no Canvas.Left or Canvas.Top set, so the canvas places it at its top-left
        /// corner.
        /// </summary>
        private void addText()
        {
            TextBlock scale = new TextBlock();
            scale.Text = "1000 mm";
            canGraph.Children.Add(scale);
        }

        /// <summary>
        /// Setting btnCloseCheck to 1 makes later RLoadMV and RUti clicks take the DrawUtiNew and
        /// DrawAnalyseNew paths. Each view is drawn and then saved before the next draw, because
        /// DrawUtiNew clears the canvas. The utilization view is drawn last, so it stays on screen.
        /// </summary>
        private void BClose_Click(object sender, RoutedEventArgs e)
        {
            btnCloseCheck = 1;
            DrawAnalyseNew();
            GrapPlot();
            SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\load-mv.png");

            DrawUtiNew();
            SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\dc-ratio.png");
            BClose.IsEnabled = false;
        }

        private void TLtext_GotFocus(object sender, RoutedEventArgs e)
        {
            // The box is emptied when it gains focus, so the checks below see an empty string.
            TLtext.Text = "";
            int checkerror = 0;
            if (XLDb != null)
            {
                // Length counts every element of the 2-D array, so dividing by 3 gives the row
                // count when each row has three columns. checkerror becomes 1 if any row has all
                // three values non-zero.
                for (int i = 0; i < (XLDb.Length / 3); i++)
                {
                    if (XLDb[i, 0] != 0 && XLDb[i, 1] != 0 && XLDb[i, 2] != 0)
                    {
                        checkerror = 1;
                    }
                }
            }

            if (TLtext.Text == "" || Convert.ToDouble(TLtext.Text) == 0)
            {
                BAnalyse.IsEnabled = false;
            }
            else if (dlw == 0 && llw == 0 && checkerror == 0)
            {
                BAnalyse.IsEnabled = false;
            }
            else if ((TLtext.Text != "" || Convert.ToDouble(TLtext.Text) != 0) && (dlw != 0 || llw != 0 || checkerror != 0))
            {
                BAnalyse.IsEnabled = true;
            }
        }

        /// <summary>
        /// Runs only once analyse_check is non-zero. Both images are drawn and saved each time, and
        /// the load/moment view is drawn last so it is the one left showing.
        /// </summary>
        private void RLoadMV_Click(object sender, RoutedEventArgs e)
        {
            if (analyse_check != 0)
            {
                // Index 0 is skipped because openings are numbered from 1. CountLMV counts the
                // openings whose first-analysis ratio exceeds 1.
                for (int i = 1; i < UtilizationOLD.Length; i++)
                {
                    if (UtilizationOLD[i] > 1)
                    {
                        CountLMV++;
                    }
                }

                if (CountLMV <= 0)
                {
                    DrawUti();
                    SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\dc-ratio.png");
                    DrawAnalyse();
                    GrapPlot();
                    SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\load-mv.png");
                    RLoadMV.IsChecked = true;
                }
                else if (CountLMV > 0)
                {
                    // The redrawn (New) views are used only after BClose has been pressed.
                    // Otherwise both views are drawn from the current results.
                    if (btnCloseCheck == 1)
                    {
                        DrawUtiNew();
                        SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\dc-ratio.png");
                        DrawAnalyseNew();
                        GrapPlot();
                        SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\load-mv.png");
                        RLoadMV.IsChecked = true;
                        BClose.IsEnabled = false;
                    }
                    else
                    {
                        DrawUti();
                        SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\dc-ratio.png");
                        DrawAnalyse();
                        GrapPlot();
                        SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\load-mv.png");
                        RLoadMV.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Works like RLoadMV_Click, but the D/C-ratio view is drawn and saved last, so it stays on
        /// screen.
        /// </summary>
        private void RUti_Click(object sender, RoutedEventArgs e)
        {
            if (analyse_check != 0)
            {
                for (int i = 1; i < UtilizationOLD.Length; i++)
                {
                    if (UtilizationOLD[i] > 1)
                    {
                        CountUtilization++;
                    }
                }

                if (CountUtilization <= 0)
                {
                    DrawAnalyse();
                    GrapPlot();
                    SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\load-mv.png");
                    DrawUti();
                    SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\dc-ratio.png");
                    RUti.IsChecked = true;
                }
                else if (CountUtilization > 0)
                {
                    if (btnCloseCheck == 1)
                    {
                        DrawAnalyseNew();
                        GrapPlot();
                        SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\load-mv.png");
                        DrawUtiNew();
                        SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\dc-ratio.png");
                        RUti.IsChecked = true;
                        BClose.IsEnabled = false;
                    }
                    else
                    {
                        DrawAnalyse();
                        GrapPlot();
                        SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\load-mv.png");
                        DrawUti();
                        SaveCanvas(this, canGraph, 96, "C:\\Cellularbeam\\image_export\\dc-ratio.png");
                        RUti.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// The canvas is cleared first, and the chart and beam are then rebuilt. The chart baseline
        /// is at y = 300, and bars can be at most 200 px tall. The beam elevation is drawn below
        /// it, starting at y = 350.
        /// </summary>
        private void DrawUti()
        {
            canGraph.Children.Clear();
            double ImgLeftPX = 100;
            double ImgTopPX = 0;
            double eTopPX = ImgTopPX + 0.05 * (hmm / 10);
            // The first opening's left edge is its centre offset (display3/10) minus its radius in
            // pixels. With display3 = 500 and d0mm = 400, that gives 100 + 50 - 20 = 130.
            double FirstOpenLeftPX = ImgLeftPX + (display3 / 10) - (d0mm / 20);
            // Subtracting the radius from half the beam depth centres the openings vertically in
            // the web.
            double OpenTopPX = ImgTopPX + (hmm / 20) - (d0mm / 20);
            double preOpenLeftPX = 0;

            double MaxPX = ImgTopPX + 200d;
            double CurUtilPX = MaxPX;

            // Draws the chart's axes from the baseline at y = 300 up to y = 100, and a horizontal
            // baseline as long as the beam.
            verLine(ImgLeftPX, ImgLeftPX, ImgTopPX + 200d + 100d, ImgTopPX + 100);
            horiLine(ImgLeftPX, ImgLeftPX + (lmm / 10), ImgTopPX + 200 + 100, ImgTopPX + 200 + 100);

            for (int i = 1; i <= noholes; i++)
            {
                // The bar height is the ratio times 200 px. A ratio of 0.5 gives a 100 px bar
                // whose top is at 300 - 100 = 200, and it rests on the baseline.
                CurUtilPX = MaxPX * Utilization[i];
                if (CurUtilPX < MaxPX)
                {
                    if (i == 1)
                    {
                        RectGraph(d0mm / 10, CurUtilPX, FirstOpenLeftPX, 300 + ImgTopPX - CurUtilPX, i, CurUtilPX, Utilization[i], 300 + ImgTopPX);
                        preOpenLeftPX = FirstOpenLeftPX;
                    }
                    else
                    {
                        // Each later bar is placed smm/10 px to the right of the previous one,
                        // matching the opening spacing.
                        RectGraph(d0mm / 10, CurUtilPX, (smm / 10) + preOpenLeftPX, ImgTopPX + 300 - CurUtilPX, i, CurUtilPX, Utilization[i], 300 + ImgTopPX);
                        preOpenLeftPX = preOpenLeftPX + (smm / 10);
                    }
                }
                else
                {
                    // Ratios of 1 or more are capped at the full 200 px height. The real height
                    // and ratio are still passed on to RectGraph.
                    if (i == 1)
                    {
                        RectGraph(d0mm / 10, MaxPX, FirstOpenLeftPX, ImgTopPX + 300d - MaxPX, i, CurUtilPX, Utilization[i], 300d + ImgTopPX);
                        preOpenLeftPX = FirstOpenLeftPX;
                    }
                    else
                    {
                        RectGraph(d0mm / 10, MaxPX, (smm / 10) + preOpenLeftPX, ImgTopPX + 300 - MaxPX, i, CurUtilPX, Utilization[i], 300 + ImgTopPX);
                        preOpenLeftPX = preOpenLeftPX + smm / 10;
                    }
                }
            }

            Rect(lmm / 10, hmm / 10, ImgLeftPX, ImgTopPX + 300 + 50);
            // The second rectangle is inset from the top and bottom by 5% of the beam's pixel
            // depth. With hmm = 600, it is inset by 3 px and is 54 px tall inside the 60 px
            // outline.
            Rect(lmm / 10, hmm / 10 - eTopPX * 2, ImgLeftPX, eTopPX + ImgTopPX + 300 + 50);

            for (int i = 1; i <= noholes; i++)
            {
                if (i == 1)
                {
                    circle(d0mm / 10, d0mm / 10, FirstOpenLeftPX, OpenTopPX + 300 + 50, i);
                    preOpenLeftPX = FirstOpenLeftPX;
                }
                else
                {
                    circle(d0mm / 10, d0mm / 10, (smm / 10) + preOpenLeftPX, OpenTopPX + 300 + 50, i);
                    preOpenLeftPX = preOpenLeftPX + (smm / 10);
                }
            }

            // The canvas is sized from the window's current layout, so it must already be
            // measured.
            double CanvHeightPX = ((Panel)Application.Current.MainWindow.Content).ActualHeight - 210;
            double CanvWidthPX = ((Panel)Application.Current.MainWindow.Content).ActualWidth - 300;
            canGraph.Height = CanvHeightPX;
            canGraph.Width = CanvWidthPX;
            // The scroll area is given room for the beam length plus 300 px, and for the canvas
            // height plus 350 px.
            SetWH.Width = ((lmm / 10) + 300);
            SetWH.Height = (CanvHeightPX + 350);
        }

        /// <summary>
        /// Copies each ratio into UtilizationOLD. UtilizationOLD must be at least as long as
        /// Utilization.
        /// </summary>
        private void KeepOriginalUtilization()
        {
            for (int i = 0; i < Utilization.Length; i++)
            {
                UtilizationOLD[i] = Utilization[i];
            }
        }

        /// <summary>
        /// Redraws the chart after the overloaded openings have been treated. Field values carry
        /// over between calls: CountRun limits the snapshot to the first call, and whole is changed
        /// before the analysis is rerun.
        /// </summary>
        private void DrawUtiNew()
        {
            // The ratios are recorded only on the first run, so later calls still compare against
            // the first analysis and not against rerun results.
            if (CountRun == 1)
            {
                KeepOriginalUtilization();
                CountRun++;
            }

            canGraph.Children.Clear();
            RUti.IsChecked = true;
            double ImgLeftPX = 100;
            double ImgTopPX = 0;
            double eTopPX = ImgTopPX + 0.05 * (hmm / 10);
            double FirstOpenLeftPX = ImgLeftPX + (display3 / 10) - (d0mm / 20);
            double OpenTopPX = ImgTopPX + (hmm / 20) - (d0mm / 20);
            double preOpenLeftPX = 0;

            for (int i = 1; i <= noholes; i++)
            {
                // For each opening overloaded in the original analysis, a neighbouring entry in
                // whole is set to zero, so a redraw closes no further openings. Openings in the
                // first half clear index i+1. In the second half, the index cleared depends on
                // numloc: i+2 when it is 0, otherwise i+1.
                if (UtilizationOLD[i] > 1)
                {
                    if (i == 1)
                    {
                        if (i <= noholes / 2)
                        {
                            whole[i + 1] = 0;
                        }
                        else if (numloc == 0)
                        {
                            // whole must have an element at index i + 2 here, so its length must
                            // exceed noholes + 2.
                            whole[i + 2] = 0;
                        }
                        else
                        {
                            whole[i + 1] = 0;
                        }
                    }
                    else
                    {
                        if (i <= noholes / 2)
                        {
                            whole[i + 1] = 0;
                        }
                        else if (numloc == 0)
                        {
                            whole[i + 2] = 0;
                        }
                        else
                        {
                            whole[i + 1] = 0;
                        }
                    }
                }
            }

            Rect(lmm / 10, hmm / 10, ImgLeftPX, ImgTopPX + 300 + 50);
            Rect(lmm / 10, hmm / 10 - eTopPX * 2, ImgLeftPX, eTopPX + ImgTopPX + 300 + 50);

            for (int i = 1; i <= noholes; i++)
            {
                if (UtilizationOLD[i] > 1)
                {
                    if (i == 1)
                    {
                        // Openings that were overloaded at first are drawn with circle1 so they
                        // appear filled. Sizes and spacing are rounded to whole pixels, so an smm
                        // of 455 steps by 46 px, because 45.5 rounds to the even value 46.
                        circle1(((Convert.ToInt32(d0mm / 10))), ((Convert.ToInt32(d0mm / 10))), FirstOpenLeftPX, OpenTopPX + 300 + 50, i);
                        preOpenLeftPX = FirstOpenLeftPX;
                    }
                    else
                    {
                        circle1(((Convert.ToInt32(d0mm / 10))), ((Convert.ToInt32(d0mm / 10))), ((Convert.ToInt32(smm / 10)) + preOpenLeftPX), OpenTopPX + 300 + 50, i);
                        preOpenLeftPX = preOpenLeftPX + ((Convert.ToInt32(smm / 10)));
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        circle(((Convert.ToInt32(d0mm / 10))), ((Convert.ToInt32(d0mm / 10))), FirstOpenLeftPX, OpenTopPX + 300 + 50, i);
                        preOpenLeftPX = FirstOpenLeftPX;
                    }
                    else
                    {
                        circle(((Convert.ToInt32(d0mm / 10))), ((Convert.ToInt32(d0mm / 10))), ((Convert.ToInt32(smm / 10)) + preOpenLeftPX), OpenTopPX + 300 + 50, i);

                        preOpenLeftPX = preOpenLeftPX + ((Convert.ToInt32(smm / 10)));
                    }
                }
            }

            // Analysis is rerun after the whole array has been changed. The order StationForces,
            // the branch for the analysis type, then Deflection and GoverningUtilization is kept
            // so the ratios are refreshed before the bars are drawn.
            StationForces();

            // A typeanalysis of 2 runs only the EN 1993 check. Other values compute the moment
            // gradient when lbm is positive, from the table when cases is 1 and otherwise from the
            // loads. The LRFD check follows when typeanalysis is 0, and the ASD check otherwise.
            if (typeanalysis == 2)
            {
                CheckEN1993();
            }
            else
            {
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

            Deflection();
            GoverningUtilization();

            double MaxPX = ImgTopPX + 200d;
            double CurUtilPX = MaxPX;
            verLine(ImgLeftPX, ImgLeftPX, ImgTopPX + 200d + 100d, ImgTopPX + 100);
            horiLine(ImgLeftPX, ImgLeftPX + ((Convert.ToInt32(lmm / 10))), ImgTopPX + 200 + 100, ImgTopPX + 200 + 100);
            // The running position is reset because the circle loop above moved it to the last
            // opening.
            preOpenLeftPX = 0;

            for (int i = 1; i <= noholes; i++)
            {
                CurUtilPX = MaxPX * Utilization[i];
                if (CurUtilPX < MaxPX)
                {
                    if (i == 1)
                    {
                        RectGraph(d0mm / 10, CurUtilPX, FirstOpenLeftPX, 300 + ImgTopPX - CurUtilPX, i, CurUtilPX, Utilization[i], 300 + ImgTopPX);
                        preOpenLeftPX = FirstOpenLeftPX;
                    }
                    else
                    {
                        RectGraph(d0mm / 10, CurUtilPX, (smm / 10) + preOpenLeftPX, ImgTopPX + 300 - CurUtilPX, i, CurUtilPX, Utilization[i], 300 + ImgTopPX);
                        preOpenLeftPX = preOpenLeftPX + (smm / 10);
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        RectGraph(d0mm / 10, MaxPX, FirstOpenLeftPX, 300 + ImgTopPX - MaxPX, i, CurUtilPX, Utilization[i], 300 + ImgTopPX);
                        preOpenLeftPX = FirstOpenLeftPX;
                    }
                    else
                    {
                        RectGraph(d0mm / 10, MaxPX, (smm / 10) + preOpenLeftPX, ImgTopPX + 300 - MaxPX, i, CurUtilPX, Utilization[i], 300 + ImgTopPX);
                        preOpenLeftPX = preOpenLeftPX + smm / 10;
                    }
                }
            }

            double CanvHeightPX = ((Panel)Application.Current.MainWindow.Content).ActualHeight - 210;
            double CanvWidthPX = ((Panel)Application.Current.MainWindow.Content).ActualWidth - 300;
            canGraph.Height = CanvHeightPX;
            canGraph.Width = CanvWidthPX;
            SetWH.Width = ((lmm / 10) + 300);
            SetWH.Height = (CanvHeightPX + 350);

            UtiCheck();
            comment();
            // pass1 counts the openings whose rerun ratio is still above 1. If any remain, export
            // and CAD output are disabled. If none remain, both are enabled.
            int pass1 = 0;
            for (int i = 1; i < Utilization.Length; i++)
            {
                if (Utilization[i] > 1)
                {
                    pass1++;
                }
            }
            if (pass1 > 0)
            {
                BExport.IsEnabled = false;
                BCAD.IsEnabled = false;
            }
            else
            {
                BExport.IsEnabled = true;
                BCAD.IsEnabled = true;
            }
        }

        /// <summary>
        /// Draws the chart's two vertical axes and its title. The left axis extends 10 px below y1
        /// to form a tick under the baseline. The right axis sits at the beam's rounded pixel
        /// length from x1.
        /// </summary>
        private void verLine(double x1, double x2, double y1, double y2)
        {
            Line verLine1 = new Line();
            verLine1.Stroke = Brushes.Blue;
            verLine1.X1 = x1;
            verLine1.X2 = x2;
            verLine1.Y1 = y1 + 10;
            verLine1.Y2 = y2;
            canGraph.Children.Add(verLine1);

            Line verLine2 = new Line();
            verLine2.Stroke = Brushes.Blue;
            verLine2.X1 = x1 + (Convert.ToInt32(lmm / 10));
            verLine2.X2 = x2 + (Convert.ToInt32(lmm / 10));
            verLine2.Y1 = y1;
            verLine2.Y2 = y2;
            canGraph.Children.Add(verLine2);

            TextBlock title = new TextBlock();
            title.Text = "D/C Ratio";
            title.Foreground = Brushes.Blue;
            title.FontSize = 22;
            canGraph.Children.Add(title);
            // With y1 = 300 and x1 = 100, as DrawUti passes, the title is placed at top 40 and
            // left 40, above the 200 px bar area.
            Canvas.SetTop(title, y1 - 260);
            Canvas.SetLeft(title, x1 - 60);
        }
    }
}
