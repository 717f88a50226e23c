/*
 * Keeps keyed values in a stacking order from front to back, as a doubly linked list indexed by a
 * dictionary. Lookups by key are direct, and reordering only relinks neighbours. Forward links
 * point toward Front and Backward links toward Back. Structural changes and Changed events from
 * stored values raise this list's own Changed event, so one subscription observes both reordering
 * and item edits.
 */
using System;
using System.Collections.Generic;

namespace ValbeRio.Tools.ERD.Canvas
{
    public class CanvasList<K, V> : IChangeable where K : IComparable<K> where V : IChangeable
    {
        /// <summary>
        /// Passed to each foreach callback; setting Stop ends the walk after the current item. A
        /// fresh instance is created for each item.
        /// </summary>
        public class Iterator
        {
            public bool Stop = false;
        }

        private class CanvasListItem
        {
            public K Key;
            public V Value;
            internal CanvasListItem Forward;
            internal CanvasListItem Backward;

            internal CanvasListItem(K key, V value)
            {
                Key = key;
                Value = value;
            }
        }

        /// <summary>
        /// Maps each key to its list node; the Add methods check it to refuse duplicate keys.
        /// </summary>
        private IDictionary<K, CanvasListItem> Keys = new Dictionary<K, CanvasListItem>();
        private CanvasListItem Front;
        private CanvasListItem Back;

        public int Size { get; private set; }

        /// <summary>
        /// Inserts at the front and returns false, adding nothing, when the key already exists. The
        /// list subscribes to the value's Changed event, so a null value throws.
        /// </summary>
        public bool AddFront(K key, V value)
        {
            if (Keys.ContainsKey(key))
                return false;
            CanvasListItem item = new CanvasListItem(key, value);
            item.Value.Changed += ItemValueChanged;
            Keys.Add(key, item);
            if (Front != null)
            {
                Front.Forward = item;
                item.Backward = Front;
            }
            Front = item;
            if (Back == null)
                Back = item;
            Size++;
            NotifyChange();
            return true;
        }

        /// <summary>
        /// Mirror of AddFront at the back end; here Changed is raised before Size is incremented.
        /// </summary>
        public bool AddBack(K key, V value)
        {
            if (Keys.ContainsKey(key))
                return false;
            CanvasListItem item = new CanvasListItem(key, value);
            item.Value.Changed += ItemValueChanged;
            Keys.Add(key, item);
            if (Back != null)
            {
                Back.Backward = item;
                item.Forward = Back;
            }
            Back = item;
            if (Front == null)
                Front = item;
            NotifyChange();
            Size++;
            return true;
        }

        public V this[K key]
        {
            get { return Keys[key].Value; }
        }

        /// <summary>
        /// Unlinks the node by bridging its neighbours, and moves Front or Back inward when the
        /// node sat at an end. Throws KeyNotFoundException for an unknown key. Unsubscribes from
        /// the value so it no longer raises this list's Changed, then returns the value.
        /// </summary>
        public V Remove(K key)
        {
            CanvasListItem item = Keys[key];
            item.Value.Changed -= ItemValueChanged;
            if (item == Front)
                Front = item.Backward;
            if (item == Back)
                Back = item.Forward;
            if (item.Forward != null)
                item.Forward.Backward = item.Backward;
            if (item.Backward != null)
                item.Backward.Forward = item.Forward;
            Size--;
            NotifyChange();
            Keys.Remove(key);
            return item.Value;
        }

        /// <summary>
        /// Implemented as Remove followed by AddFront with the same key and value, so a new node
        /// replaces the old one and Changed fires three times.
        /// </summary>
        public void BringToFront(K key)
        {
            CanvasListItem item = Keys[key];
            Remove(item.Key);
            AddFront(item.Key, item.Value);
            NotifyChange();
        }
        /// <summary>
        /// Moves the item one place toward the front by exchanging it with its Forward neighbour:
        /// with back-to-front order A, X, C, D, bringing X forward yields A, C, X, D. An item
        /// already at the front keeps its place.
        /// </summary>
        public void BringForward(K key)
        {
            CanvasListItem item = Keys[key];
            if (item.Backward != null)
                item.Backward.Forward = item.Forward;
            if (item.Forward != null)
            {
                item.Forward.Backward = item.Backward;
                if (item.Forward.Forward != null)
                    item.Forward.Forward.Backward = item;
                item.Backward = item.Forward;
                item.Forward = item.Forward.Forward;
            }
            if (item.Backward != null)
                item.Backward.Forward = item;
            if (item.Forward != null)
                item.Forward.Backward = item;
            if (item.Forward == null)
                Front = item;
            if (Back == item)
                Back = item.Backward;
            NotifyChange();
        }
        /// <summary>
        /// Mirror of BringForward: exchanges the item with its Backward neighbour, moving it one
        /// place toward the back.
        /// </summary>
        public void SendBackward(K key)
        {
            CanvasListItem item = Keys[key];
            if (item.Forward != null)
                item.Forward.Backward = item.Backward;
            if (item.Backward != null)
            {
                item.Backward.Forward = item.Forward;
                if (item.Backward.Backward != null)
                    item.Backward.Backward.Forward = item;
                item.Forward = item.Backward;
                item.Backward = item.Backward.Backward;
            }
            if (item.Forward != null)
                item.Forward.Backward = item;
            if (item.Backward != null)
                item.Backward.Forward = item;
            if (item.Backward == null)
                Back = item;
            if (Front == item)
                Front = item.Forward;
            NotifyChange();
        }
        public void SendToBack(K key)
        {
            CanvasListItem item = Keys[key];
            Remove(item.Key);
            AddBack(item.Key, item.Value);
            Back = Keys[key];
            NotifyChange();
        }

        /// <summary>
        /// Walks from Front along Backward links, so the topmost item is visited first.
        /// </summary>
        public void FrontToBackForEach(Action<K, V, Iterator> func)
        {
            for (CanvasListItem listItem = Front; listItem != null; listItem = listItem.Backward)
            {
                Iterator it = new Iterator();
                func(listItem.Key, listItem.Value, it);
                if (it.Stop)
                    break;
            }
        }

        /// <summary>
        /// Walks from Back along Forward links, so the bottom item is visited first.
        /// </summary>
        public void BackToFrontForEach(Action<K, V, Iterator> func)
        {
            for (CanvasListItem listItem = Back; listItem != null; listItem = listItem.Forward)
            {
                Iterator it = new Iterator();
                func(listItem.Key, listItem.Value, it);
                if (it.Stop)
                    break;
            }
        }

        void ItemValueChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        /// <summary>
        /// Substitutes EventArgs.Empty when no arguments are given, so handlers never receive null.
        /// </summary>
        protected void NotifyChange(EventArgs e = null)
        {
            EventArgs empty = e != null ? e : EventArgs.Empty;
            Changed?.Invoke(this, empty);
        }

        public bool Exists(K key)
        {
            return Keys.ContainsKey(key);
        }

        public event EventHandler Changed;
    }
}
