using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Runs the action on each item in order; the enumerable must not be changed during the loop.
    /// </summary>
    public static class ExtensionMethods
    {
        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
            {
                action(item);
            }
        }
    }

    public class CameraControlCollection : ObservableCollection<BaseClass>
    {
        public void Refresh()
        {
            this.ForEach(x => x.Refresh());
        }

        /// <summary>
        /// Matches by ControlID, not by reference; an empty collection or no match returns false.
        /// </summary>
        public bool Contains(BaseClass control)
        {
            try
            {
                // Controls whose ControlID is null are skipped; no match throws and the catch turns that into false.
                var cameraControl = this.First(x => x.GetControlID() != null && x.GetControlID().Equals(control.GetControlID()));
                if (cameraControl != null)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public BaseClass FindControlByControlID(string name)
        {
            // Throws InvalidOperationException when no control has this ID, unlike Contains.
            return this.First(x => x.GetControlID() != null && x.GetControlID().Equals(name));
        }

        public List<BaseClass> FindControlByNodeName(string nodeName)
        {
            try
            {
                return this.Where(x => x.GetNodeToControl().Equals(nodeName)).ToList();
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.Message);
                // Returns null rather than an empty list when a control has a null node name.
                return null;
            }
        }

        /// <summary>
        /// Go through the list of control to look for duplicated ControlID
        /// </summary>
        internal void CheckDuplicatedControlID()
        {
            // Loop through each item in the cameraControlCollection
            for (int i = 0; i < this.Count; i++)
            {
                // Null or empty IDs are never compared, so many controls may share an empty ID.
                string controlID = this[i].GetControlID();

                // If this item has a ControlID that is not null or empty string we will compare with all the others items in the collection
                if (controlID != null && controlID.Length > 0)
                    for (int j = 0; j < this.Count; j++)
                    {
                        // If we are on the same item as in the other loop, we just leave
                        if (i == j)
                            continue;

                        // If the control ID are the same, we just throw an exception
                        if (controlID.Equals(this[j].GetControlID()))
                        {
                            // Stops at the first duplicate; the check compares every pair, so cost
                            // grows with the square of the count.
                            throw new InvalidOperationException(String.Format("Duplicated ControlID for {0}", controlID));
                        }
                    }

            }
        }
    }
}
