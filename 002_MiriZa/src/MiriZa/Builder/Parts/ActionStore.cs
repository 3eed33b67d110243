using System.ComponentModel;

namespace MiriZa.Builder.Parts
{
    /// <summary>
    /// Holds the actions of the open job; there is one store for the whole program.
    /// </summary>
    public class ActionStore
    {
        private static readonly ActionStore store = new ActionStore();

        private readonly BindingList<ActionItem> actions = new BindingList<ActionItem>();

        private ActionStore()
        {
        }

        public static ActionStore GetActionStore()
        {
            return store;
        }

        public BindingList<ActionItem> Actions
        {
            get { return actions; }
        }

        /// <summary>
        /// Moves the action at <paramref name="to"/> over to <paramref name="from"/>, so the actions
        /// between them, the one at <paramref name="from"/> too, keep their rows and move by one place.
        /// A target outside the list changes nothing.
        /// </summary>
        public void Shift(int from, int to)
        {
            if (to < 0 || to >= actions.Count)
                return;

            ActionItem neighbour = actions[to];
            actions.RemoveAt(to);
            actions.Insert(from, neighbour);
        }
    }
}
