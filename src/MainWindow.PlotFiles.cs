/*
 * Draws the bending moment and shear force diagrams onto the canvas canGraph from the sampled
 * arrays Mii and Vii, and handles the About, Help, save and open commands of the main window.
 * GrapPlot scales each array into Sii and Pii, then draws two blue axes, a 101-point black
 * polyline and text labels for each diagram, one diagram placed under the other. Saving and
 * opening go through Windows Forms file dialogs that only hand a path on to WriteInputToFile or
 * ReadInputFile. Opening reads the analyse_check1 flag to decide whether to offer a save first and
 * whether to clear the current project.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.IO;
using Microsoft;
using Microsoft.Win32;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads Mii, Vii, xii, hmm and lmm, and writes Sii and Pii. It only adds children to
        /// canGraph and removes none here. The arrays xii, Sii and Pii need at least 102 entries
        /// because the polylines read indexes 1 to 101.
        /// </summary>
        private void GrapPlot()
        {
            //BMD is shown in a graph in a canvas in main window
            //Creation of Y axis for BMD
            double LeftGraphLeft = 100;
            // The moment axis centre sits 350 px down plus a tenth of hmm; for example, hmm = 500
            // puts it at y = 400.
            double LeftGraphTop = 350 + hmm / 10;

            double RightGraphLeft = LeftGraphLeft;
            // The shear diagram is centred 200 px lower. Each vertical axis reaches 75 px either
            // side of its centre, so the two plots leave a 50 px gap between them.
            double RightGraphTop = LeftGraphTop + 200;

            double Mmax = Mii[0];
            for (int i = 1; i < Mii.Length; i++) if (Mmax < Mii[i]) Mmax = Math.Abs(Mii[i]);

            // This loop replaces Mmin with the absolute value of Mii[i] whenever the current Mmin
            // is below Mii[i], so it ends near the largest entry. That value is shown as Mu,max
            // and can be the scale divisor.
            double Mmin = Mii[0];
            for (int i = 1; i < Mii.Length; i++) if (Mmin < Mii[i]) Mmin = Math.Abs(Mii[i]);

            // Mmin1 is the plain smallest entry, with its sign kept.
            double Mmin1 = Mii[0];
            for (int i = 1; i < Mii.Length; i++) if (Mmin1 > Mii[i]) Mmin1 = Mii[i];

            // Divides by whichever magnitude is larger, so Sii stays roughly within -1..1 and maps
            // to ±75 px. Example: Mmin = 200 and Mmin1 = -50 give divisor 200; Mii = 100 becomes
            // Sii = 0.5, drawn 37.5 px above the axis.
            if (Mmin > Math.Abs(Mmin1))
                for (int i = 0; i < Mii.Length; i++) Sii[i] = Mii[i] / Mmin;
            else
                for (int i = 0; i < Mii.Length; i++) Sii[i] = Mii[i] / Math.Abs(Mmin1);

            // The vertical axis spans 150 px centred on LeftGraphTop, matching the ±75 px scale of
            // the curve.
            System.Windows.Shapes.Line Y1 = new System.Windows.Shapes.Line();
            Y1.Stroke = Brushes.Blue;
            Y1.X1 = LeftGraphLeft;
            Y1.Y1 = LeftGraphTop - (75);
            Y1.X2 = LeftGraphLeft;
            Y1.Y2 = LeftGraphTop + (75);

            canGraph.Children.Add(Y1);

            System.Windows.Shapes.Line X1 = new System.Windows.Shapes.Line();
            X1.Stroke = Brushes.Blue;
            X1.X1 = LeftGraphLeft;
            X1.Y1 = LeftGraphTop;
            // The horizontal axis length is lmm/10 pixels.
            X1.X2 = LeftGraphLeft + (lmm / 10);
            X1.Y2 = LeftGraphTop;

            canGraph.Children.Add(X1);

            System.Windows.Shapes.Polyline YP1 = new System.Windows.Shapes.Polyline();
            YP1.Stroke = Brushes.Black;
            YP1.StrokeThickness = 1;
            System.Windows.Media.PointCollection myPointCollection = new System.Windows.Media.PointCollection();

            for (int i = 1; i <= 101; i++)
            {
                // Canvas y grows downward, so subtracting Sii*75 draws positive moment above the
                // axis. x is xii scaled by 100 px from the axis origin.
                System.Windows.Point Point1 = new Point(xii[i] * 100 + LeftGraphLeft, LeftGraphTop - Sii[i] * 75);
                myPointCollection.Add(Point1);
            }

            YP1.Points = myPointCollection;
            canGraph.Children.Add(YP1);
            //SFD is shown in a graph in a canvas in main window

            double Vmax = Vii[0];
            // The three shear loops mirror the moment ones: Vmin ends near the largest value and
            // Vmin1 is the smallest value with its sign kept.
            for (int i = 1; i < Vii.Length; i++) if (Vmax < Vii[i]) Vmax = Math.Abs(Vii[i]);

            double Vmin = Vii[0];
            for (int i = 1; i < Vii.Length; i++) if (Vmin < Vii[i]) Vmin = Math.Abs(Vii[i]);

            double Vmin1 = Vii[0];
            for (int i = 1; i < Vii.Length; i++) if (Vmin1 > Vii[i]) Vmin1 = Vii[i];

            // Pii is scaled the same way, so the shear curve also fits within ±75 px of its axis.
            if (Vmin > Math.Abs(Vmin1))
                for (int i = 0; i < Vii.Length; i++) Pii[i] = Vii[i] / Vmin;
            else
                for (int i = 0; i < Vii.Length; i++) Pii[i] = Vii[i] / Math.Abs(Vmin1);

            //Creation of Y axis for SFD
            System.Windows.Shapes.Line Y2 = new System.Windows.Shapes.Line();
            Y2.Stroke = Brushes.Blue;
            // Both diagrams use LeftGraphLeft for x, so they share a left edge and only
            // RightGraphTop moves the shear plot down.
            Y2.X1 = LeftGraphLeft;
            Y2.Y1 = RightGraphTop - (75);
            Y2.X2 = LeftGraphLeft;
            Y2.Y2 = RightGraphTop + (75);


            canGraph.Children.Add(Y2);

            System.Windows.Shapes.Line X2 = new System.Windows.Shapes.Line();
            X2.Stroke = Brushes.Blue;
            X2.X1 = LeftGraphLeft;
            X2.Y1 = RightGraphTop;
            X2.X2 = LeftGraphLeft + (lmm / 10);
            X2.Y2 = RightGraphTop;


            canGraph.Children.Add(X2);

            System.Windows.Shapes.Polyline YP2 = new System.Windows.Shapes.Polyline();
            YP2.Stroke = Brushes.Black;
            YP2.StrokeThickness = 1;
            System.Windows.Media.PointCollection myPointCollection2 = new System.Windows.Media.PointCollection();

            for (int i = 1; i <= 101; i++)
            {
                System.Windows.Point Point1 = new Point(xii[i] * 100 + LeftGraphLeft, RightGraphTop - Pii[i] * 75);
                myPointCollection2.Add(Point1);
            }

            YP2.Points = myPointCollection2;
            canGraph.Children.Add(YP2);

            TextBlock Title3 = new TextBlock();

            Title3.Text = "Bending Moment Diagram";

            Title3.FontSize = 16;
            Title3.FontWeight = FontWeights.Bold;
            Title3.Foreground = Brushes.Blue;
            Title3.FontSize = 16;

            canGraph.Children.Add(Title3);

            // Titles sit 105 px above the axis centre, which is 30 px above the top end of the
            // axis. The value labels follow at 85 and 65 px, so the text stacks in 20 px steps
            // above the axis tip at 75.
            Canvas.SetTop(Title3, LeftGraphTop - 105);
            Canvas.SetLeft(Title3, LeftGraphLeft + (10));

            TextBlock Title4 = new TextBlock();

            Title4.Text = "Shear Force Diagram";

            Title4.FontSize = 16;
            Title4.FontWeight = FontWeights.Bold;
            Title4.Foreground = Brushes.Blue;
            Title4.FontSize = 16;

            canGraph.Children.Add(Title4);

            Canvas.SetTop(Title4, RightGraphTop - 105);
            Canvas.SetLeft(Title4, LeftGraphLeft + (10));

            TextBlock Title5 = new TextBlock();

            // The Mu,max label shows Mmin from the second loop, rounded to two decimals.
            Title5.Text = "Mu,max : " + System.Math.Round(Mmin, 2) + " kN-m";

            Title5.Foreground = Brushes.Blue;
            Title5.FontSize = 16;

            canGraph.Children.Add(Title5);

            Canvas.SetTop(Title5, LeftGraphTop - 85);
            Canvas.SetLeft(Title5, LeftGraphLeft + (10));

            TextBlock Title6 = new TextBlock();

            Title6.Text = "Mu,min : " + System.Math.Round(Mmin1, 2) + " kN-m";

            Title6.Foreground = Brushes.Blue;
            Title6.FontSize = 16;

            canGraph.Children.Add(Title6);

            Canvas.SetTop(Title6, LeftGraphTop - 65);
            Canvas.SetLeft(Title6, LeftGraphLeft + (10));

            TextBlock Title7 = new TextBlock();

            // Vu,max likewise shows Vmin, and Vu,min shows the signed smallest shear Vmin1.
            Title7.Text = "Vu,max : " + System.Math.Round(Vmin, 2) + " kN";

            Title7.Foreground = Brushes.Blue;
            Title7.FontSize = 16;

            canGraph.Children.Add(Title7);

            Canvas.SetTop(Title7, RightGraphTop - 85);
            Canvas.SetLeft(Title7, LeftGraphLeft + (10));

            TextBlock Title8 = new TextBlock();

            Title8.Text = "Vu,min : " + System.Math.Round(Vmin1, 2) + " kN";

            Title8.Foreground = Brushes.Blue;
            Title8.FontSize = 16;

            canGraph.Children.Add(Title8);

            Canvas.SetTop(Title8, RightGraphTop - 65);
            Canvas.SetLeft(Title8, LeftGraphLeft + (10));


        }

        private void BAbout_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // ShowDialog opens the window modally and returns only once it is closed.
            about a = new about();
            a.ShowDialog();
        }

        private void BHelp_MouseDown(object sender, MouseButtonEventArgs e)
        {
               Help h = new Help();
               h.ShowDialog();
        }
        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            // The result of ShowDialog is not checked. An empty FileName after the dialog decides
            // that nothing is saved, which is what a cancel leaves on a fresh dialog.
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

            saveFileDialog1.Filter = "Cellular Beam|*.cb";
            saveFileDialog1.Title = "Save Cellular Beam Project";
            saveFileDialog1.ShowDialog();

            // If the file name is not an empty string open it for saving.
            if (saveFileDialog1.FileName != "")
            {
                String start = saveFileDialog1.FileName;
                // OpenFile creates the file at the chosen path. The stream is closed at once, and
                // only the path goes on to WriteInputToFile.
                System.IO.FileStream fs =
                    (System.IO.FileStream)saveFileDialog1.OpenFile();
                // NOTE that the FilterIndex property is one-based.
                switch (saveFileDialog1.FilterIndex)
                {
                    // The filter has a single entry, so index 1 is the only case that can be
                    // reached.
                    case 1:
                        {
                            fs.Close();
                            WriteInputToFile(start);
                        } break;
                }

            }
        }

        /// <summary>
        /// There are three paths. With the flag at 1, the user is asked to save and the project is
        /// then cleared and reloaded. Otherwise the file is read straight over the current state.
        /// </summary>
        private void OpenFile_Click(object sender, RoutedEventArgs e)
        {
            if (analyse_check1 == 1)//time when a restart program has already analysed cb - that allows to open a new project
            {
     
                // On Yes, the save dialog runs and then the open dialog. The open happens whether
                // or not the save was cancelled.
                if (MessageBox.Show("Do you want Save?", "Save", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                    saveFileDialog1.Filter = "Cellular Beam|*.cb";
                    saveFileDialog1.Title = "Save Cellular Beam Project";
                    saveFileDialog1.ShowDialog();

                    // If the file name is not an empty string open it for saving.
                    if (saveFileDialog1.FileName != "")
                    {
                        String start = saveFileDialog1.FileName;
                        System.IO.FileStream fs =
                            (System.IO.FileStream)saveFileDialog1.OpenFile();
                        // NOTE that the FilterIndex property is one-based.
                        switch (saveFileDialog1.FilterIndex)
                        {
                            case 1:
                                {
                                    fs.Close();
                                    WriteInputToFile(start);

                                } break;


                        }
                    }
                    System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

                    openFileDialog1.Filter = "Cellular Beam|*.cb";
                    openFileDialog1.Title = "Open Cellular Beam Project";
                    // Cancelling here leaves FileName empty, so the current project is neither
                    // cleared nor replaced.
                    openFileDialog1.ShowDialog();

                    // If the file name is not an empty string, clear the project and open it.
                    if (openFileDialog1.FileName != "")
                    {
                        //New Project
                        new_project_clear();
                        string _fileName = openFileDialog1.FileName;
                        System.IO.FileStream fileStream =
                            (System.IO.FileStream)openFileDialog1.OpenFile();
                        // NOTE that the FilterIndex property is one-based.
                        switch (openFileDialog1.FilterIndex)
                        {
                            case 1:
                                {
                                    fileStream.Close();
                                    ReadInputFile(_fileName);
                                } break;

                        }
                        // The flag is reset once a file is opened. A second Open then skips the
                        // save prompt until analysis sets the flag again.
                        analyse_check1 = 0;
                    }
                    //New Project
                }
                else
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

                    openFileDialog1.Filter = "Cellular Beam|*.cb";
                    openFileDialog1.Title = "Open Cellular Beam Project";
                    openFileDialog1.ShowDialog();

                    // If the file name is not an empty string, clear the project and open it.
                    if (openFileDialog1.FileName != "")
                    {
                        // new_project_clear empties the current project before ReadInputFile fills
                        // it from the chosen file.
                        new_project_clear();
                        string _fileName = openFileDialog1.FileName;
                        System.IO.FileStream fileStream =
                            (System.IO.FileStream)openFileDialog1.OpenFile();
                        // NOTE that the FilterIndex property is one-based.
                        switch (openFileDialog1.FilterIndex)
                        {
                            case 1:
                                {
                                    fileStream.Close();
                                    ReadInputFile(_fileName);
                                } break;

                        }
                        // Same reset as on the Yes path: opening a file returns the flag to 0.
                        analyse_check1 = 0;
                    }
                }
            }
            else
            {
                // When the flag is not 1, there is no save prompt and new_project_clear is not
                // called. ReadInputFile loads directly over the current state, and analyse_check1
                // is left unchanged.
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

                openFileDialog1.Filter = "Cellular Beam|*.cb";
                openFileDialog1.Title = "Open Cellular Beam Project";
                openFileDialog1.ShowDialog();

                // If the file name is not an empty string open it.
                if (openFileDialog1.FileName != "")
                {
                    string _fileName = openFileDialog1.FileName;
                    System.IO.FileStream fileStream =
                        (System.IO.FileStream)openFileDialog1.OpenFile();
                    // NOTE that the FilterIndex property is one-based.
                    switch (openFileDialog1.FilterIndex)
                    {
                        case 1:
                            {
                                fileStream.Close();
                                ReadInputFile(_fileName);
                            } break;

                    }
                }
            }
        }
    }
}
