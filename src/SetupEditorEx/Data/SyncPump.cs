using System.Collections.Generic;

namespace LANNOLOR.SetupEditorEx.Data
{
    /// <summary>
    /// Tells the views of a setup that one of them changed it.
    /// </summary>
    public delegate void SyncedDelegate(object sender, SyncContext context);

    /// <summary>
    /// What a sync carries: the changed data.
    /// </summary>
    public class SyncContext
    {
        public SyncContext(object data)
        {
            this.Data = data;
        }

        public object Data { get; private set; }
    }

    /// <summary>
    /// A named point that views subscribe to and publish their changes through.
    /// </summary>
    public class SyncPoint
    {
        public event SyncedDelegate Synced;

        internal void Run(object sender, object data)
        {
            SyncedDelegate synced = this.Synced;
            if (synced != null)
                synced(sender, new SyncContext(data));
        }
    }

    /// <summary>
    /// The sync points of a pump by name. A point is made the first time its name is asked for, so
    /// subscribers and publishers need not agree on who creates it.
    /// </summary>
    public class SyncPointCollection
    {
        private readonly Dictionary<string, SyncPoint> points = new Dictionary<string, SyncPoint>();

        public SyncPoint this[string name]
        {
            get
            {
                SyncPoint point;
                if (!this.points.TryGetValue(name, out point))
                {
                    point = new SyncPoint();
                    this.points.Add(name, point);
                }

                return point;
            }
        }
    }

    /// <summary>
    /// Passes a change made in one view on to every view subscribed to the same sync point.
    /// </summary>
    public class SyncPump
    {
        public SyncPump()
        {
            this.SyncPoints = new SyncPointCollection();
        }

        public SyncPointCollection SyncPoints { get; private set; }

        /// <summary>
        /// Raises the sync point's Synced event with the sender and the changed data.
        /// </summary>
        public void RunSynced(string name, object sender, object data)
        {
            this.SyncPoints[name].Run(sender, data);
        }
    }
}
