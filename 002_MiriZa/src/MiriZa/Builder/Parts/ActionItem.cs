using System.ComponentModel;

using MiriZa.Interface;

namespace MiriZa.Builder.Parts
{
    /// <summary>
    /// One action of the job, as the action list shows it and a job file keeps it.
    /// </summary>
    public class ActionItem : INotifyPropertyChanged
    {
        private string description;
        private string commandLine;
        private ActionStatus status;

        /// <summary>
        /// Raised when a shown value changes, so the list bound to the store redraws the row.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public ActionItem(IActionPanel actionPanel)
        {
            Name = actionPanel.ActionName;
            Description = actionPanel.Description;
            CommandLine = actionPanel.CommandLine;
            SerializedData = actionPanel.Serialize();
            ImageKey = actionPanel.ImageKey;
            Type = actionPanel.GetType().FullName;
            Status = ActionStatus.None;
        }

        public string Name { get; set; }
        public string SerializedData { get; set; }
        public string ImageKey { get; set; }

        /// <summary>
        /// The full name of the plugin type that edits this action.
        /// </summary>
        public string Type { get; set; }

        public string Description
        {
            get { return description; }
            set { description = value; OnPropertyChanged("Description"); }
        }

        public string CommandLine
        {
            get { return commandLine; }
            set { commandLine = value; OnPropertyChanged("CommandLine"); }
        }

        public ActionStatus Status
        {
            get { return status; }
            set { status = value; OnPropertyChanged("Status"); }
        }

        /// <summary>
        /// Gives a new panel of this action's plugin type.
        /// </summary>
        public IActionPanel ConvertToIActionPanel()
        {
            return ActionFactory.Instance.GetInstanceOfPlugin(Type, ActionFactory.Instance.GetAssemblyLocation(Type));
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
