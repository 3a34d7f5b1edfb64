/*
 * Draws a quadratic Koch curve on a WPF Canvas as one Polyline. DrawGeometry seeds gen0 with a
 * horizontal segment, Telescope repeatedly hands each consecutive point pair to Generator, and the
 * final generation becomes the polyline's points. Each segment becomes eight quarter-length
 * segments, so generation n holds 8^n + 1 points.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace FractalGeometryGeneratorV1beta
{
    class QuadKoch1Curve : Fractal
    {
        private string name = "Quadratic Koch Curve";
        /// <summary>
        /// Stored by Telescope as genList[0]; cleared and refilled on each draw.
        /// </summary>
        private PointCollection gen0 = new PointCollection();

        public string Name
        {
            get { return name; }
            set { }
        }
        public override void DrawGeometry(int iterations, Canvas space)
        {
            // Only a warning; 5 iterations already means 8^5 + 1 = 32769 points.
            if (iterations >= 5)
                MessageBox.Show("Caution: Going above 5 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");

            space.Children.Clear();
            double P1x = 70.0, P1y = 360.0, P2x = 700.0, P2y = 360.0;
            Point startPnt = new Point(P1x, P1y), endPnt = new Point(P2x, P2y);
            gen0.Clear();
            gen0.Add(startPnt);
            gen0.Add(endPnt);
            // 0.6^iterations, for example 0.216 at three iterations.
            double strokeTh = Math.Pow(0.6, iterations);
            Polyline pregen = new Polyline();
            pregen.Stroke = Brushes.Black;
            pregen.StrokeThickness = strokeTh;
            pregen.Points = Telescope(iterations);
            space.Children.Add(pregen);
            
        }

        /// <summary>
        /// Seeds each later generation with the start point, since Generator appends only the
        /// points after each pair's start. Only the last generation is returned.
        /// </summary>
        private PointCollection Telescope(int iterations)
        {

            PointCollection[] genList = new PointCollection[iterations+1];
            genList[0] = gen0;

            for (int x = 1; x < genList.Length; x++)
            {
                genList[x] = new PointCollection();
                genList[x].Add(gen0[0]);
            }

            for (int x = 0; x < iterations; x++)
            {
                for (int y = 0; y < (genList[x].Count() - 1); y++)
                {
                    int next = y + 1;
                    PointCollection gex = genList[x];
                    Point sPnt = gex[y];
                    Point ePnt = gex[next];
                    Generator(sPnt, ePnt, genList[x+1]);
                }
            }

            return genList[iterations];
        }

        /// <summary>
        /// Walks eight steps of a quarter of the segment length, in directions th, th-90°, th,
        /// th+90°, th+90°, th, th-90° and th. The perpendicular moves cancel and the four forward
        /// ones add up to the full length, so the walk ends at e, which is appended as given rather
        /// than recomputed.
        /// </summary>
        void Generator(Point startPnt, Point endPnt, PointCollection nextGen)
        {
            Point s = startPnt, e = endPnt;
            double a = e.X - s.X, b = e.Y - s.Y; 
            double c = Math.Sqrt(a * a + b * b);
            double d = c / 4;
            double th = Math.Atan2(b, a);
            double x = s.X, y = s.Y;
            double x1 = x + d * Math.Cos(th + 0), y1 = y + d * Math.Sin(th + 0);
            // With screen y growing downward, th-90° on a rightward segment points up, so the
            // first bump rises above the line and the second drops below it. On the 630-long seed,
            // d is 157.5.
            double x2a = x1 + d * Math.Cos(th - 90 * Math.PI / 180), y2a = y1 + d * Math.Sin(th - 90 * Math.PI / 180);
            double x2 = x2a + d * Math.Cos(th + 0), y2 = y2a + d * Math.Sin(th + 0);
            double x3 = x2 + d * Math.Cos(th + 90 * Math.PI / 180), y3 = y2 + d * Math.Sin(th + 90 * Math.PI / 180);
            double x4 = x3 + d * Math.Cos(th + 90 * Math.PI / 180), y4 = y3 + d * Math.Sin(th + 90 * Math.PI / 180);
            double x5 = x4 + d * Math.Cos(th + 0), y5 = y4 + d * Math.Sin(th + 0);
            double x6 = x5 + d * Math.Cos(th - 90 * Math.PI / 180), y6 = y5 + d * Math.Sin(th - 90 * Math.PI / 180);
            Point p1 = new Point(x1, y1); Point p2a = new Point(x2a, y2a), p2 = new Point(x2, y2), p3 = new Point(x3, y3), p4 = new Point(x4, y4), p5 = new Point(x5, y5), p6 = new Point(x6, y6);
            nextGen.Add(p1); nextGen.Add(p2a); nextGen.Add(p2); nextGen.Add(p3); nextGen.Add(p4); nextGen.Add(p5); nextGen.Add(p6); nextGen.Add(e); //Adds Points in to nextGen


        }
    }
}
