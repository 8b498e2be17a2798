/*
 * Reads per-instance opt-in settings from an ini-style text file for the OptInLoader base class.
 * The constructor stores the path, then calls the inherited LoadOptInInfo, so parsing runs during
 * construction. IniLines reads the file once, splits it on '\n' and caches the lines.
 * GetInstanceList picks section headers from those lines, and GetOptInInfo scans one instance's
 * section for its flag, data folder and ID.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Com.HP.PLS.UsageTracking
{
    public class IniFileOptInLoader : OptInLoader
    {
        string[] _iniLines;
        readonly string _iniFile;


        public IniFileOptInLoader(string path)
        {
            // Must be assigned before LoadOptInInfo runs, because the overrides below open this
            // path through IniLines.
            _iniFile = path;

            LoadOptInInfo();     
        }

        protected override string[] GetInstanceList()
        {
            List<string> instanceIdsList = new List<string>();

            // An ini file that cannot be read lists no instance, which LoadOptInInfo skips.
            if (IniLines == null)
            {
                return null;
            }

            foreach (string line in IniLines)
            {
                // A header counts as an instance only if it starts with '[' and has a '#'
                // somewhere on the line; other sections are ignored.
                if (line.StartsWith("[") && line.IndexOf("#") != -1)
                {
                    line.Trim('[', ']');
                    instanceIdsList.Add(line);
                }
            }

            // With no matching header the result is an empty array, not null, which keeps a
            // readable file with no instances apart from an unreadable one.
            string[] retVal = new string[instanceIdsList.Count];

            instanceIdsList.CopyTo(retVal);

            return retVal;
        }

        protected override OptInInformation GetOptInInfo(string instanceID)
        {
            // Takes the first header that contains instanceID as a substring, so an ID that is
            // part of a longer ID can match that other section if it comes first.
            for (int i = 0; i < IniLines.Length; i++)
            {
                if ((IniLines[i].StartsWith("[") && IniLines[i].Contains(instanceID)))
                {
                    bool gotDataFolder = false;
                    bool gotInstance = false;
                    bool gotPropertyUserOptedInFlag = false;
                    string dataFolder = null;
                    string retInstance = null;
                    bool userOptedFlag = false;

                    i++;

                    // Stops at the next '[' line, at end of file, or once all three keys are
                    // found; a key repeated before that point overwrites its earlier value.
                    for (; i < IniLines.Length && !IniLines[i].StartsWith("[") && !(gotDataFolder && gotInstance && gotPropertyUserOptedInFlag); i++)
                    {
                        if (IniLines[i].Contains(MarsConstants.PROPERTY_USER_OPTED_IN_NAME))
                        {
                            string optedInValue = ValueOfIniLine(IniLines[i]);
                            // Only the exact, case-sensitive text Yes opts in; a matching line
                            // with no '=' leaves the flag false but still counts as found.
                            if (optedInValue != null)
                                userOptedFlag = optedInValue.Equals("Yes");
                            gotPropertyUserOptedInFlag = true;
                        }
                        if (IniLines[i].Contains(MarsConstants.DATA_FOLDER))
                        {
                            dataFolder = ValueOfIniLine(IniLines[i]);
                            gotDataFolder = true;
                        }

                        if (IniLines[i].Contains(MarsConstants.INSTANCE_ID))
                        {
                            retInstance = ValueOfIniLine(IniLines[i]);
                            gotInstance = true;
                        }
                    }
                    return new OptInInformation(retInstance, dataFolder, userOptedFlag);
                }
            }
            return null;
        }

        protected string ValueOfIniLine(string line)
        {
            int i = line.Trim('[', ']').IndexOf("=");

            if (i != -1)
            {
                // Trim also strips the '\r' each line keeps when the file has Windows line
                // endings, since the split is on '\n' only.
                return line.Substring(i + 1).Trim();
            }

            return null;
        }

        protected string[] IniLines
        {
            get
            {
                // A failed read is swallowed and leaves the field null, so this returns null and
                // the read is tried again on the next access.
                if (_iniLines == null)
                {
                    try
                    {
                        string fileContents = null;

                        using (StreamReader sr = new StreamReader(_iniFile))
                        {
                            fileContents = sr.ReadToEnd();
                            sr.Close();
                        }

                        if (fileContents != null)
                            _iniLines = fileContents.Split('\n');
                    }
                    catch (Exception)
                    {

                    }
                }
                return _iniLines;
            }
        }

    }
}
