/*
 * Draws a blue polyline fractal on a WPF Canvas by replacing every segment with four segments a
 * third its length, each bending to the same side. DrawGeometry resets the shared gen0
 * PointCollection to a horizontal base. Telescope builds each generation by running Generator over
 * consecutive point pairs of the one before and returns only the last generation for the Polyline.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace FractalGeometryGeneratorV1beta
{
    public class TriadicKoch0Curve : Fractal
    {
        string name = "Triadic Koch Curve";
        PointCollection gen0 = new PointCollection();

        public string Name
        {
            get { return name; }
            set { }
        }
        public override void DrawGeometry(int iterations, Canvas space)
        {

            // 4^9 = 262,144 segments at the threshold, and every earlier generation is held while
            // building.
            if (iterations >= 9)
                MessageBox.Show("Caution: Going above 9 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");
            space.Children.Clear();

            double x = 70, y = 360, X = 700, Y = 360;

            Point start = new Point(x, y), end = new Point(X, Y);
            gen0.Clear();
            // gen0 is a reused field, so it is cleared first to leave exactly this base segment.
            gen0.Add(start); gen0.Add(end);
            // For example, 0.7^9 ≈ 0.040.
            double thickness = Math.Pow(0.7, iterations);
            Polyline path = new Polyline();
            path.Stroke = Brushes.Blue; path.StrokeThickness = thickness;
            path.Points = Telescope(iterations);
            space.Children.Add(path);
        }
        /// <summary>
        /// Index k holds 4^k + 1 points. Each list after index 0 starts with gen0[0] because
        /// Generator only appends points after a segment's start; with 0 iterations gen0 itself is
        /// returned.
        /// </summary>
        PointCollection Telescope(int iterations) //Telescoping
        {
            PointCollection[] generations = new PointCollection[iterations + 1];
            generations[0] = gen0;
            for (int k = 1; k < generations.Length; k++)
            {
                generations[k] = new PointCollection();
                generations[k].Add(gen0[0]);
            }
            for (int genNum = 0; genNum < iterations; genNum++)
            {
                for (int t = 0; t < generations[genNum].Count() - 1; t++)
                {
                    int pos = t + 1;
                    PointCollection prevGen = generations[genNum];
                    Point startPnt = prevGen[t];
                    Point endPnt = prevGen[pos];
                    Generator(startPnt, endPnt, generations[genNum + 1]);
                }
            }

            return generations[iterations];
        }
        /// <summary>
        /// Every segment gets the same bend; no side tag is involved.
        /// </summary>
        void Generator(Point startPnt, Point endPnt, PointCollection nextGen)
        {
            Point A, B;
            A = startPnt;
            B = endPnt;
            double dx, dy, d;
            dx = B.X - A.X; dy = B.Y - A.Y;
            d = Math.Sqrt(dx * dx + dy * dy) / 3; // setting of 'base' length
            double angle = Math.Atan2(dy, dx);   // angle of dog's walk
            double Ax, Ay, C1x, C1y, C2x, C2y, C3x, C3y;
            Ax = A.X; Ay = A.Y;
            // First pass traced: A=(70,360), B=(700,360), d=210 and angle 0 give C1=(280,360),
            // then C2=(385,178.13) after a −60° leg and C3=(490,360) after a +60° leg, then B. The
            // peak lies on the smaller-y side.
            C1x = Ax + d * Math.Cos(angle + 0 * Math.PI / 6);
            C1y = Ay + d * Math.Sin(angle + 0 * Math.PI / 6);
            C2x = C1x + d * Math.Cos(angle - 2 * Math.PI / 6);
            C2y = C1y + d * Math.Sin(angle - 2 * Math.PI / 6);
            C3x = C2x + d * Math.Cos(angle + 2 * Math.PI / 6);
            C3y = C2y + d * Math.Sin(angle + 2 * Math.PI / 6);
            Point C1 = new Point(C1x, C1y);
            Point C2 = new Point(C2x, C2y);
            Point C3 = new Point(C3x, C3y);
            nextGen.Add(C1);
            nextGen.Add(C2);
            nextGen.Add(C3);
            nextGen.Add(endPnt);
        }
    }
}
