using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;

namespace Renamerator
{
    /// <summary>
    /// Reads EXIF values from JPEG files.
    /// </summary>
    public static class Exif
    {
        // the EXIF tag number of each token that exifProperties.xml lists
        private static readonly Dictionary<string, int> TagNumbers = new Dictionary<string, int>
        {
            { "datetime", 0x0132 },
            { "datetimeoriginal", 0x9003 },
            { "datetimedigitized", 0x9004 },
            { "make", 0x010F },
            { "model", 0x0110 },
            { "software", 0x0131 },
            { "artist", 0x013B },
            { "copyright", 0x8298 },
            { "orientation", 0x0112 },
            { "pixelxdimension", 0xA002 },
            { "pixelydimension", 0xA003 },
            { "isospeedratings", 0x8827 },
            { "exposuretime", 0x829A },
            { "fnumber", 0x829D },
            { "focallength", 0x920A }
        };

        // the value of the named EXIF tag as text: an empty string when the file has no such tag or is no readable image
        public static string GetEXIFValue(string fileName, string name)
        {
            int tagNumber;
            if (!TagNumbers.TryGetValue(name, out tagNumber))
                return "";
            PropertyItem item;
            try
            {
                using (Image image = Image.FromFile(fileName))
                {
                    item = image.PropertyItems.FirstOrDefault(o => o.Id == tagNumber);
                }
            }
            catch (Exception)
            {
                return "";
            }
            if (item == null)
                return "";
            switch (item.Type)
            {
                case 2: // ASCII
                    return Encoding.ASCII.GetString(item.Value).TrimEnd('\0');
                case 3: // SHORT
                    return BitConverter.ToUInt16(item.Value, 0).ToString();
                case 4: // LONG
                    return BitConverter.ToUInt32(item.Value, 0).ToString();
                case 5: // RATIONAL
                    return (BitConverter.ToUInt32(item.Value, 0) / (double)BitConverter.ToUInt32(item.Value, 4)).ToString();
                default:
                    return "";
            }
        }
    }
}
