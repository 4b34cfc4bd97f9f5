// Stand-in for SELNOMEX.Analytics and its Firebase and AppsFlyer backends, the maker's analytics front (not available here).
// Each event is printed as one log line: the services, the name and the parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace SELNOMEX.Analytics.API
{
    public static class HAnalytics
    {
        public static void SetConsent(bool consent)
        {
            Debug.Log($"Analytics consent: {consent}");
        }

        public static void LogEvent(AnalyticsEvent analyticsEvent, string[] services)
        {
            Debug.Log($"Analytics [{string.Join(",", services)}] {analyticsEvent}");
        }

        public static void LogMonetizationEvent(AnalyticsMonetizationEvent analyticsEvent, string[] services)
        {
            Debug.Log($"Analytics [{string.Join(",", services)}] {analyticsEvent} cents={analyticsEvent.Cents}");
        }
    }

    public class AnalyticsEvent
    {
        private readonly string name;
        private readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

        protected AnalyticsEvent(string name)
        {
            this.name = name;
        }

        public static AnalyticsEvent Create(string name)
        {
            return new AnalyticsEvent(name);
        }

        public AnalyticsEvent Parameter(string key, object value)
        {
            parameters.Add(new KeyValuePair<string, object>(key, value));
            return this;
        }

        public AnalyticsEvent ST1(string value) => Parameter("st1", value);
        public AnalyticsEvent ST2(string value) => Parameter("st2", value);
        public AnalyticsEvent ST3(string value) => Parameter("st3", value);
        public AnalyticsEvent Value(long value) => Parameter("value", value);

        public override string ToString()
        {
            return name + string.Concat(parameters.Select(p => $" {p.Key}={Convert.ToString(p.Value, CultureInfo.InvariantCulture)}"));
        }
    }

    public class AnalyticsMonetizationEvent : AnalyticsEvent
    {
        private AnalyticsMonetizationEvent(string name, int cents) : base(name)
        {
            Cents = cents;
        }

        public int Cents { get; }

        public static AnalyticsMonetizationEvent Create(string name, int cents)
        {
            return new AnalyticsMonetizationEvent(name, cents);
        }

        public new AnalyticsMonetizationEvent Parameter(string key, object value) => (AnalyticsMonetizationEvent)base.Parameter(key, value);
        public new AnalyticsMonetizationEvent ST1(string value) => Parameter("st1", value);
        public new AnalyticsMonetizationEvent ST2(string value) => Parameter("st2", value);
        public new AnalyticsMonetizationEvent ST3(string value) => Parameter("st3", value);
        public new AnalyticsMonetizationEvent Value(long value) => Parameter("value", value);
    }
}

namespace SELNOMEX.AnalyticsFirebase.API
{
    public static class HAnalyticsFirebase
    {
        public static void Init()
        {
        }
    }
}

namespace SELNOMEX.AnalyticsAppsFlyer.API
{
    public static class HAnalyticsAppsFlyer
    {
        public static void Init()
        {
        }
    }
}
