// Stand-in for the NinjaTrader 8 platform's script base: states, the per-bar series and the
// licence check that every script meets in SetDefaults.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript
{
    public enum State { SetDefaults, Configure, Terminated }

    public enum Calculate { OnBarClose }

    /// <summary>One value per bar, read and written by bars-ago from the owner's current bar.</summary>
    public class Series<T>
    {
        readonly List<T> values = new List<T>();
        readonly Indicator owner;

        public Series(Indicator owner) => this.owner = owner;

        public T this[int barsAgo]
        {
            get { return GetValueAt(owner.CurrentBar - barsAgo); }
            set { SetValueAt(owner.CurrentBar - barsAgo, value); }
        }

        /// <summary>The number of bars from the first that hold a value or an unset place.</summary>
        internal int Count => values.Count;

        /// <summary>The value at a bar number; an unset one reads as default(T).</summary>
        public T GetValueAt(int barIndex) => barIndex >= 0 && barIndex < values.Count ? values[barIndex] : default(T);

        internal void SetValueAt(int barIndex, T value)
        {
            while (values.Count <= barIndex)
                values.Add(default(T));
            values[barIndex] = value;
        }
    }

    public abstract class NinjaScriptBase
    {
        public string Name { get; set; }
        public string Description { get; set; }

        [XmlIgnore]
        public State State { get; private set; }

        /// <summary>The host's call: moves the script to a state and lets it act on it.</summary>
        public void SetState(State state)
        {
            State = state;
            OnStateChange();
        }

        protected virtual void OnStateChange() { }

        /// <summary>Asks the licence server; on refusal says so and terminates the script.</summary>
        protected void VendorLicense(string vendor, string product, string url, string email)
        {
            if (LicenseServer.IsLicensed(vendor, product, url, email))
                return;
            Console.WriteLine($"Licence refused: vendor {vendor}, product {product}, website {url}, contact {email}.");
            SetState(State.Terminated);
        }
    }
}
