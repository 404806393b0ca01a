/*
 * Thin static wrapper around App Center. The Start overloads and Configure pass their arguments
 * straight to AppCenter, and TrackEvent sends an analytics event named after a ReporterEvent
 * value.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using static DalbeNex.Mobile.App.Shared.Beacons.MessageSelector;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.Reporting
{
    public static class Reporter
    {
        /// <summary>
        /// Starts the given App Center services with the app secret passed in here.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            AppCenter.Start(appSecret, services);
        }
        
        /// <summary>
        /// This overload takes no secret and passes only the services on to AppCenter.Start.
        /// </summary>
        public static void Start(params Type[] services)
        {
            AppCenter.Start(services);
        }
        
        public static void Configure(string appSecret)
        {
            AppCenter.Configure(appSecret);
        }
        
        public static void ReportError(Exception ex)
        {
    
        }

        public static void TrackEvent(ReporterEvent reporterEvent, IDictionary<string, string> properties)
        {
            // The event name is the enum member's name as returned by Enum.GetName, so renaming a
            // ReporterEvent member changes the name recorded in analytics.
            Analytics.TrackEvent(Enum.GetName(typeof(ReporterEvent), reporterEvent), properties);
        }

        public static void ReportBeaconMessageCreated(BeaconRegionBM beaconRegion, Message message)
        {

        }
    }
}
