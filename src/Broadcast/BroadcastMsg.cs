/*
 * Keeps one process-wide table from string keys to a single multicast delegate, so senders and
 * listeners meet by key. AddListener and ReleaseListener combine or remove a handler under a key,
 * Broadcast invokes what is stored, and ReleaseListener(key) or CleanUp drop entries. The callback
 * type under a key is fixed by its handlers. Adding or broadcasting with another arity or other
 * type arguments on the same key throws InvalidCastException on the cast.
 */
using System;
using System.Collections.Generic;

namespace Broadcast
{
    public class BroadcastMsg
    {
        /// <summary>
        /// Created by Instance on first access and kept from then on.
        /// </summary>
        private static BroadcastMsg _instance;
        /// <summary>
        /// Holds a combined delegate per key. The value is null when a key was only broadcast or
        /// after its last handler was removed.
        /// </summary>
        private Dictionary<string, Delegate> table = new Dictionary<string, Delegate>();
        public static BroadcastMsg Instance
        {
            get
            {
                if (_instance == null) {
                    _instance = new BroadcastMsg();
                }
                return _instance;
            }
        }
        
        public void AddListener(string key, Callback callback)
        {
            AllocDelegate(key);
            // Combining with the null slot from AllocDelegate makes the first handler the whole
            // value. Adding the same handler twice makes it run twice per broadcast.
            this.table[key] = (Callback)this.table[key] + callback;
        }

        public void AddListener<T>(string key, Callback<T> callback)
        {
            AllocDelegate(key);
            this.table[key] = (Callback<T>)this.table[key] + callback;
        }

        public void AddListener<T,U>(string key, Callback<T,U> callback)
        {
            AllocDelegate(key);
            this.table[key] = (Callback<T,U>)this.table[key] + callback;
        }

        public void AddListener<T, U, W>(string key, Callback<T, U, W> callback)
        {
            AllocDelegate(key);
            this.table[key] = (Callback<T, U, W>)this.table[key] + callback;
        }

        public void ReleaseListener( string key, Callback callback) 
        {
            if (!this.table.ContainsKey(key)) {
                return;// no key
            }
            // Subtraction removes the last matching occurrence. A handler that is not present
            // leaves the delegate unchanged. Removing the final handler leaves null under the key
            // instead of deleting the key.
            this.table[key] = (Callback)this.table[key] - callback;
        }
        public void ReleaseListener<T>( string key, Callback<T> callback) 
        {
            if (!this.table.ContainsKey(key)) {
                return;// no key
            }
            this.table[key] = (Callback<T>)this.table[key] - callback;
        }
        public void ReleaseListener<T,U>( string key, Callback<T,U> callback) 
        {
            if (!this.table.ContainsKey(key)) {
                return;// no key
            }
            this.table[key] = (Callback<T,U>)this.table[key] - callback;
        }
        public void ReleaseListener<T, U, W>(string key, Callback<T, U, W> callback)
        {
            if (!this.table.ContainsKey(key))
            {
                return;// no key
            }
            this.table[key] = (Callback<T, U, W>)this.table[key] - callback;
        }
        public void ReleaseListener(string key)
        {
            ReleaseDelegate(key);
        }

        public void Broadcast(string key) {
            // Broadcasting an unregistered key adds it with null, and the key stays in the table
            // until ReleaseListener(key) or CleanUp. Handlers run in the order they were added,
            // and an exception in one stops the rest.
            AllocDelegate(key);
            if (this.table[key] != null) {
                ((Callback)this.table[key])();
            }
        }

        public void Broadcast<T>(string key, T arg1) {
            AllocDelegate(key);
            if (this.table[key] != null) {
                ((Callback<T>)this.table[key])(arg1);
            }
        }
        
        public void Broadcast<T,U>(string key, T arg1, U arg2) {
            AllocDelegate(key);
            if (this.table[key] != null) {
                ((Callback<T,U>)this.table[key])(arg1, arg2);
            }
        }

        public void Broadcast<T, U, W>(string key, T arg1, U arg2, W arg3)
        {
            AllocDelegate(key);
            if (this.table[key] != null)
            {
                ((Callback<T, U, W>)this.table[key])(arg1, arg2, arg3);
            }
        }
        public void CleanUp()
        {
            this.table.Clear();
        }
        
        void AllocDelegate(string key) {
            if (!this.table.ContainsKey(key)) {
                this.table.Add(key, null);
            }
        }
        void ReleaseDelegate(string key) {
            if (this.table.ContainsKey(key)) {
                this.table[key] = null;
                this.table.Remove(key);
            }
        }
    }
}
