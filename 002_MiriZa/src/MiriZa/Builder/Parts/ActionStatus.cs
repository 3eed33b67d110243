namespace MiriZa.Builder.Parts
{
    /// <summary>
    /// The state of an action in the job, shown by the status column of the action list.
    /// </summary>
    public enum ActionStatus
    {
        None,
        Success,
        Fails,
        Pending,
        Running,
        Aborted
    }
}
