/*
 * Draws a filled figure on a WPF Canvas whose outline is a fractal built by replacing each segment
 * with three half-length segments. DrawGeometry resets the shared gen0 field to a horizontal base.
 * Telescope runs Generator over consecutive point pairs once per iteration, and GenCoords turns
 * the last generation into the points of a black-filled Polygon. A white Polygon is added
 * afterwards and painted over it. Each point's d tag of 1 or 2 picks the side to which Generator
 * bends the segment ending at that point.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows;
using System.Linq;

namespace FractalGeometryGeneratorV1beta
{
    class SierpinskisArrowhead : Fractal
    {
        string name = "Sierpinski's Arrowhead";
        List<GenPoint> gen0 = new List<GenPoint>();

        public string Name
        {
            // The setter ignores assignments, so Name always returns this text.
            get { return name;}
            set { }
        }
        public override void DrawGeometry(int iterations, Canvas space)
        {
            // 3^11 = 177,147 segments at the warning threshold, and every earlier generation is
            // kept too.
            if(iterations >= 11)
                MessageBox.Show("Caution: Going above 11 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");
            space.Children.Clear();

            // x1 and x2 sit 79 units inside each base end, and y1 lies 80√3 ≈ 138.56 above the
            // base, at about 441.44.
            double x = 60, y = 580, X = 700, Y = 580,
                x1 = 139,
                y1 = y - 80 * Math.Sqrt(3),
                x2 = 621,
                y2 = y1;
            Point A = new Point(x1, y1), B = new Point(x2, y2);

            // end and start1 are the base corners moved 2 units outward and 2 units toward larger
            // y; start is the base midpoint (380, 580).
            Point start = new Point(380, y), end = new Point(x - 2, y + 2);
            Point start1 = new Point(X + 2, Y + 2);
            Polygon arrowHead = new Polygon();
            // The path end → A → start → B → start1 → end closes on itself. Because it is added to
            // the canvas after Triangle, its white fill covers the black fill wherever the two
            // overlap.
            arrowHead.Points = new PointCollection { end, A, start, B, start1, end };
            arrowHead.Fill = Brushes.White;


            // Both ends are tagged 1, so the first pass takes case 1.
            GenPoint triangleStart = new GenPoint(x, y, 1), triangleEnd = new GenPoint(X, Y, 1);
            gen0.Clear();
            gen0.Add(triangleStart);
            gen0.Add(triangleEnd);

            // Thickness shrinks faster here, e.g. 0.8^11 ≈ 0.086.
            double thickness = Math.Pow(0.8, iterations);
            Polygon Triangle = new Polygon();
            // Fill and stroke use one brush, so outline and interior render as one black region.
            // The Polygon closes the path from the last point back to the first.
            Triangle.Fill = Brushes.Black; Triangle.Stroke = Brushes.Black; Triangle.StrokeThickness = thickness;
            List<GenPoint>[] generations = Telescope(iterations);
            PointCollection points = GenCoords(generations[iterations]);
            Triangle.Points = points;
            space.Children.Add(Triangle); space.Children.Add(arrowHead);
        }
        /// <summary>
        /// Index k holds 3^k + 1 points. Later lists start with gen0[0] because Generator appends
        /// only the points after each segment's start.
        /// </summary>
        protected List<GenPoint>[] Telescope(int iterations) //Telescoping
        {
            List<GenPoint>[] generations = new List<GenPoint>[iterations + 1];
            generations[0] = gen0;
            for (int k = 1; k < generations.Length; k++)
            {
                generations[k] = new List<GenPoint>();
                generations[k].Add(gen0[0]);
            }
            for (int genNum = 0; genNum < iterations; genNum++)
            {
                for (int t = 0; t < generations[genNum].Count() - 1; t++)
                {
                    int pos = t + 1;
                    List<GenPoint> prevGen = generations[genNum];
                    GenPoint startPnt = prevGen[t];
                    GenPoint endPnt = prevGen[pos];
                    Generator(startPnt, endPnt, generations[genNum + 1]);
                }
            }
            return generations;
        }
        /// <summary>
        /// Emits two new points and then endPnt; each of the three legs is half the segment's
        /// length. A tag other than 1 or 2 emits nothing.
        /// </summary>
        void Generator(GenPoint startPnt, GenPoint endPnt, List<GenPoint> nextGen)
        {
            switch (endPnt.d)
            {
                case 1:
                    GenPoint A, B;
                    A = startPnt;
                    B = endPnt;
                    double dx, dy, d;
                    dx = B.x - A.x; dy = B.y - A.y;
                    d = Math.Sqrt(dx * dx + dy * dy) / 2; // setting of 'base' length
                    double angle = Math.Atan2(dy, dx);   // angle of dog's walk
                    double Ax, Ay, C1x, C1y, C2x, C2y;
                    Ax = A.x; Ay = A.y;
                    // First pass traced: A=(60,580), B=(700,580), d=320 and angle 0 give
                    // C1=(220,302.87) after a −60° leg and C2=(540,302.87) straight along AB,
                    // since 0·π/15 adds no turn. A +60° leg then reaches B.
                    C1x = Ax + d * Math.Cos(angle - 1 * Math.PI / 3);
                    C1y = Ay + d * Math.Sin(angle - 1 * Math.PI / 3);
                    C2x = C1x + d * Math.Cos(angle + 0 * Math.PI / 15);
                    C2y = C1y + d * Math.Sin(angle + 0 * Math.PI / 15);
                    // With tags 2, 1, 2, the first and last legs use case 2 next pass and the
                    // middle leg uses case 1.
                    GenPoint AA = new GenPoint(C1x, C1y, 2);
                    GenPoint BB = new GenPoint(C2x, C2y, 1);
                    B.d = 2;
                    nextGen.Add(AA);
                    nextGen.Add(BB);
                    nextGen.Add(B);
                    break;
                case 2:
                    A = startPnt;
                    B = endPnt;
                    dx = B.x - A.x; dy = B.y - A.y;
                    d = Math.Sqrt(dx * dx + dy * dy) / 2; // setting of 'base' length
                    angle = Math.Atan2(dy, dx);       // angle of dog's walk
                    Ax = A.x; Ay = A.y;
                    // This mirrors case 1: the first leg turns +60°, so the bend falls on the
                    // opposite side, and every tag is swapped.
                    C1x = Ax + d * Math.Cos(angle + 1 * Math.PI / 3);
                    C1y = Ay + d * Math.Sin(angle + 1 * Math.PI / 3);
                    C2x = C1x + d * Math.Cos(angle + 0 * Math.PI / 15);
                    C2y = C1y + d * Math.Sin(angle + 0 * Math.PI / 15);
                    AA = new GenPoint(C1x, C1y, 1);
                    BB = new GenPoint(C2x, C2y, 2);

                    B.d = 1;
                    nextGen.Add(AA);
                    nextGen.Add(BB);
                    nextGen.Add(B);


                    break;

            }
        }
        /// <summary>
        /// Copies each GenPoint's x and y, in order, into a new PointCollection, dropping the tags.
        /// </summary>
        PointCollection GenCoords(List<GenPoint> generation)
        {
            PointCollection points = new PointCollection();
            for (int n = 0; n < generation.Count(); n++)
            {
                Point genCoord = new Point(generation[n].x, generation[n].y);
                points.Add(genCoord);
            }
            return points;

        }
    }
}
