// Stand-in for the Microsoft.Rest types that the served Microsoft.Rest.ClientRuntime 2.3.x no longer
// has: the lazy list of the generated models and the typed exception of the operations.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;

namespace Microsoft.Rest
{
    public interface ILazyCollection<T> : ICollection<T>
    {
        /// <summary>
        /// True once something has been written to the collection.
        /// </summary>
        bool IsInitialized { get; }
    }

    public class LazyList<T> : Collection<T>, ILazyCollection<T>
    {
        public bool IsInitialized { get; private set; }

        protected override void InsertItem(int index, T item)
        {
            IsInitialized = true;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            IsInitialized = true;
            base.SetItem(index, item);
        }
    }

    public class HttpOperationException<T> : HttpOperationException
    {
        public new HttpRequestMessage Request { get; set; }

        public new HttpResponseMessage Response { get; set; }

        public new T Body { get; set; }
    }
}
