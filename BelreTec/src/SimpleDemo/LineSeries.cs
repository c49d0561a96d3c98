namespace SimpleDemo
{
    /// <summary>
    /// OxyPlot's line series with the Smooth switch of OxyPlot 1.x; OxyPlot 2.x smooths through
    /// InterpolationAlgorithm instead.
    /// </summary>
    public class LineSeries : OxyPlot.Series.LineSeries
    {
        public bool Smooth
        {
            get { return InterpolationAlgorithm != null; }
            set { InterpolationAlgorithm = value ? OxyPlot.InterpolationAlgorithms.CanonicalSpline : null; }
        }
    }
}
