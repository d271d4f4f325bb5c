/*
 * Presents an untyped collection object as a typed list of SeriesProxy wrappers. Every member
 * casts Series to IList, ICollection or IEnumerable at the moment of the call and forwards to it.
 * Reads wrap each element in a new SeriesProxy, while writes and lookups unwrap the proxy's
 * Series. The only state is Series itself, so changes made through the proxy land in the wrapped
 * collection and are seen by anyone else holding it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EvviRen
{
    public class SeriesCollectionProxy : IList<SeriesProxy>
    {
        IEnumerator<SeriesProxy> IEnumerable<SeriesProxy>.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Both interface enumerators route here, so a foreach over the proxy walks the wrapped
        /// collection's own enumerator.
        /// </summary>
        private IEnumerator<SeriesProxy> GetEnumerator()
        {
            return new SeriesProxyEnumerator(((IEnumerable)Series).GetEnumerator());
        }

        public class SeriesProxyEnumerator : IEnumerator<SeriesProxy>
        {
            #region Private members

            IEnumerator _seriesEnumerator;

            #endregion

            public SeriesProxyEnumerator(IEnumerator seriesEnumerator)
            {
                _seriesEnumerator = seriesEnumerator;
            }

            public SeriesProxy Current
            {
                get
                {
                    // Builds a new wrapper on each read, so two reads of Current give two distinct
                    // SeriesProxy objects around one element.
                    return new SeriesProxy(_seriesEnumerator.Current);
                }
            }

            SeriesProxy IEnumerator<SeriesProxy>.Current
            {
                get
                {
                    return this.Current;
                }
            }

            public void Dispose()
            {
                ((IDisposable)_seriesEnumerator).Dispose();
            }

            object IEnumerator.Current
            {
                get
                {
                    return this.Current;
                }
            }

            public bool MoveNext()
            {
                return _seriesEnumerator.MoveNext();
            }

            public void Reset()
            {
                _seriesEnumerator.Reset();
            }
        }

        /// <summary>
        /// Set once by the constructor and not checked there: an object that is not an IList fails
        /// with InvalidCastException only when a member that casts it is called.
        /// </summary>
        public object Series { get; private set; }

        public SeriesCollectionProxy(object series)
        {
            Series = series;
        }

        #region IList<SeriesProxy> Members

        public int IndexOf(SeriesProxy item)
        {
            // Lookup is by the wrapped element, not the proxy, so any proxy around the same series
            // matches; a null item throws NullReferenceException.
            return ((IList)Series).IndexOf(item.Series);
        }

        public void Insert(int index, SeriesProxy item)
        {
            ((IList)Series).Insert(index, item.Series);
        }

        public void RemoveAt(int index)
        {
            ((IList)Series).RemoveAt(index);
        }

        public SeriesProxy this[int index]
        {
            get
            {
                return new SeriesProxy(((IList)Series)[index]);
            }
            set
            {
                ((IList)Series)[index] = value.Series;
            }
        }

        #endregion

        #region ICollection<SeriesProxy> Members

        public void Add(SeriesProxy item)
        {
            ((IList)Series).Add(item.Series);
        }

        public void Clear()
        {
            ((IList)Series).Clear();
        }

        public bool Contains(SeriesProxy item)
        {
            return ((IList)Series).Contains(item.Series);
        }

        /// <summary>
        /// Copies through the indexer, so each slot gets a fresh proxy; an array that is too short
        /// throws only after the elements that fit are written.
        /// </summary>
        public void CopyTo(SeriesProxy[] array, int arrayIndex)
        {
            for (int i = 0; i < Count; i++)
            {
                array[arrayIndex + i] = this[i];
            }
        }

        public int Count
        {
            get { return ((ICollection)Series).Count; }
        }

        public bool IsReadOnly
        {
            get { return ((IList)Series).IsReadOnly; }
        }

        /// <summary>
        /// IList.Remove returns nothing, so presence is checked with Contains before removing.
        /// </summary>
        public bool Remove(SeriesProxy item)
        {
            // False when the series is not in the collection.
            bool bContained = Contains(item);
            ((IList)Series).Remove(item.Series);
            return bContained;
        }

        #endregion
    }
}
