using System.Windows.Forms;

namespace NORRARIO.Tools
{
    /// <summary>
    /// Window of a tool panel; Tool1.MainBox refers to the one it sits in.
    /// </summary>
    public class ToolBox : Form
    {
    }
}
