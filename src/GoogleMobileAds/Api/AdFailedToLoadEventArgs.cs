/*
 * Carries an ad load failure to event handlers as a settable Message string.
 */
using System;

namespace GoogleMobileAds.Api
{
    // AdFailedToLoadEventArgs contains the failure reason.
    public class AdFailedToLoadEventArgs: EventArgs
    {
        public AdFailedToLoadEventArgs()
        {
        }

        public string Message { get; set; }
    }
}
