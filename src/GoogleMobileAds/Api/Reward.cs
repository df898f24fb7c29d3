/*
 * Event data describing a reward as a text type and a numeric amount.
 */
using System;

namespace GoogleMobileAds.Api {
    public class Reward : EventArgs {
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
