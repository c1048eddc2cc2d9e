using System.Windows.Forms;

namespace ST3LE
{
    /// <summary>A FlowLayoutPanel that paints double buffered, so its frames do not flicker.</summary>
    public class DoubleBufferedFlowLayoutPanel : FlowLayoutPanel
    {
        public DoubleBufferedFlowLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
