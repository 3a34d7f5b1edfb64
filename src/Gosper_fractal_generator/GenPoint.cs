using System.Windows;

namespace FractalGeometryGeneratorV1beta
{
    public struct GenPoint
    {
        public double x;
        public double y;
        public int d;
        public GenPoint(double p1, double p2, int p3)
        {
            x = p1;
            y = p2;
            d = p3;
        }
    }
}
