/*
 * A mutable value type pairing a canvas position with an integer tag that the curve generators
 * switch on.
 */
using System.Windows;

namespace FractalGeometryGeneratorV1beta
{
    public struct GenPoint
    {
        public double x;
        public double y;
        public int d;
        public GenPoint(double x, double y, int d)
        {
            this.x = x;
            this.y = y;
            this.d = d;
        }
    }
}
