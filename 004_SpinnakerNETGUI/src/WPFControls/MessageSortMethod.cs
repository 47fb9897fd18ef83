/*
 * Names the columns by which logged messages can be sorted.
 */
using System;

namespace SpinnakerNET.GUI.WPFControls
{
    public enum MessageSortMethod
    {
        Priority,
        Timestamp,
        Logger,
        Component,
        Message,
        Exception
    }
}
