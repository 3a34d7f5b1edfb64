/*
 * Draws a quadratic Koch curve on a WPF Canvas by replacing every straight segment, again and
 * again, with an 18-step square-wave path. DrawGeometry refills the shared gen0 field with one
 * horizontal seed segment. Telescope then builds each generation from the one before by calling
 * Generator on every pair of neighbouring points. Generator appends new points in order, so the
 * order of the calls sets the order of the final Polyline's points. After n iterations the line
 * holds 18^n + 1 points, which is why four or more iterations show a memory warning first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace FractalGeometryGeneratorV1beta
{
    
class QuadKoch2Curve : Fractal
{
    string name = "Quadratic Koch Curve 2";

    public string Name 
    {
        get => name; 
        // The setter ignores any assigned value, so Name keeps returning the fixed text in name.
        set {} 
    }

    /// <summary>
    /// Generation zero is kept as a field. Telescope stores this same collection as its level 0, so
    /// DrawGeometry must refill it before calling Telescope.
    /// </summary>
    PointCollection gen0 = new PointCollection();

    public override void DrawGeometry(int iterations, Canvas space)
    {   
        // Setup
        if (iterations >= 4)
        {MessageBox.Show("Caution: Going above 4 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");}
        space.Children.Clear();

        // Values to fit within space
        double aX = 70;
        double aY = 360;

        double bX = 700;
        double bY = 360;

        // Both ends share y = 360, so the seed runs left to right at angle 0 with length 630,
        // which gives a first-level step of 105.
        Point start = new Point(aX, aY);
        Point end = new Point(bX, bY);

        // Without clearing, points from an earlier draw would stay in the field and the seed would
        // grow past one segment.
        gen0.Clear();
        gen0.Add(start);
        gen0.Add(end);

        // Calculate how thick the lines must be. 
        double strokeThick = Math.Pow(0.6, iterations);

        // Create the knowledge of a fractal
        Polyline QuadKoch2Curve = new Polyline();

        // Modify the properties of the knowledge, like appearance.
        QuadKoch2Curve.Stroke = Brushes.Black;
        // Thickness shrinks by 0.6 per iteration to follow the shorter segments: 3 iterations give
        // 0.216 and 0 iterations give 1.
        QuadKoch2Curve.StrokeThickness = strokeThick; 

        // Assign Pre-Computed points list to the knowledge.
        QuadKoch2Curve.Points = Telescope(iterations);

        // Add knowledge to a location where it can be viewed
        space.Children.Add(QuadKoch2Curve);
    }

    private PointCollection Telescope(int iterations)
    {
        PointCollection[] pcArray = new PointCollection[iterations + 1];
        
        pcArray[0] = gen0;

        for (int i = 1; i < pcArray.Length; ++i)
        {
            pcArray[i] = new PointCollection();
            // Every later level starts with the seed's first point, because Generator appends only
            // the points after each segment's start.
            pcArray[i].Add(gen0[0]);
        }
        
        for (int i = 0; i < iterations;  ++i)
        {
            // Reads the pairs of level i and writes level i + 1. A level of p points has p - 1
            // segments, so the next level has 18(p - 1) + 1 points.
            for (int j = 0; j < pcArray[i].Count() - 1; ++j)
            {
                int k = j + 1;

                PointCollection thisPc = pcArray[i];

                Point startPnt = thisPc[j];
                Point endPnt = thisPc[k];

                Generator(startPnt, endPnt, pcArray[i + 1]);
            }
        }

        // With 0 iterations this returns gen0 itself.
        return pcArray[iterations];
    }

    private void Generator(Point startPnt, Point endPnt, PointCollection nextGen)
    {
        Point A = startPnt;
        Point B = endPnt;

        double deltaX = B.X - A.X;
        double deltaY = B.Y - A.Y;
        
        // determine segment length
        double radius = Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
        
        // One sixth of the segment length is the step between successive new points, so all 18 new
        // segments have this length.
        double gap = radius / 6;

        // calculate angle from endpoint A to endpoint B
        double angle = Math.Atan2(deltaY, deltaX);

        // Convert points to doubles
        double aX = A.X;
        double aY = A.Y;

        // Formula for polar coordinates: x = r cos(θ) and y = r sin(θ)
        double cX = aX + (gap * Math.Cos(angle + 0)); 
        double cY = aY + (gap * Math.Sin(angle + 0));

        // A -90 degree turn points left of travel in screen coordinates, where y grows downward.
        // For the horizontal seed this turn points up.
        double dX = cX + (gap * Math.Cos(angle + -(Math.PI / 2)));
        double dY = cY + (gap * Math.Sin(angle + -(Math.PI / 2)));

        double eX = dX + (gap * Math.Cos(angle + -(Math.PI / 2)));
        double eY = dY + (gap * Math.Sin(angle + -(Math.PI / 2)));

        double fX = eX + (gap * Math.Cos(angle + 0));
        double fY = eY + (gap * Math.Sin(angle + 0));

        double gX = fX + (gap * Math.Cos(angle + 0));
        double gY = fY + (gap * Math.Sin(angle + 0));

        double hX = gX + (gap * Math.Cos(angle + (Math.PI / 2)));
        double hY = gY + (gap * Math.Sin(angle + (Math.PI / 2)));

        // The pi step folds the path back. For the seed with step 105 the points run C (175,360),
        // D (175,255), E (175,150), F (280,150), G (385,150), H (385,255), I (280,255), J
        // (280,360), K (385,360), L (490,360). The path then bumps below the axis through O
        // (385,570) and Q (595,570) and returns to S (595,360).
        double iX = hX + (gap * Math.Cos(angle + (Math.PI)));
        double iY = hY + (gap * Math.Sin(angle + (Math.PI)));

        double jX = iX + (gap * Math.Cos(angle + (Math.PI / 2)));
        double jY = iY + (gap * Math.Sin(angle + (Math.PI / 2)));

        double kX = jX + (gap * Math.Cos(angle + 0));
        double kY = jY + (gap * Math.Sin(angle + 0));

        double lX = kX + (gap * Math.Cos(angle + 0));
        double lY = kY + (gap * Math.Sin(angle + 0));

        double mX = lX + (gap * Math.Cos(angle + (Math.PI / 2)));
        double mY = lY + (gap * Math.Sin(angle + (Math.PI / 2)));

        double nX = mX + (gap * Math.Cos(angle + (Math.PI)));
        double nY = mY + (gap * Math.Sin(angle + (Math.PI)));

        double oX = nX + (gap * Math.Cos(angle + (Math.PI / 2)));
        double oY = nY + (gap * Math.Sin(angle + (Math.PI / 2)));

        double pX = oX + (gap * Math.Cos(angle + 0));
        double pY = oY + (gap * Math.Sin(angle + 0));

        double qX = pX + (gap * Math.Cos(angle + 0));
        double qY = pY + (gap * Math.Sin(angle + 0));

        double rX = qX + (gap * Math.Cos(angle + -(Math.PI / 2)));
        double rY = qY + (gap * Math.Sin(angle + -(Math.PI / 2)));

        double sX = rX + (gap * Math.Cos(angle + -(Math.PI / 2)));
        double sY = rY + (gap * Math.Sin(angle + -(Math.PI / 2)));

        // Converts doubles back into point
        Point newC = new Point(cX, cY);
        Point newD = new Point(dX, dY);
        Point newE = new Point(eX, eY);
        Point newF = new Point(fX, fY);
        Point newG = new Point(gX, gY);
        Point newH = new Point(hX, hY);
        Point newI = new Point(iX, iY);
        Point newJ = new Point(jX, jY);
        Point newK = new Point(kX, kY);
        Point newL = new Point(lX, lY);
        Point newM = new Point(mX, mY);
        Point newN = new Point(nX, nY);
        Point newO = new Point(oX, oY);
        Point newP = new Point(pX, pY);
        Point newQ = new Point(qX, qY);
        Point newR = new Point(rX, rY);
        Point newS = new Point(sX, sY);

        // Add points to the next generation
        nextGen.Add(newC);
        nextGen.Add(newD);
        nextGen.Add(newE);
        nextGen.Add(newF);
        nextGen.Add(newG);
        nextGen.Add(newH);
        nextGen.Add(newI);
        nextGen.Add(newJ);
        nextGen.Add(newK);
        nextGen.Add(newL);
        nextGen.Add(newM);
        nextGen.Add(newN);
        nextGen.Add(newO);
        nextGen.Add(newP);
        nextGen.Add(newQ);
        nextGen.Add(newR);
        nextGen.Add(newS);
        // The end point closes the 18 new points. It also serves as the start of the next segment,
        // which never re-adds its start, so shared corners appear once.
        nextGen.Add(endPnt);
    }

}
}
