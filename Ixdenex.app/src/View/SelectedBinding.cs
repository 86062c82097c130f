/*
 * Keeps views in named groups and listens to each view's SelectedChanged. When a view becomes
 * selected, every other bound view in every group is deselected. The exception is Ctrl held down
 * while the view is in the group that was selected last. _currentGroup remembers that group, and
 * SelectedList reads from it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.View.SimpleView;
using Ixdenex.gui.Lib;

namespace Ixdenex.app.View
{
    /// <summary>
    /// Selection across groups of views ("Inputs", "Outputs", "Details", ...): selecting a view
    /// clears every other selection, unless Ctrl is held and the view is in the same group.
    /// </summary>
    public static class SelectedBinding
    {
        private static readonly Dictionary<string, List<BaseView>> Groups = new Dictionary<string, List<BaseView>>();
        private static List<BaseView> _currentGroup = new List<BaseView>();

        /// <summary>The selected views of the group selected last.</summary>
        public static IList SelectedList
        {
            // A new list is built on each read, so the caller gets a snapshot.
            get { return _currentGroup.Where(v => v.IsSelected).ToList(); }
        }

        public static void Binding(string group, params BaseView[] views)
        {
            if (!Groups.ContainsKey(group)) Groups.Add(group, new List<BaseView>());
            // A view already in the group is skipped, so binding the same view twice adds nothing.
            foreach (var view in views.Where(v => !Groups[group].Contains(v)))
            {
                Groups[group].Add(view);
                // Removing before adding leaves the handler attached once, even when one view is
                // bound in several groups.
                view.SelectedChanged -= View_SelectedChanged;
                view.SelectedChanged += View_SelectedChanged;
            }
        }

        public static void UnBinding(string group, params BaseView[] views)
        {
            if (!Groups.ContainsKey(group)) return;
            foreach (var view in views)
            {
                Groups[group].Remove(view);
                // The handler is detached only when no group holds the view any more.
                if (!Groups.Values.Any(l => l.Contains(view))) view.SelectedChanged -= View_SelectedChanged;
            }
        }

        private static void View_SelectedChanged(object sender, SelectedChangedEventArgs e)
        {
            var view = (BaseView)sender;
            // Deselections are ignored, including those made in the loop below, so clearing other
            // views does not run this logic again.
            if (!view.IsSelected) return;
            var group = Groups.Values.First(l => l.Contains(view));
            // For example, a Ctrl-press on a second view of "Inputs" keeps the first one selected.
            // A Ctrl-press on a view of "Outputs" clears both.
            var keep = group == _currentGroup && (Control.ModifierKeys & Keys.Control) != 0;
            _currentGroup = group;
            if (keep) return;
            // The views are copied to a list before the loop, because each deselection raises
            // events while the loop runs.
            foreach (var other in Groups.Values.SelectMany(l => l).Where(v => v != view).ToList())
                other.IsSelected = false;
        }
    }
}
