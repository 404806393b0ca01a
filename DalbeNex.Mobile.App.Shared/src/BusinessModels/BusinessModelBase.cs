/*
 * Base for every business model here. It holds the wrapped data model and offers helpers that
 * subclasses use to build sort and group names, resolve stored binary files to paths, load those
 * files as Base64 text and strip HTML tags from texts. Model is set once in the constructor, and
 * its private setter is not called again.
 */
using System;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.DataAccess;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public abstract class BusinessModelBase<T> where T : BaseModel
    {
        protected BusinessModelBase(T model)
        {
            Model = model;
        }

        public T Model { get; private set; }

        protected string CreateSortName(string value)
        {
            return FormatHelper.CreateSortString(value);
        }

        protected string CreateGroupName(string value)
        {
            // Groups by the first character as it stands, so case and a leading space are kept,
            // and all digits share "0-9". For example, "3D Print" gives "0-9" and "apple" gives
            // "a". Null or whitespace-only input gives "?".
            if (!string.IsNullOrWhiteSpace(value))
            {
                var ch = value[0];
                if (ch >= '0' && ch <= '9')
                {
                    return "0-9";
                }
                else
                {
                    return ch.ToString();
                }

            }

            return "?";
        }

        protected string GetFilePathForFileName(string filename)
        {
            return BinariesManager.Shared.ResolveBinaryFilePath(filename);
        }

        protected string GetBase64StringForBinary(string filepath)  
        {
            // The I_IO service is resolved through the Xamarin.Forms DependencyService; a missing
            // file gives null rather than an empty string.
            var ioService = DependencyService.Get<I_IO>();
            byte[] binaryData;

            if(ioService.FileExists(filepath)){
                using (var fileStream = ioService.OpenRead(filepath))
                {
                    binaryData = new byte[fileStream.Length];
                    fileStream.Read(binaryData, 0, (int)fileStream.Length);
                }
                return Convert.ToBase64String(binaryData);
            }

            return null;
        }

        protected string RemoveHTMLTag(string input)
        {
            if (!string.IsNullOrWhiteSpace(input))
            {
                // The lazy ".*?" stops at the first '>', so "a <b>bold</b> word" becomes "a bold
                // word"; null or whitespace-only input gives an empty string.
                return System.Text.RegularExpressions.Regex.Replace(input, "<.*?>", String.Empty);
            }

            return string.Empty;
        }
    }
}
