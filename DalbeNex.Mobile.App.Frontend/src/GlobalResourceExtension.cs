namespace DalbeNex.Mobile.App.Frontend
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Provides an application-wide resource (a colour or a style) by its key
    /// </summary>
    [ContentProperty(nameof(Key))]
    public class GlobalResourceExtension : IMarkupExtension
    {
        /// <summary>
        /// Gets or sets the key of the resource
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Returns the resource as it is stored; the service provider is not needed and may be null.
        /// </summary>
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Application.Current.Resources[Key];
        }
    }
}
