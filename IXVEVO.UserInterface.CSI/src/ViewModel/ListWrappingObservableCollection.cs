using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// Observable collection that wraps an existing list instead of copying it
    /// </summary>
    public class ListWrappingObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// ListWrappingObservableCollection constructor
        /// </summary>
        public ListWrappingObservableCollection(List<T> innerList)
        {
            if (innerList != null)
            {
                // Swaps Collection<T>'s private "items" field for the given list, so this
                // collection shares it instead of copying. Edits made straight to that list raise
                // no change notifications. With a null list, or if the field is not found, the
                // collection keeps its own empty list.
                FieldInfo innerListFieldInfo = typeof(Collection<T>).GetField("items", BindingFlags.NonPublic | BindingFlags.Instance);
                if (innerListFieldInfo != null) innerListFieldInfo.SetValue(this, innerList);
            }
        }

        /// <summary>
        /// Getter for InnerList that will pass the actual underlying list back to the caller
        /// </summary>
        public List<T> InnerList
        {
            get
            {
                // Null if the underlying Items is not a List<T>.
                return Items as List<T>;
            }
        }
    }
}
