using System.Windows;

namespace FractalGeometryGeneratorV1beta
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
