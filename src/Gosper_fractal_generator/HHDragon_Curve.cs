/*
 * Draws a Heighway-style dragon curve on a WPF canvas as one blue Polyline. DrawGeometry seeds
 * gen0 with a diagonal segment, and Telescope builds each generation by handing every consecutive
 * point pair to Generator. Generator replaces a segment with two shorter ones meeting at a
 * right-angle corner, folding left or right according to the end point's tag. It tags the new
 * points so that folds alternate along the next generation. GenCoords turns the last generation
 * into drawable points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace FractalGeometryGeneratorV1beta
{
    class HHDragon : Fractal
    {
        private string name = "Harter-Heighway Curve";
        /// <summary>
        /// Reused across draws: it is cleared and refilled each time, and Telescope takes it as
        /// generation 0.
        /// </summary>
        private List<GenPoint> gen0 = new List<GenPoint>();
        public string Name
        {
            get { return name; }
            set
            {
            }
        }
        /// <summary>
        /// Clears the canvas and draws only the final generation. Stroke thickness 0.95^n goes from
        /// 1 at 0 iterations to about 0.60 at 10.
        /// </summary>
        public override void DrawGeometry(int iterations, Canvas space)
        {
            space.Children.Clear();

            double X1, X2, Y1, Y2;
            X1 = 220;
            Y1 = 420;
            X2 = 420;
            Y2 = 220;
            // The start tag is never read, since only a segment's end point drives Generator; the
            // end point's tag 1 makes the first fold take case 1.
            GenPoint a = new GenPoint(X1, Y1, 0);
            GenPoint b = new GenPoint(X2, Y2, 1);
            gen0.Clear();
            gen0.Add(a);
            gen0.Add(b);
            double strokeWidth = Math.Pow(0.95, iterations);

            Polyline myDragonCurve = new Polyline();
            myDragonCurve.Stroke = Brushes.Blue;
            myDragonCurve.StrokeThickness = strokeWidth;

            List<GenPoint>[] genArray = Telescope(iterations);
            PointCollection toSubmit = GenCoords(genArray[iterations]);

            myDragonCurve.Points = toSubmit;

            space.Children.Add(myDragonCurve);

        }
        /// <summary>
        /// Each pass doubles the segment count, so generation n holds 2^n + 1 points. Each later
        /// list starts with the first seed point because Generator only appends the points after a
        /// segment's start.
        /// </summary>
        protected List<GenPoint>[] Telescope(int iterations)
        {
            List<GenPoint>[] allGenerations = new List<GenPoint>[iterations + 1];
            allGenerations[0] = gen0;

            for (int i = 1; i < allGenerations.Length; i++)
            {
                allGenerations[i] = new List<GenPoint>();
                allGenerations[i].Add(gen0[0]);
            }

            for (int telescope = 0; telescope < iterations; telescope++)
            {
                for (int nextPnt = 0; nextPnt < allGenerations[telescope].Count() - 1; nextPnt++)
                {
                    int endpntIndex = nextPnt + 1;

                    List<GenPoint> currentGen = allGenerations[telescope];
                    GenPoint startPnt = currentGen[nextPnt];
                    GenPoint endPnt = currentGen[endpntIndex];

                    Generator(startPnt, endPnt, allGenerations[telescope + 1]);
                }
            }

            return allGenerations;
        }
        /// <summary>
        /// Puts a corner at distance d/√2, turned 45° from the segment, so the two new segments and
        /// the old one form a right isosceles triangle. Example: (220,420)→(420,220) has d ≈ 282.8,
        /// gap = 200 and angle = -45°, so case 1 adds (420,420). A tag other than 1 or 2 matches no
        /// case and appends nothing.
        /// </summary>
        private void Generator(GenPoint startPnt, GenPoint endPnt, List<GenPoint> nextGen)
        {
            switch (endPnt.d)
            {
                case 1:
                    {
                        GenPoint p0 = startPnt;
                        GenPoint p4 = endPnt;

                        double dx = p4.x - p0.x;
                        double dy = p4.y - p0.y;
                        double d = Math.Sqrt(dx * dx + dy * dy);

                        double gap = d / Math.Sqrt(2);
                        double angle = Math.Atan2(dy, dx);

                        double x0 = p0.x;
                        double y0 = p0.y;

                        double x1 = x0 + gap * Math.Cos(angle + Math.PI / 4);
                        double y1 = y0 + gap * Math.Sin(angle + Math.PI / 4);
                        GenPoint pnt1 = new GenPoint(x1, y1, 1);
                        // The new corner is tagged 1 and the end point 2, so the next generation's
                        // segments alternate between case 1 and case 2, and this alternation gives
                        // the dragon its folds.
                        endPnt.d = 2;
                        nextGen.Add(pnt1);
                        nextGen.Add(endPnt);
                        break;
                    }
                // This is the mirror of case 1: the corner is turned -45° instead of +45°, and the
                // tags it writes are the same.
                case 2:
                    {
                        GenPoint p0 = startPnt;
                        GenPoint p4 = endPnt;

                        double dx = p4.x - p0.x;
                        double dy = p4.y - p0.y;
                        double d = Math.Sqrt(dx * dx + dy * dy);

                        double gap = d / Math.Sqrt(2);
                        double angle = Math.Atan2(dy, dx);

                        double x0 = p0.x;
                        double y0 = p0.y;

                        double x1 = x0 + gap * Math.Cos(angle - Math.PI / 4);
                        double y1 = y0 + gap * Math.Sin(angle - Math.PI / 4);
                        GenPoint pnt1 = new GenPoint(x1, y1, 1);
                        endPnt.d = 2;
                        nextGen.Add(pnt1);
                        nextGen.Add(endPnt);
                        break;
                    }
            }
        }
        /// <summary>
        /// Copies x and y in order and drops the tags.
        /// </summary>
        private PointCollection GenCoords(List<GenPoint> generation)
        {
            PointCollection toOutput = new PointCollection();

            for (int i = 0; i < generation.Count(); i++)
            {
                Point pnt1 = new Point(generation[i].x, generation[i].y);
                toOutput.Add(pnt1);
            }

            return toOutput;
        }
    }
}
