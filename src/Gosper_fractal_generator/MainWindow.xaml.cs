/*
 * Main window that lists the available fractals and draws the selected one on GraphCanvas. The
 * constructor fills an observable list with one instance of each fractal and binds it to the
 * FractalChooser. The Choose button and the iterations slider both call DrawGeometry on the
 * selected fractal with the slider's value. The zoom slider rescales CanvasScale and shifts the
 * scroll offsets so the view's centre stays put.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FractalGeometryGeneratorV1beta
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One shared instance per fractal; the same object is redrawn each time it is chosen.
        /// </summary>
        ObservableCollection<Fractal> FractalList = new ObservableCollection<Fractal>();


        public MainWindow()
        {

            // Must run first, because the named controls used below, such as FractalChooser, are
            // created by it.
            InitializeComponent();
            // The order of these additions sets the order of entries in the chooser.
            FractalList.Add(new TriadicKoch0Curve());
            FractalList.Add(new TriadicKoch0Island());
            FractalList.Add(new QuadKoch1Curve());
            FractalList.Add(new QuadKoch1Island());
            FractalList.Add(new QuadKoch2Curve());
            FractalList.Add(new QuadKoch2Island());
            FractalList.Add(new LevyCurve());
            FractalList.Add(new HHDragon());
            FractalList.Add(new SierpinskisGasket());
            FractalList.Add(new SierpinskiCloner());
            FractalList.Add(new SierpinskisArrowhead());
            FractalList.Add(new SierpinskiFun1());
            FractalList.Add(new SierpinskiFun2());
            FractalList.Add(new SierpinskiFun3());

            FractalList.Add(new GosperFix());
            FractalList.Add(new Gosper0Curve());
            FractalList.Add(new GosperCurvePlus());
            FractalChooser.ItemsSource = FractalList;
        }
        private void Window_Loaded(object sender, EventArgs e)
        {
        }
        private void Choose_Click(object sender, RoutedEventArgs e)
        {
            // The cast truncates the slider value, so 3.7 becomes 3 iterations.
            int iterations = (int)slideIterations.Value;
            if (FractalChooser.SelectedItem != null) (FractalChooser.SelectedItem as Fractal).DrawGeometry(iterations, GraphCanvas);
        }

        private void slideZoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Slider values set while the XAML loads can raise this event before the window is
            // initialised, so the handler does nothing until then.
            if (!this.IsInitialized) return;

            double newScale = slideZoom.Value;

            // Takes the screen point at the middle of the canvas area, with 20 added to each
            // dimension, and compares its scaled canvas position before and after the scale
            // change. The difference is how far the content moved under that point, and the scroll
            // offsets are shifted by it.
            Point screenMiddle = scrollGraph.PointToScreen(new Point((GraphCanvas.ActualWidth + 20) / 2, (GraphCanvas.ActualHeight + 20) / 2));
            Point virtualMiddle = CanvasScale.Transform(GraphCanvas.PointFromScreen(screenMiddle));

            CanvasScale.ScaleX = newScale;
            CanvasScale.ScaleY = newScale;

            Point newVirtualMiddle = CanvasScale.Transform(GraphCanvas.PointFromScreen(screenMiddle));

            Vector virtualOffset = newVirtualMiddle - virtualMiddle;
            scrollGraph.ScrollToVerticalOffset(scrollGraph.VerticalOffset + virtualOffset.Y);
            scrollGraph.ScrollToHorizontalOffset(scrollGraph.HorizontalOffset + virtualOffset.X);
        }

        private void slideIterations_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!this.IsInitialized) return;

            // Redraws on every slider change, so dragging the slider redraws once per value
            // change.
            int iterations = (int)slideIterations.Value;
            if (FractalChooser.SelectedItem != null) (FractalChooser.SelectedItem as Fractal).DrawGeometry(iterations, GraphCanvas);
        }
    }
}
