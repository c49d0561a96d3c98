// Stand-in for OxyPlot.Wpf's PlotView: a WPF control that holds the PlotModel bound to it. It
// does not draw the model; OxyPlot.Wpf's renderer is not served.
using System.Windows;
using System.Windows.Controls;

namespace OxyPlot.Wpf
{
    public class PlotView : Control
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register("Model", typeof(PlotModel), typeof(PlotView));

        public PlotModel Model
        {
            get { return (PlotModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }
    }
}
