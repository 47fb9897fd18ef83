/*
 * Subclasses implement only DoGetEnumerator, and both the generic and non-generic GetEnumerator
 * return its result, so either interface yields the same string-to-INode pairs.
 */
using System.Collections;
using System.Collections.Generic;

namespace SpinnakerNET.GenApi.Helper
{
    public abstract class EnumerableFactory : IEnumerable 
    {
        protected abstract IEnumerator<KeyValuePair<string, INode>> DoGetEnumerator();

        #region IEnumerable Members

        public virtual IEnumerator GetEnumerator()
        {
            return DoGetEnumerator();
        }

        #endregion
    }

    public abstract class NodeEnumerableFactory : EnumerableFactory, IEnumerable<KeyValuePair<string, INode>> 
    {
        #region IEnumerable<KeyValuePair<string,INode>> Members

        /// <summary>
        /// Marked new because it differs from the inherited method only in return type; a call
        /// through IEnumerable still reaches the base method.
        /// </summary>
        public virtual new IEnumerator<KeyValuePair<string, INode>> GetEnumerator()
        {
            return DoGetEnumerator();
        }

        #endregion
    }
}
