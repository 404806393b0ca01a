/*
 * Opens the device calendar's insert screen, filled in from a TimedEvent. The title joins the
 * exhibition name in the current language with the event's plain title. The description has its
 * HTML tags removed. The location name comes from the cached locations when the event has a
 * location ID.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Provider;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class CalendarAccess : I_CalendarAccess
    {
        public async Task<bool> AddAppointment(TimedEvent timedEvent)
        {
            var location = string.IsNullOrWhiteSpace(timedEvent.Location_ID) ? null : CacheManager.Shared.Locations.Get(timedEvent.Location_ID);

            var intent = new Intent(Intent.ActionInsert);
            intent.PutExtra(CalendarContract.Events.InterfaceConsts.Title,
                            DalbeNex.Mobile.App.Shared.ModelAccess.BaseConfigAccess.Shared.ExhibitionName[Frontend.App.Shared.CurrentLanguage] + ": " + timedEvent.TitlePlain);
            intent.PutExtra(CalendarContract.Events.InterfaceConsts.Description,
                            timedEvent.Description != null ? Regex.Replace(timedEvent.Description, "<.*?>", String.Empty) : string.Empty);
            intent.PutExtra(CalendarContract.Events.InterfaceConsts.EventLocation, location != null && location.ItemFound ? location.Item.Model.Name : string.Empty);
            intent.PutExtra(CalendarContract.ExtraEventBeginTime, timedEvent.Begin);
            // With no end time the event lasts one minute: a Begin of 1,000,000 ms gives an end of
            // 1,060,000.
            intent.PutExtra(CalendarContract.ExtraEventEndTime, timedEvent.End.HasValue ? timedEvent.End.Value : (timedEvent.Begin + 60000));
            intent.SetData(CalendarContract.Events.ContentUri);
            ((Activity)Forms.Context).StartActivity(intent);

            // The result is true as soon as the calendar screen is started; whether the user saves
            // the event is not reported.
            return await Task.FromResult(true);
        }
    }
}
