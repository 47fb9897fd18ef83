using System;
using System.Linq;


using SpinnakerNET;
using Spinnaker;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The class used to return strings or values for properties of nodes.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="SpinnakerNET.GenApi.Property"/> class is used to handle attributes or
    /// values for strings that are returned from the <see cref="SpinnakerNET.GenApi.StringNode"/>
    /// class. It is also used to return a list of all possible implemented properties for a given
    /// node.
    /// </para>
    /// </remarks>
    /// <include file="Include/Property.xml" path="//Class[@name=&quot;Property&quot;]/*" />
    public class Property
    {
        private String[] valueList = null;
        private String[] attrList = null;

        /// <summary>
        /// Creates a new property object from a property string .
        /// </summary>
        /// <remarks>
        /// Creates a new property object from a string returned from
        /// the native ToString method.
        /// </remarks>
        /// <param name="values">String containing the values to parse.</param>
        /// <param name="attributes">String containing the attributes to parse.</param>
        public Property(String values, String attributes)
        {

            // Fields are separated by single tab characters. Empty fields are kept, so "a\t\tb"
            // yields three entries: "a", "", "b".
            char[] sep = { '\t' };

            // Both arguments must be non-null, since Split is called on them directly. An empty
            // string gives a one-element array holding "".
            this.valueList = values.Split(sep);
            this.attrList = attributes.Split(sep);
        }

        /// <summary>
        /// Gets the values as a string array.
        /// </summary>
        public String[] Values
        {
            get
            {
                // A copy is returned so callers cannot change the stored list. The same applies to
                // Attributes.
                return (this.valueList != null ?
                  (String[])this.valueList.Clone() : null);
            }
        }

        /// <summary>
        /// Gets the attributes as a string array.
        /// </summary>
        public String[] Attributes
        {
            get
            {
                return (this.attrList != null ?
                  (String[])this.attrList.Clone() : null);
            }
        }
    }
}
