// Stand-in for the host's trend control (Windows Forms), which can't be had here.
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Trend.Controls.Graphic
{
    public enum TrendType
    {
        TrendGroup,
        TrendPoint,
        TuningTrend
    }

    /// <summary>A trend of a trend group, of one point, or the tuning trend of a tag.</summary>
    public class GraphicControl : System.Windows.Forms.Control
    {
        public TrendType TrendType { get; set; }
        public string TagItemName { get; set; } = string.Empty;
        public string TagName { get; set; } = string.Empty;
        public string WindowName { get; set; } = string.Empty;
    }
}
