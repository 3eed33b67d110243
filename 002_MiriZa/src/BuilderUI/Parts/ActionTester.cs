using System.Windows.Forms;

namespace BuilderUI.Parts
{
    /// <summary>
    /// The panel below the action list that Run shows and hides.
    /// </summary>
    public class ActionTester : UserControl
    {
    }
}
