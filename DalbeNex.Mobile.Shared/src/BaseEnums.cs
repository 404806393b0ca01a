/*
 * Small enums shared by the models, covering display sizes, notification kinds, beacon setup,
 * referee roles, platforms, announcer modes, region events and split orientation. None of them
 * sets explicit values. Each member therefore takes a number from 0 upward in declaration order.
 * Inserting or reordering a member changes the number of every member after it, and any stored or
 * transmitted number would then point at a different member.
 */
using System;

namespace DalbeNex.Mobile.Shared.Models
{
    public enum DisplayType
    {
        Klein,
        Mittel,
        Groß
    }

    /// <summary>
    /// CustomURL is first, so it is the default (0) value of any unset ReferenceType.
    /// </summary>
    public enum ReferenceType
    {
        CustomURL,
        SingleEvent,
        EventRow,
        EventGroup,
        Vortrag,
        SpecialEvent,
        Referee,
        Company
    }

    public enum NotificationType
    {
        Automatic,
        Custom,
        Beacon
    }

    public enum NotificationChangeType
    {
        Change,
        Delete
    }

    public enum NotificationChangeElement
    {
        DateTime,
        Location,
        DateTimeAndLocation
    }

    public enum BeaconPowerSupplyType
    {
        Battery,
        AC
    }

    public enum BeaconInstallationType
    {
        Static,
        Flexible
    }

    public enum BeaconMessageSource
    {
        Database,
        EventAnnouncer
    }

    public enum RefereeType
    {
        Speaker,
        MainSpeaker,
        Moderator
    }

    public enum NotificationPlatform
    {
        iOS,
        Android
    }

    

    public enum NotificationTypeTag
    {
        Events,
        Exhibitors,
        Products
    }

    /// <summary>
    /// NotAvailable is the last member; Current is the default value.
    /// </summary>
    public enum EventAnnouncerMode
    {
        Current,
        Upcoming,
        NotAvailable
    }

    public enum RegionEventType
    {
        RegionEntered,
        RegionLeft
    }

    public enum SplitOrientation
    {
        None,
        Horizontal,
        Vertical
    }

    

    
}
