/*
 * Turns a NotificationTypeTag into its enum name in lower case.
 */
using System;

namespace DalbeNex.Mobile.Shared.Models
{
    public static class NotificationTagExtensions
    {
        public static string ToTagString(this NotificationTypeTag tag)
        {
            return tag.ToString().ToLower();
        }
    }
}
