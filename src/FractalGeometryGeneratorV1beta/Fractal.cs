/*
 * Abstract base for the curve classes; its three virtual methods have empty bodies, so drawing
 * happens only in subclass DrawGeometry overrides.
 */
using System.Windows.Controls;

namespace FractalGeometryGeneratorV1beta
{
    public abstract class Fractal
    {
        private string name = "No Name";
        public virtual void DrawGeometry(int iterations, Canvas space)
        {

        }

        public virtual void Telescope()
        {

        }

        public virtual void Generator()
        {

        }
    }
}
