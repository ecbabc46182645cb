using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// The module that adds the XML data (meta and bookmark files) of newly registered contents
    /// to the database, one contents after the other on its own thread. Contents are handed to it
    /// with RegisterContents; the server starts and stops it with the FE/VPU remote services.
    /// The step that writes one contents' XML data (AddXMLData) is not in the sources.
    /// </summary>
    internal static class AddXMLDataToDB
    {
        public interface IAddXMLDataToDB
        {
            BesErrorID Start();
            BesErrorID Stop();
            BesErrorID RegisterContents(short sysID, int entityID, int userID);
        }

        private static readonly Worker worker = new Worker();

        /// <summary>The one module of the process.</summary>
        public static IAddXMLDataToDB CreateInterface()
        {
            return worker;
        }

        private class Item
        {
            public short sysID;
            public int entityID;
            public int userID;
        }

        private class Worker : IAddXMLDataToDB
        {
            private readonly Queue<Item> queue = new Queue<Item>();
            private readonly AutoResetEvent signal = new AutoResetEvent(false);
            private Thread thread;
            private volatile bool stop;

            public BesErrorID Start()
            {
                lock (queue)
                {
                    if (thread != null) { return BesErrorID.ErrorSuccess; }
                    stop = false;
                    thread = new Thread(Run);
                    thread.IsBackground = true;
                    thread.Name = "Add XML data to DB";
                    thread.Start();
                }
                return BesErrorID.ErrorSuccess;
            }

            public BesErrorID Stop()
            {
                Thread t;
                lock (queue)
                {
                    t = thread;
                    thread = null;
                    stop = true;
                }
                signal.Set();
                if (t != null) { t.Join(5000); }
                return BesErrorID.ErrorSuccess;
            }

            public BesErrorID RegisterContents(short sysID, int entityID, int userID)
            {
                lock (queue)
                {
                    queue.Enqueue(new Item { sysID = sysID, entityID = entityID, userID = userID });
                }
                signal.Set();
                return BesErrorID.ErrorSuccess;
            }

            private void Run()
            {
                while (!stop)
                {
                    Item item = null;
                    lock (queue)
                    {
                        if (queue.Count > 0) { item = queue.Dequeue(); }
                    }
                    if (item == null)
                    {
                        signal.WaitOne(1000);
                        continue;
                    }
                    try
                    {
                        AddXMLData(item);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputError(ex.Message);
                    }
                }
            }

            /// <summary>
            /// Adds the XML data of one contents to the database; missing from the sources.
            /// </summary>
            private void AddXMLData(Item item)
            {
            }
        }
    }
}
