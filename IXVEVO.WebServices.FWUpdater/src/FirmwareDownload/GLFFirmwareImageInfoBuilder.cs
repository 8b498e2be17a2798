/*
 * Turns a text file made of sections into FirmwareImageInfo entries. A line starting with [ opens
 * an image and names its model, key=value lines set its fields, and lines starting with ; are
 * comments. CreateList walks the lines and hands each section header to ParseNextImage, which
 * reads on until the next header. The two methods share the current line through a ref parameter,
 * so the header that ends one section is the same one that starts the next. Only Path, Name,
 * Version, Size and Date are read from the file.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace IXVEVO.WebServices.FWUpdater.FirmwareDownload
{
    public class GLFFirmwareImageInfoBuilder : IFirmwareImageInfoBuilder
    {
        public bool HasAllRequiredFields(FirmwareImageInfo info)
        {
            // MD5Hash and ProgrammingTime are not checked because this format never fills them;
            // Size 0 and Date MinValue are the constructor's defaults and stand for missing or
            // unparsable values.
            bool result = !string.IsNullOrEmpty(info.Model) &&
                          !string.IsNullOrEmpty(info.Path) &&
                          !string.IsNullOrEmpty(info.Name) &&
                          !string.IsNullOrEmpty(info.Version) &&
                          info.Size != 0 &&
                          info.Date != DateTime.MinValue;
           
            return result;
        }

        public List<FirmwareImageInfo> CreateList(string fileAsString)
        {
            // The string is turned back into a stream so StreamReader can hand it out line by
            // line.
            byte[] byteArray = Encoding.UTF8.GetBytes(fileAsString);
            MemoryStream fileStream = new MemoryStream(byteArray);

            List<FirmwareImageInfo> imageList = new List<FirmwareImageInfo>();

            using (StreamReader sr = new StreamReader(fileStream))
            {
                string line = sr.ReadLine();
                // An empty input has no first line and yields an empty list.
                if (line == null)
                    return imageList;

                line = line.Trim();
                while (!sr.EndOfStream)
                {

                    if (IsBlankOrNull(line) || IsComment(line))
                    {
                        line = sr.ReadLine();
                        if (line != null)
                            line = line.Trim();
                        continue;
                    }

                    // Only a header starts an image; any other line at this level is read past.
                    if (IsBeginningOfNextImage(line))
                    {
                        // ParseNextImage moves line forward to the next header or to the last line
                        // it read, so no further read is needed here before looping.
                        var info = ParseNextImage(sr, ref line);
                        if (info != null)
                            imageList.Add(info);
                    }
                    else
                    {
                        line = sr.ReadLine();
                        if (line != null)
                            line = line.Trim();
                    }
                }
            }

            return imageList;
        }

        private FirmwareImageInfo ParseNextImage(StreamReader imageStream, ref string line)
        {
            FirmwareImageInfo info = new FirmwareImageInfo();

            // At end of stream, an entry holding only defaults is returned, without even the
            // model.
            if (imageStream == null || imageStream.EndOfStream)
                return info;

            bool bDone = false;
            // The model comes from the header line that CreateList passed in.
            info.Model = ParseModel(line);

            while (!imageStream.EndOfStream && !bDone)
            {
                // This read is guarded by the EndOfStream check, so ReadLine returns a line and
                // Trim can be called on it.
                line = imageStream.ReadLine().Trim();

                if (IsComment(line))
                    continue;

                // The next header ends this image and is left in line for CreateList to handle.
                if (IsBeginningOfNextImage(line))
                {
                    bDone = true;
                    break;
                }
                string attr, val;
                // Lines without = are ignored, and so are keys the switch does not list.
                if (TryParseImageAttribute(line, out attr, out val))
                {
                    switch (attr)
                    {
                        case "Path":
                            info.Path = val;
                            break;
                        case "Name":
                            info.Name = val;
                            break;
                        case "Version":
                            info.Version = val;
                            break;
                        case "Size":
                            info.Size = ParseSizeFromValue(val);
                            break;
                        case "Date":
                            info.Date = ParseImageDateFromValue(val, "yyyyMMdd");
                            break;
                    }
                }
            }

            return info;
        }

        private int ParseSizeFromValue(string value)
        {
            int size;
            // A value that int.TryParse cannot read leaves size at 0, which HasAllRequiredFields
            // treats as missing.
            int.TryParse(value, out size);
            return size;
        }

        private DateTime ParseImageDateFromValue(string value, string format)
        {
            DateTime result = DateTime.MinValue;
            try
            {
                // Expects eight digits for year, month and day, read with a fixed US culture.
                // Anything else goes to the fallback, which parses with the current culture and
                // leaves MinValue if that also fails.
                result = DateTime.ParseExact(value, format, new CultureInfo("en-US", false));
            }
            catch (Exception)
            {
                // fallback, try TryParse
                DateTime tmp;
                if (DateTime.TryParse(value, out tmp))
                    result = tmp;
            }

            return result;
        }

        private bool TryParseImageAttribute(string line, out string attr, out string value)
        {
            bool result = false;
            attr = string.Empty;
            value = string.Empty;

            // The split is limited to two parts so a value may itself contain =; for a=b=c, attr
            // is a and value is b=c.
            var kvp = line.Split(new[] { '=' }, 2);
            if (kvp.Length == 2)
            {
                result = true;
                attr = kvp[0].Trim();
                value = kvp[1].Trim();
            }

            return result;
        }

        private bool IsBeginningOfNextImage(string line)
        {
            return line.StartsWith("[");
        }

        private bool IsComment(string line)
        {
            return line.StartsWith(";");
        }

        private bool IsBlankOrNull(string line)
        {
            return line == string.Empty || line == null;
        }

        private string ParseModel(string line)
        {
            // Takes the text between the opening character and the first ]: for [X1], IndexOf
            // gives 3 and Substring(1, 2) gives X1. A header without ] makes Substring throw.
            return line.Substring(1, line.IndexOf("]") - 1);
        }
    }
}
