// Stand-in for the host's RO graphic component (WPF), which can't be had here.
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Batch.ProductOverview.View.Graphic.GraphicComponent
{
    /// <summary>The product overview of a unit.</summary>
    public class ROGraphicComponent : System.Windows.Controls.Control
    {
        public string UnitName { get; set; } = string.Empty;
    }
}
