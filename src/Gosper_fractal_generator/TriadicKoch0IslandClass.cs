/*
 * Draws a filled triadic Koch island (snowflake) on a WPF canvas. DrawGeometry stores a closed
 * equilateral triangle in gen0. Telescope builds each generation by handing every consecutive
 * point pair to Generator and returns only the last generation. Generator replaces each side with
 * four sides one third as long, with a triangular bump in the middle. The result becomes the
 * points of a blue-filled Polygon.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace FractalGeometryGeneratorV1beta
{
    public class TriadicKoch0Island : Fractal
    {
        private string name = "Triadic Koch Island";
        /// <summary>
        /// Cleared and refilled on every draw, and used by Telescope as generation 0.
        /// </summary>
        private PointCollection gen0 = new PointCollection();
        public string Name
        {
            get { return name; }
            set
            {
            }
        }
        public override void DrawGeometry(int iterations, Canvas space)
        {
            if (iterations >= 8) MessageBox.Show("Caution: Going above 8 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");
            space.Children.Clear();

            double X1, X2, X3, Y1, Y2, Y3;
            X1 = 150;
            Y1 = 460;
            X3 = 650;
            Y3 = 460;
            X2 = 400;
            // The apex sits 500·sin 60° ≈ 433 above the base, at y ≈ 27, which makes the triangle
            // equilateral with 500-unit sides.
            Y2 = Y3 - (X3 - X1) * Math.Sin(Math.PI / 3);
            Point pnt1 = new Point(X1, Y1);
            Point pnt2 = new Point(X3, Y3);
            Point pnt3 = new Point(X2, Y2);
            // Repeating the first point makes the closing side a segment of its own, so Telescope
            // also subdivides it.
            Point pnt4 = new Point(X1, Y1);

            gen0.Clear();
            gen0.Add(pnt1);
            gen0.Add(pnt2);
            gen0.Add(pnt3);
            gen0.Add(pnt4);

            // Stroke thickness 0.7^n drops from 1 at 0 iterations to about 0.06 at 8. Generation n
            // has 3·4^n sides, i.e. 196,608 at the warning threshold of 8.
            double strokeWidth = Math.Pow(0.7, iterations);

            Polygon myKoch0Island = new Polygon();
            myKoch0Island.Stroke = Brushes.Blue;
            myKoch0Island.StrokeThickness = strokeWidth;
            myKoch0Island.Fill = Brushes.Blue;
            myKoch0Island.Points = Telescope(iterations);

            space.Children.Add(myKoch0Island);

        }
            /// <summary>
            /// Each later generation is seeded with the first triangle point because Generator only
            /// appends the points after a segment's start.
            /// </summary>
            private PointCollection Telescope(int iterations)
            {
                PointCollection[] allGenerations = new PointCollection[iterations + 1];
                allGenerations[0] = gen0;

                for (int i = 1; i < allGenerations.Length; i++)
                {
                    allGenerations[i] = new PointCollection();
                    allGenerations[i].Add(gen0[0]);
                }

                for (int telescope = 0; telescope < iterations; telescope++)
                {
                    for (int nextPnt = 0; nextPnt < allGenerations[telescope].Count() - 1; nextPnt++)
                    {
                        int endpntIndex = nextPnt + 1;

                        PointCollection currentGen = allGenerations[telescope];
                        Point startPnt = currentGen[nextPnt];
                        Point endPnt = currentGen[endpntIndex];

                        Generator(startPnt, endPnt, allGenerations[telescope + 1]);
                    }
                }

                return allGenerations[iterations];
            }
            private void Generator(Point startPnt, Point endPnt, PointCollection nextGen)
            {
                Point p0 = startPnt;
                Point p4 = endPnt;

                double dx = p4.X - p0.X;
                double dy = p4.Y - p0.Y;
                double d = Math.Sqrt(dx * dx + dy * dy);
                // Example: for the first side, (150,460)→(650,460), gap ≈ 166.7 and angle = 0, so
                // the new points are (316.7,460), (400,604.3) and (483.3,460), then the end point.
                // With canvas y growing downward, the bump points away from the apex.
                double gap = d / 3;
                double angle = Math.Atan2(dy, dx);

                double x0 = p0.X;
                double y0 = p0.Y;

                double x1 = x0 + gap * Math.Cos(angle + 0);
                double y1 = y0 + gap * Math.Sin(angle + 0);

                double x2 = x1 + gap * Math.Cos(angle + Math.PI / 3);
                double y2 = y1 + gap * Math.Sin(angle + Math.PI / 3);

                double x3 = x2 + gap * Math.Cos(angle - Math.PI / 3);
                double y3 = y2 + gap * Math.Sin(angle - Math.PI / 3);

                Point pnt1 = new Point(x1, y1);
                Point pnt2 = new Point(x2, y2);
                Point pnt3 = new Point(x3, y3);

                nextGen.Add(pnt1);
                nextGen.Add(pnt2);
                nextGen.Add(pnt3);
                // The exact input end point is appended, so the shared corners of neighbouring
                // sides stay identical.
                nextGen.Add(endPnt);

            }
        }


    }
