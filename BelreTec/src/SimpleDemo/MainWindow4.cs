using System.Windows;
using OxyPlot.Wpf;

namespace SimpleDemo
{
    /// <summary>
    /// The start window: one PlotView bound to the archive chart of MainViewModel4.
    /// </summary>
    public class MainWindow4 : Window
    {
        public MainWindow4()
        {
            DataContext = new MainViewModel4();
            var plotView = new PlotView();
            plotView.SetBinding(PlotView.ModelProperty, "Model01");
            Content = plotView;
        }
    }
}
