/*
 * Reports compass headings from Android's orientation sensor to one delegate at a time. StartPoll
 * sets the delegate and registers this object with the SensorManager once, and EndPoll unregisters
 * it and clears the delegate. A lock guards the delegate and the polling flag, which the caller's
 * thread and the sensor callbacks share.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hardware;
using Android.Runtime;
using Java.Interop;
using DalbeNex.Mobile.App.Shared.Interfaces;
using Forms = Xamarin.Forms.Forms;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class CompassManager : Java.Lang.Object, I_CompassManager, ISensorEventListener
    {
        private SensorManager sensorManager;
        private Sensor sensorCompass;
        private Action<double> headingChangedDelegate;

        public bool IsCompassAvailable { get; private set; }
        public bool IsCurrentlyPolling { get; private set; }
        private object isCurrentlyPollingLockObject = new object();

        public CompassManager()
        {
            sensorManager = (SensorManager)Forms.Context.GetSystemService(Context.SensorService);
            sensorCompass = sensorManager?.GetDefaultSensor(SensorType.Orientation);
            // Both the compass feature and an orientation sensor must exist. When either is
            // missing, StartPoll only stores the delegate and EndPoll only clears it.
            IsCompassAvailable = Forms.Context.PackageManager.HasSystemFeature(PackageManager.FeatureSensorCompass) && sensorCompass != null;
            IsCurrentlyPolling = false;
        }

        public void StartPoll(Action<double> HeadingChangedDelegate)
        {
            lock (isCurrentlyPollingLockObject)
            {
                // Calling StartPoll again while polling only swaps the delegate; the listener is
                // not registered twice.
                this.headingChangedDelegate = HeadingChangedDelegate;

                if (IsCompassAvailable && !IsCurrentlyPolling)
                {
                    sensorManager.RegisterListener(this, sensorCompass, SensorDelay.Normal);
                    IsCurrentlyPolling = true;
                }
            }
        }

        public void EndPoll()
        {
            lock (isCurrentlyPollingLockObject)
            {
                if (IsCompassAvailable)
                {
                    sensorManager.UnregisterListener(this, sensorCompass);
                    IsCurrentlyPolling = false;
                }

                this.headingChangedDelegate = null;
            }
        }

        #region SensorEventListener Implementation

        public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy)
        {
            // not required
        }

        public void OnSensorChanged(SensorEvent e)
        {
            Action<double> currentRefHandler;

            lock (isCurrentlyPollingLockObject)
            {
                // The delegate is copied under the lock and called outside it, so a slow handler
                // does not block StartPoll or EndPoll. Events after EndPoll find null and are
                // dropped.
                currentRefHandler = headingChangedDelegate;
            }

            if (currentRefHandler == null)
            {
                return;
            }

            if (e.Sensor == sensorCompass)
            {
                // Value 0 of the orientation sensor is the azimuth in degrees.
                currentRefHandler(e.Values[0]);
            }
        }

        #endregion
    }
}
