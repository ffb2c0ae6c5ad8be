/*
 * Pools display controls for a set of registered objects. AddDisplayObject registers an object,
 * and GetDisplayControlForObject binds it to a control taken from the idle cache or made by
 * CreateNewControl. RemoveDisplayObject or Release unbinds the control and returns it to the
 * cache, which is trimmed to MaxCacheSize. Three collections share the state: objects holds the
 * registered objects, usedControls maps bound objects to their controls, and availableControls
 * holds idle controls, oldest first. With AlwaysReturnNewControl set, each request yields a fresh,
 * untracked control that Release disposes.
 */
using System;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.UI
{
    public abstract class DisplayControlFactoryBase<C, T> : IDisplayControlFactory<C, T>, IDisposable
        where C : class, IDisplayControlProvider<T> 
        where T : class
    {

        public DisplayControlFactoryBase()
        {
            usedControls = new Dictionary<T, C>();
            availableControls = new List<C>();
            objects = new List<T>();
        }

        #region IDisplayControlFactory Members

        public void Dispose()
        {
            while (availableControls.Count > 0)
            {
                // Each control leaves the cache before it is disposed, so if disposal raises its
                // Disposed event, the handler finds nothing left to remove.
                C cont = availableControls[0];
                availableControls.RemoveAt(0);
                cont.Dispose();
            }

            foreach(C cont in usedControls.Values)
            {
                cont.Dispose();
            }

            availableControls.Clear();
            usedControls.Clear();
        }

        public void AddDisplayObject(T obj)
        {
            // Null and already registered objects are ignored, so PerformDisplayObjectAdded runs
            // once per object.
            if (obj != null && !objects.Contains(obj))
            {
                objects.Add(obj);
                PerformDisplayObjectAdded(obj);
            }
        }

        private void returnDisplayControlToQueue(T obj)
        {
            if (usedControls.ContainsKey(obj))
            {
                C cont = usedControls[obj];
                usedControls.Remove(obj);
                // The control is unbound before it returns to the cache, so DisplayObject
                // implementations receive null here.
                cont.DisplayObject = null;
                availableControls.Add(cont);
                maintainControlCacheSize();
            }
        }

        private void returnDisplayControlToQueue(C control)
        {
            if (usedControls.ContainsValue(control))
            {
                T obj = null;

                foreach (T key in usedControls.Keys)
                {
                    if (object.Equals(usedControls[key], control))
                    {
                        obj = key;
                        break;
                    }
                }

                if (obj != null)
                {
                    C cont = usedControls[obj];
                    usedControls.Remove(obj);
                    cont.DisplayObject = null;
                    availableControls.Add(cont);
                    maintainControlCacheSize();
                }
            }
            else if (alwaysReturnNewControl)
            {
                // In AlwaysReturnNewControl mode, controls are never tracked, so a released
                // control cannot be pooled and is disposed instead.
                control.DisplayObject = null;
                control.Dispose();
            }
        }

        public C GetDisplayControlForObject(T obj)
        {
            C cont = null;
            // Unregistered objects get null. Otherwise an already bound control is reused, so
            // repeated calls for one object return the same control unless AlwaysReturnNewControl
            // is set.
            if (objects.Contains(obj))
            {
                if (alwaysReturnNewControl == false && usedControls.ContainsKey(obj))
                {
                    cont = usedControls[obj];
                }
                else
                {
                    cont = getNextControlFromCache();
                    if (alwaysReturnNewControl == false)
                    {
                        usedControls[obj] = cont;
                    }
                    AssignObjectToControl(cont, obj);
                }
            }
            return cont;
        }

        public void RemoveDisplayObject(T obj)
        {
            if (obj != null)
            {
                if (objects.Contains(obj))
                {
                    objects.Remove(obj);
                    // The removal hook runs while the object's control is still bound to it; the
                    // control returns to the cache only afterwards.
                    PerformDisplayObjectRemoved(obj);
                    returnDisplayControlToQueue(obj);
                }
            }
        }

        public T[] GetDisplayedObjects()
        {
            return objects.ToArray();
        }

        public void Release(C control)
        {
            // Removing the display object already returns a tracked control to the cache. The
            // second step therefore has work to do only for untracked controls in
            // AlwaysReturnNewControl mode.
            if (control.DisplayObject != null)
            {
                RemoveDisplayObject(control.DisplayObject);
            }
            returnDisplayControlToQueue(control);
        }

        #endregion

        #region IObjectDisplayControlFactory Members

        public abstract bool IsObjectCorrectType(T obj);

        #endregion

        public bool AlwaysReturnNewControl
        {
            get
            {
                return alwaysReturnNewControl;
            }
            set
            {
                alwaysReturnNewControl = value;
            }
        }

        protected virtual void PerformDisplayObjectAdded(T obj)
        {
        }

        protected virtual void PerformDisplayObjectRemoved(T obj)
        {
        }

        private C getNextControlFromCache()
        {
            C control = null;
            // The cache is first in, first out: controls are appended on return and taken from the
            // front. A cached control whose inner control has already been disposed is dropped,
            // and a new one is made instead.
            if (availableControls.Count > 0)
            {
                control = availableControls[0];
                availableControls.RemoveAt(0);
                if (control.DisplayControl.IsDisposed)
                {
                    control = null;
                }
            }

            if (control == null)
            {
                control = CreateNewControl();
                // Only newly created controls get this handler, so each control has one
                // subscription. When its inner control is disposed, the wrapper is dropped from
                // both collections.
                control.DisplayControl.Disposed += delegate(object sender, EventArgs e) { removeControl(control); };
            }
            return control;
        }

        private void removeControl(C control)
        {
            T key = null;
            foreach (T obj in usedControls.Keys)
            {
                if (control == usedControls[obj])
                {
                    key = obj;
                    break;
                }
            }
            if ((key != null) && usedControls.ContainsKey(key))
            {
                usedControls.Remove(key);
            }
            if(control!=null)
                availableControls.Remove(control);
        }

        private void maintainControlCacheSize()
        {
            // For example, with MaxCacheSize 2 and three idle controls, the oldest is removed and
            // disposed. Controls whose inner control was disposed elsewhere are then purged. They
            // are collected first, because removing them while enumerating would break the loop.
            while (availableControls.Count > MaxCacheSize)
            {
                C cont = availableControls[0];
                removeControl(cont);

                cont.Dispose();
                cont = null;
            }

            List<C> disposedControls = new List<C>();

            foreach (C control in availableControls)
            {
                if (control.DisplayControl.IsDisposed)
                {
                    disposedControls.Add(control);
                }
            }

            disposedControls.ForEach((control) => removeControl(control));
        }

        protected abstract int MaxCacheSize { get; }

        protected abstract void ResetControl(C control);

        protected abstract void AssignObjectToControl(C control, T obj);

        protected abstract C CreateNewControl();

        private Dictionary<T, C> usedControls;
        private List<C> availableControls;
        private List<T> objects;
        private bool alwaysReturnNewControl = false;


    }
}
