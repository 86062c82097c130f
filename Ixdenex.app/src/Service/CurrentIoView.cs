/*
 * Holds the selected input and output channel numbers as shared static state and raises one static
 * event, with a null sender, whenever either actually changes; strips are also filed into named
 * groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdenex.app.View.SimpleView;

namespace Ixdenex.app.Service
{
    /// <summary>The current input and output channel, whose data the open block editors show.</summary>
    public static class CurrentIoView
    {
        private static int _currentInNumber;
        private static int _currentOutNumber;
        private static readonly Dictionary<string, List<BaseView>> Groups = new Dictionary<string, List<BaseView>>();

        public static event EventHandler InOrOutChannelChange;

        public static int CurrentInNumber
        {
            get { return _currentInNumber; }
            // Setting the same number again, say 3 over 3, raises nothing, so listeners only
            // refresh on a real change.
            set { if (_currentInNumber != value) { _currentInNumber = value; OnChange(); } }
        }

        public static int CurrentOutNumber
        {
            get { return _currentOutNumber; }
            set { if (_currentOutNumber != value) { _currentOutNumber = value; OnChange(); } }
        }

        /// <summary>Registers the strips of a group ("Inputs", "InDCAs", "Outputs", ...).</summary>
        public static void Binding(string group, params BaseView[] views)
        {
            if (!Groups.ContainsKey(group)) Groups.Add(group, new List<BaseView>());
            // The list is made on a group's first use, and views it already holds are skipped.
            Groups[group].AddRange(views.Where(v => !Groups[group].Contains(v)));
        }

        public static void UnBinding(string group, params BaseView[] views)
        {
            // An unknown group is ignored; every listed view is removed from a known one.
            if (Groups.ContainsKey(group)) Groups[group].RemoveAll(views.Contains);
        }

        private static void OnChange()
        {
            InOrOutChannelChange?.Invoke(null, EventArgs.Empty);
        }
    }
}
