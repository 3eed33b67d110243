using System.Drawing;

namespace MiriZa.Interface
{
    /// <summary>
    /// The contract of an action plugin: a UserControl in a DLL of the builder's Plugins folder that
    /// edits one action of a job and gives the command line it runs.
    /// </summary>
    public interface IActionPanel
    {
        string ActionName { get; }
        string Description { get; }
        string CommandLine { get; }
        string Category { get; }
        string ImageKey { get; }
        Image Image { get; }

        /// <summary>
        /// Gives the panel's data as text, which a job file keeps and Deserialize reads back.
        /// </summary>
        string Serialize();
        void Deserialize(string data);
    }
}
