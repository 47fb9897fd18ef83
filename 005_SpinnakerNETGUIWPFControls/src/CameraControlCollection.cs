/*
 * Holds a camera's GUI controls as an observable list and finds them by control ID or by the node
 * each control is bound to. Refresh asks each element to refresh itself, and the lookups scan the
 * list in order. CheckDuplicatedControlID lets callers reject a list in which two controls share a
 * non-empty ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace SpinnakerNET.GUI.WPFControls
{
    public class CameraControlCollection : ObservableCollection<BaseClass>
    {
        public void Refresh()
        {
            this.ForEach(x => x.Refresh());
        }

        public bool Contains(BaseClass control)
        {
            try
            {
                // Matches by ControlID, not by reference; First throws when nothing matches, and a
                // null control throws too, so both cases end up in the catch as false.
                BaseClass bctrl = this.First(x => x.GetControlID() != null && x.GetControlID().Equals(control.GetControlID()));
                return bctrl != null ? true : false;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public BaseClass FindControlByControlID(string name)
        {
           // When nothing matches, First throws InvalidOperationException, which is not caught
           // here, so callers get an exception rather than null.
           BaseClass rst =  this.First(x => x.GetControlID() != null && x.GetControlID().Equals(name));
            return rst;
        }

        public List<BaseClass> FindControlByNodeName(String nodeName)
        {
            try
            {
                // Gives an empty list when nothing matches, but null if any element's node name is
                // null, because Equals on it throws and the catch swallows the exception.
                return this.Where(x=> x.GetNodeToControl().Equals(nodeName)).ToList();
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.Message);
                return null;
            }

        }
        /// <summary>
        /// Check duplicated ControlID whether there is duplicated name in the array or not
        /// If there is duplicated name, you will get InvalidOperationException.
        /// </summary>
        internal void CheckDuplicatedControlID()
        {
            for (int i = 0; i < this.Count; i++)
            {
                string ControlID = this[i].GetControlID();

                // Null and empty IDs are skipped, so any number of unnamed controls may coexist;
                // for the IDs A, empty and A, the pair at 0 and 2 throws.
                if (ControlID == null)
                    continue;
                if (ControlID.Length <= 0)
                    continue;

                for (int j = 0; j < this.Count; j++)
                {
                    if (i == j)
                        continue;
                    if (ControlID.Equals(this[j].GetControlID()))
                    {
                        throw new InvalidOperationException(string.Format("Duplicated ControlID for {0}", ControlID));
                    }
                }
            }
        }
    }
}
