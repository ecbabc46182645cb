/*
 * Connects a COM control's connection-point events to .NET delegates. Each add_ method finds the
 * connection point the first time it is needed, using the container given to the constructor. It
 * then creates a new sink helper, advises it on that connection point, stores the returned cookie
 * and the delegate on the helper, and adds the helper to a shared list. Each remove_ method looks
 * through that list for the first helper whose slot for that event holds an equal delegate and
 * unadvises it by its cookie. When that helper was the last one, the method releases the
 * connection point and clears both shared fields, so the next add starts over. Every add and
 * remove method locks on the instance.
 */
namespace InCarVideoXSLib
{
    using System;


    internal sealed partial class _DInCarVideoXSEvents_EventProvider : _DInCarVideoXSEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor and never reassigned in this class. Init asks it for the
        /// connection point each time the provider has to start over.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per completed add, in the order they were added. It is null before
        /// the first add and again after the last helper is removed, and it becomes null together
        /// with m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until the first add calls Init. Every add_ method advises on it, every remove_
        /// method unadvises on it, and the remove that empties the list releases its COM reference
        /// and sets it to null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point for the event interface and starts a new, empty helper list.
        /// It is called only from add_ methods, while they hold the lock and only when
        /// m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            // These sixteen bytes build the interface identifier that FindConnectionPoint takes.
            // The container returns the connection point that serves that outgoing interface.
            System.Guid g = new System.Guid(new byte[] {
                        106,
                        83,
                        208,
                        172,
                        69,
                        84,
                        198,
                        79,
                        167,
                        233,
                        108,
                        113,
                        2,
                        12,
                        72,
                        99});
            // The ComTypes declaration returns no HRESULT, so a failed lookup arrives as an
            // exception. In that case m_ConnectionPoint stays null and the list is not replaced.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            // Setting this field is what marks the provider as ready. The add_ methods test this
            // field, not the list, to decide whether Init has to run.
            this.m_ConnectionPoint = pCP;
            // A new list is made each time Init runs, so helpers from a released connection point
            // are never mixed with helpers from a new lookup.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes eventSink to Click through its own COM advise connection. Adding the same
        /// delegate twice creates two helpers with separate cookies, and each one needs its own
        /// remove_Click call.
        /// </summary>
        public void add_Click(_DInCarVideoXSEvents_ClickEventHandler eventSink)
        {
            // lock(this) serializes every add and remove on this instance. Init, Advise and the
            // list update therefore cannot interleave with a remove that is releasing the
            // connection point.
            lock (this)
            {
                // The test uses the connection point, not the list. After a full release both are
                // null, so the first add after that runs Init again.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each subscription gets its own helper object, and this method fills only the
                // Click slot on it.
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper with the COM object as an event sink and returns a
                // cookie for this one connection. If Advise throws, nothing below it runs and the
                // helper is never added to the list.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // remove_Click passes this exact value to Unadvise to cancel this connection, so
                // it is stored on the helper.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ClickDelegate = eventSink;
                // Adding the helper to the list is what lets a later remove find and cancel this
                // subscription.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Cancels one Click subscription whose delegate equals eventSink. Example: with helpers
        /// [Click A, DblClick B], removing A reads count 2, matches index 0, unadvises A's cookie
        /// and stops. A later remove_DblClick of B then reads count 1 and also releases the
        /// connection point. A delegate that was never added changes nothing.
        /// </summary>
        public void remove_Click(_DInCarVideoXSEvents_ClickEventHandler eventSink)
        {
            lock (this)
            {
                // Null means no add has run yet or the last helper was already removed. There is
                // then nothing to unadvise, and the method returns without doing anything.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // This count is read before any removal, and it decides below whether the
                    // matched helper was the final one.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Delegate Equals compares target and method, so a newly created delegate
                        // for the same instance method still matches. Helpers whose Click slot is
                        // null are skipped, and only the first match is handled in each call.
                        if (((sinkHelper.m_ClickDelegate != null) 
                                    && sinkHelper.m_ClickDelegate.Equals(eventSink)))
                        {
                            // The list entry is removed first. The loop ends right after this
                            // match, so the shifted indexes are never read.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Uses the cookie stored by add_Click to cancel only this helper's
                            // connection. Other subscribers on the same connection point stay
                            // advised.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before RemoveAt. count > 1 means at least one
                            // helper remains and the shared connection point must stay open; count
                            // == 1 means the list is now empty.
                            if ((count > 1))
                            {
                                break;
                            }
                            // With no helpers left, the runtime callable wrapper's reference to
                            // the connection point is released now instead of waiting for garbage
                            // collection.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Setting both fields to null returns the provider to its starting
                            // state, which the add_ methods detect through m_ConnectionPoint.
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_Click but stores the delegate in the DblClick slot. Click
        /// and DblClick subscriptions share one connection point, and each keeps its own advise
        /// cookie.
        /// </summary>
        public void add_DblClick(_DInCarVideoXSEvents_DblClickEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                // Each Advise on the shared connection point returns its own cookie, so this
                // subscription can be cancelled without touching the others.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DblClickDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Checks only each helper's DblClick slot. Passing a delegate that was added through
        /// add_Click leaves everything unchanged, even if the two delegates are equal.
        /// </summary>
        public void remove_DblClick(_DInCarVideoXSEvents_DblClickEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_DblClickDelegate != null) 
                                    && sinkHelper.m_DblClickDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Helpers for every event count toward this size, so a DblClick
                            // removal keeps the connection point open while Click or other
                            // subscriptions are still listed.
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes eventSink to MouseDown through a new helper and cookie. The first
        /// subscription of any kind triggers Init, and later ones reuse the same connection point.
        /// </summary>
        public void add_MouseDown(_DInCarVideoXSEvents_MouseDownEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseDownDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first helper whose MouseDown slot equals eventSink. If the same delegate was
        /// added twice, one call removes one of them and the other stays advised.
        /// </summary>
        public void remove_MouseDown(_DInCarVideoXSEvents_MouseDownEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_MouseDownDelegate != null) 
                                    && sinkHelper.m_MouseDownDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseUp subscription. The list Add comes after Advise, so a failed Advise leaves
        /// the list size unchanged, and the last-helper check in the remove_ methods still matches
        /// the real advise count.
        /// </summary>
        public void add_MouseUp(_DInCarVideoXSEvents_MouseUpEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseUpDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Example: with three helpers [MouseDown, MouseUp, Click], removing the MouseUp delegate
        /// reads count 3, matches index 1, unadvises it and stops. Two helpers and the connection
        /// point remain.
        /// </summary>
        public void remove_MouseUp(_DInCarVideoXSEvents_MouseUpEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_MouseUpDelegate != null) 
                                    && sinkHelper.m_MouseUpDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnFlagsChanged handler under the instance lock, with its own helper and advise
        /// cookie.
        /// </summary>
        public void add_OnFlagsChanged(_DInCarVideoXSEvents_OnFlagsChangedEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFlagsChangedDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Cancels the first matching OnFlagsChanged subscription. If it was the only helper of any
        /// kind, the method releases the connection point and resets both shared fields to null.
        /// </summary>
        public void remove_OnFlagsChanged(_DInCarVideoXSEvents_OnFlagsChangedEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnFlagsChangedDelegate != null) 
                                    && sinkHelper.m_OnFlagsChangedDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnFrameReceived subscription. If this is the first add after a full release,
        /// Init looks up the connection point again and replaces the list.
        /// </summary>
        public void add_OnFrameReceived(_DInCarVideoXSEvents_OnFrameReceivedEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFrameReceivedDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnFrameReceived subscription. Calling it after every helper is gone finds a
        /// null list and returns without calling the COM object.
        /// </summary>
        public void remove_OnFrameReceived(_DInCarVideoXSEvents_OnFrameReceivedEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnFrameReceivedDelegate != null) 
                                    && sinkHelper.m_OnFrameReceivedDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnMetaEvent handler by advising a new helper. The cookie is stored on the helper
        /// before the helper is listed, so every listed helper carries the cookie it needs for
        /// Unadvise.
        /// </summary>
        public void add_OnMetaEvent(_DInCarVideoXSEvents_OnMetaEventEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnMetaEventDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first OnMetaEvent helper whose delegate is equal. Example: with a single
        /// helper, count is 1, so after Unadvise the connection point is released and the next add
        /// has to run Init.
        /// </summary>
        public void remove_OnMetaEvent(_DInCarVideoXSEvents_OnMetaEventEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnMetaEventDelegate != null) 
                                    && sinkHelper.m_OnMetaEventDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnUpEvent handler in the same way as the other add_ methods, each with its own
        /// helper and its own advise connection.
        /// </summary>
        public void add_OnUpEvent(_DInCarVideoXSEvents_OnUpEventEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnUpEventDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnUpEvent subscription. A null eventSink never matches, because Equals
        /// against null is false, so the list stays unchanged.
        /// </summary>
        public void remove_OnUpEvent(_DInCarVideoXSEvents_OnUpEventEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnUpEventDelegate != null) 
                                    && sinkHelper.m_OnUpEventDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnUTCChanged handler. The lock keeps a concurrent remove from setting
        /// m_ConnectionPoint to null between the Init check and Advise.
        /// </summary>
        public void add_OnUTCChanged(_DInCarVideoXSEvents_OnUTCChangedEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnUTCChangedDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first OnUTCChanged helper with an equal delegate. The scan runs in insertion
        /// order, so the earliest matching subscription is the one cancelled.
        /// </summary>
        public void remove_OnUTCChanged(_DInCarVideoXSEvents_OnUTCChangedEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnUTCChangedDelegate != null) 
                                    && sinkHelper.m_OnUTCChangedDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnVpuEvConnect handler with its own helper, cookie and list entry, all set while
        /// the lock is held.
        /// </summary>
        public void add_OnVpuEvConnect(_DInCarVideoXSEvents_OnVpuEvConnectEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnVpuEvConnectDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Cancels one OnVpuEvConnect subscription. Helpers that carry other event slots are
        /// skipped even though they share the same list.
        /// </summary>
        public void remove_OnVpuEvConnect(_DInCarVideoXSEvents_OnVpuEvConnectEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnVpuEvConnectDelegate != null) 
                                    && sinkHelper.m_OnVpuEvConnectDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnVpuEvDisconnectEx handler. Every helper is advised on one connection point, so
        /// one Init serves all twenty event kinds.
        /// </summary>
        public void add_OnVpuEvDisconnectEx(_DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnVpuEvDisconnectExDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnVpuEvDisconnectEx subscription. Example: helpers [OnVpuEvConnect,
        /// OnVpuEvDisconnectEx]; removing the second reads count 2, matches index 1, unadvises it
        /// and keeps the connection point for the first.
        /// </summary>
        public void remove_OnVpuEvDisconnectEx(_DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnVpuEvDisconnectExDelegate != null) 
                                    && sinkHelper.m_OnVpuEvDisconnectExDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnVpuEvNotifyEx handler and advises a new helper for it.
        /// </summary>
        public void add_OnVpuEvNotifyEx(_DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnVpuEvNotifyExDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first matching OnVpuEvNotifyEx helper. When the list held only that helper,
        /// the connection point is released and the list is dropped.
        /// </summary>
        public void remove_OnVpuEvNotifyEx(_DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnVpuEvNotifyExDelegate != null) 
                                    && sinkHelper.m_OnVpuEvNotifyExDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnVpuEvRequestEx handler, running Init first when no connection point is held.
        /// </summary>
        public void add_OnVpuEvRequestEx(_DInCarVideoXSEvents_OnVpuEvRequestExEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnVpuEvRequestExDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnVpuEvRequestEx subscription. Only the first equal delegate is removed; any
        /// duplicates remain until more calls remove them.
        /// </summary>
        public void remove_OnVpuEvRequestEx(_DInCarVideoXSEvents_OnVpuEvRequestExEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnVpuEvRequestExDelegate != null) 
                                    && sinkHelper.m_OnVpuEvRequestExDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnFileStatus handler through a new advised helper whose cookie is kept for
        /// cancellation.
        /// </summary>
        public void add_OnFileStatus(_DInCarVideoXSEvents_OnFileStatusEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFileStatusDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnFileStatus subscription. If no helper's OnFileStatus slot equals
        /// eventSink, the loop ends without any change or COM call.
        /// </summary>
        public void remove_OnFileStatus(_DInCarVideoXSEvents_OnFileStatusEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnFileStatusDelegate != null) 
                                    && sinkHelper.m_OnFileStatusDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnErrorMessage handler. If Init or Advise throws, the exception reaches the
        /// caller and the handler is not listed.
        /// </summary>
        public void add_OnErrorMessage(_DInCarVideoXSEvents_OnErrorMessageEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnErrorMessageDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first OnErrorMessage helper with an equal delegate, and releases the
        /// connection point when that helper was the last one in the list.
        /// </summary>
        public void remove_OnErrorMessage(_DInCarVideoXSEvents_OnErrorMessageEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnErrorMessageDelegate != null) 
                                    && sinkHelper.m_OnErrorMessageDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnVpuEvNotify handler. It is separate from OnVpuEvNotifyEx and has its own slot
        /// on the helper.
        /// </summary>
        public void add_OnVpuEvNotify(_DInCarVideoXSEvents_OnVpuEvNotifyEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnVpuEvNotifyDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnVpuEvNotify subscription. A delegate added through add_OnVpuEvNotifyEx is
        /// stored in a different slot and is not matched here.
        /// </summary>
        public void remove_OnVpuEvNotify(_DInCarVideoXSEvents_OnVpuEvNotifyEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnVpuEvNotifyDelegate != null) 
                                    && sinkHelper.m_OnVpuEvNotifyDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnVpuEvDisconnected handler. It is separate from OnVpuEvDisconnectEx and has its
        /// own helper slot.
        /// </summary>
        public void add_OnVpuEvDisconnected(_DInCarVideoXSEvents_OnVpuEvDisconnectedEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnVpuEvDisconnectedDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnVpuEvDisconnected subscription, following the same count rule: more than
        /// one helper before removal keeps the connection point open.
        /// </summary>
        public void remove_OnVpuEvDisconnected(_DInCarVideoXSEvents_OnVpuEvDisconnectedEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnVpuEvDisconnectedDelegate != null) 
                                    && sinkHelper.m_OnVpuEvDisconnectedDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnReadFile handler by advising a new helper and listing it.
        /// </summary>
        public void add_OnReadFile(_DInCarVideoXSEvents_OnReadFileEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnReadFileDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first matching OnReadFile helper. Once the list becomes empty, both shared
        /// fields return to null.
        /// </summary>
        public void remove_OnReadFile(_DInCarVideoXSEvents_OnReadFileEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnReadFileDelegate != null) 
                                    && sinkHelper.m_OnReadFileDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnTimeChangedMP4 handler with its own advise cookie.
        /// </summary>
        public void add_OnTimeChangedMP4(_DInCarVideoXSEvents_OnTimeChangedMP4EventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnTimeChangedMP4Delegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnTimeChangedMP4 subscription. Example: after two adds of the same delegate,
        /// the first call removes index 0 and leaves the second advised, with count 2 before
        /// removal.
        /// </summary>
        public void remove_OnTimeChangedMP4(_DInCarVideoXSEvents_OnTimeChangedMP4EventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnTimeChangedMP4Delegate != null) 
                                    && sinkHelper.m_OnTimeChangedMP4Delegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnVpuEvConnectedEx handler. This is the last event pair, and it follows the same
        /// lazy-Init, Advise, cookie and list steps.
        /// </summary>
        public void add_OnVpuEvConnectedEx(_DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DInCarVideoXSEvents_SinkHelper sinkHelper = new _DInCarVideoXSEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnVpuEvConnectedExDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnVpuEvConnectedEx subscription. Whichever event's removal empties the list
        /// is the one that releases the shared connection point.
        /// </summary>
        public void remove_OnVpuEvConnectedEx(_DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler eventSink)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        _DInCarVideoXSEvents_SinkHelper sinkHelper = ((_DInCarVideoXSEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnVpuEvConnectedExDelegate != null) 
                                    && sinkHelper.m_OnVpuEvConnectedExDelegate.Equals(eventSink)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only stores the container. No COM call is made until the first add_ method runs Init.
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _DInCarVideoXSEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Calls Finalize directly, then GC.SuppressFinalize tells the garbage collector not to run
        /// the finalizer again for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
