/*
 * Builds and queries a list of countries from the Windows geographic API through P/Invoke into
 * kernel32. EnumSystemLocale asks Windows to enumerate nation GEOIDs, and each callback goes
 * through the singleton to skip IDs already seen and to record the friendly name and two-letter
 * ISO code in a static list. GetCountryNamesList and GetCountryCode read that list, so they find
 * nothing until EnumSystemLocale has run. GetOSLocaleCode and GetOSLanguageCode query the current
 * user's location and language directly, without touching the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Resources;


namespace RALNELIA
{
   public class SystemLocaleList
   {
      /// <summary>
      /// Callback signature for EnumSystemGeoID: Windows calls it once per GEOID, and returning
      /// false ends the enumeration.
      /// </summary>
      public delegate Boolean EnumGeoInfoProcDelegate(Int32
             GeoId);                                       //[in] Specifies the GeoID to pass to the callback function.

      /// <summary>
      /// One country entry: the display name, the ISO two-letter code, and the GEOID used to detect
      /// duplicates.
      /// </summary>
      private struct CountryMap
      {
         public String strName;
         public String strCode;
         public long geoId;
      };

      /// <summary>
      /// Nation class, passed both to the enumeration and to GetUserGeoID.
      /// </summary>
      private const int GEOCLASS_NATION = 16;

      /// <summary>
      /// Info types for GetGeoInfo; only the friendly name and the ISO2 code are requested here.
      /// </summary>
      private const int GEO_NATION = 0x0001;
      private const int GEO_LATITUDE = 0x0002;
      private const int GEO_LONGITUDE = 0x0003;
      private const int GEO_ISO2 = 0x0004;
      private const int GEO_ISO3 = 0x0005;
      private const int GEO_RFC1766 = 0x0006;
      private const int GEO_LCID = 0x0007;
      private const int GEO_FRIENDLYNAME = 0x0008;
      private const int GEO_OFFICIALNAME = 0x0009;
      private const int GEO_TIMEZONES = 0x000A;
      private const int GEO_OFFICIALLANGUAGES = 0x000B;

      private const int LOCALE_USER_DEFAULT = 0x0400;
      private const int LOCALE_SISO639LANGNAME = 0x59;

      /// <summary>
      /// Language IDs that IsChineseTraditional treats as traditional Chinese.
      /// </summary>
      public const UInt16 TAIWAN_CHINESE = 0x0404;
      public const UInt16 HONKONG_CHINESE = 0x0C04;
      public const UInt16 MACAU_CHINESE = 0x1404;
      public const UInt16 SINGAPORE_CHINESE = 0x1004;

      [DllImport("Kernel32.dll")]
      public static extern UInt16 GetUserDefaultLangID();

      [DllImport("kernel32.dll")]
      public static extern Int32 GetUserGeoID(Int32 geoId);

      [DllImport("kernel32.dll")]
      public static extern Int32 GetGeoInfo(Int32 geoid,
         Int32 GeoType,                                      //[in] class of geographical-location information to retrieve
         System.Text.StringBuilder lpGeoData,                //[out] string value of the class of geographical-location information requested
         Int32 cchData,                                      //[in] Size of the geographical information buffer, in characters
         Int32 langid);

      [DllImport("kernel32.dll")]
      public static extern Int32 GetUserDefaultLCID();

      [DllImport("kernel32.dll", SetLastError = true)]
      public static extern Boolean EnumSystemGeoID(Int32 geoClass,                     //[in] Specifies the class of GEOID to enumerate. This parameter must be one of the following values
                                          Int32 parentGeoId,                 //[in] Specifies the parent GEOID. This parameter indicates the parent of the GEOIDs to be enumerated
                                          EnumGeoInfoProcDelegate lpGeoEnumProc      //[in] Pointer to the callback function. The function is an application-defined function that receives calls from this function
                                          );

      [DllImport("Kernel32.dll")]
      public static extern Int32 GetLocaleInfo(UInt32 localeID,
         UInt32 localeType,
         System.Text.StringBuilder lpGeoData,
         Int32 cchData);

      /// <summary>
      /// Created on the first GetInstance call and never reset afterwards.
      /// </summary>
      private static SystemLocaleList m_Instance = null;

      public static SystemLocaleList GetInstance()
      {
         if(m_Instance == null)
         {
            m_Instance = new SystemLocaleList();
         }
         return m_Instance;
      }

      /// <summary>
      /// Static, so every instance, including ones made with new, shares one list; entries are only
      /// ever appended.
      /// </summary>
      private static List<CountryMap> m_countriesMapList = new List<CountryMap>();

      /// <summary>
      /// Appends names in enumeration order to the caller's list without clearing it; a null list
      /// is ignored.
      /// </summary>
      public void GetCountryNamesList(ref List<string> countryNames)
      {
         if(countryNames!=null)
         {
            foreach(CountryMap country in m_countriesMapList)
            {
               countryNames.Add(country.strName);
            }
         }
      }

      /// <summary>
      /// Both strings come from the user's GEOID, with the name localized by the user's default
      /// LCID. The same builder is reused because GetGeoInfo overwrites its contents. The result is
      /// always true.
      /// </summary>
      public Boolean GetOSLocaleCode(ref String strCode, ref String strLocale)
      {
         Int32 UserGeoID = GetUserGeoID(GEOCLASS_NATION);
         Int32 LocalID = GetUserDefaultLCID();
         System.Text.StringBuilder tchar = new System.Text.StringBuilder(50);
         GetGeoInfo(UserGeoID, GEO_FRIENDLYNAME, tchar, tchar.Capacity, LocalID);
         strLocale = tchar.ToString();

         GetGeoInfo(UserGeoID, GEO_ISO2, tchar, tchar.Capacity, LocalID);
         strCode = tchar.ToString();

         return true;
      }

      /// <summary>
      /// Records go to the singleton rather than this, so they land in the shared list. A GEOID
      /// already present returns false, which stops the enumeration.
      /// </summary>
      public Boolean EnumGeoInfoProc(Int32 //[in] Specifies the GeoID to pass to the callback function.
             GeoId)
      {
         SystemLocaleList mapList = SystemLocaleList.GetInstance();
         if (mapList.GeoIDIsDuplicate(GeoId))
         {
            return false;
         }

         mapList.AddCountrytoList(GeoId);

         return true;
      }

      public void EnumSystemLocale()
      {
         // EnumSystemGeoID calls back synchronously, so the list is filled by the time this
         // returns.
         EnumGeoInfoProcDelegate d = new EnumGeoInfoProcDelegate(EnumGeoInfoProc);
         EnumSystemGeoID(GEOCLASS_NATION, 0, d);
      }

      /// <summary>
      /// Exact, case-sensitive match on the display name; the first match wins, and an unknown name
      /// yields "US".
      /// </summary>
      public void GetCountryCode(String strCountry, ref String strCode)
      {
         foreach(CountryMap map in m_countriesMapList)
         {
            if(strCountry == map.strName)
            {
               strCode = map.strCode;
               return;
            }
         }

         strCode = "US";
      }

      /// <summary>
      /// Names are requested with language 0, unlike GetOSLocaleCode, which passes the user's LCID.
      /// </summary>
      private void AddCountrytoList(Int32 GeoId)
      {
         CountryMap map;
         System.Text.StringBuilder tchar = new System.Text.StringBuilder(50);
         GetGeoInfo(GeoId, GEO_FRIENDLYNAME, tchar, tchar.Capacity, 0);
         map.strName = tchar.ToString();
         GetGeoInfo(GeoId, GEO_ISO2, tchar, tchar.Capacity, 0);
         map.strCode = tchar.ToString();
         map.geoId = GeoId;
         m_countriesMapList.Add(map);
      }

      private Boolean GeoIDIsDuplicate(Int32 GeoId)
      {
         foreach(CountryMap map in m_countriesMapList)
         {
            if(GeoId==map.geoId)
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Two calls: the first, with no buffer, returns the required length including the
      /// terminator, and the second fills a buffer of that size.
      /// </summary>
      private void GetOSLanguageCode(ref String strCode)
      {
         int len = GetLocaleInfo(SystemLocaleList.LOCALE_USER_DEFAULT, (uint)SystemLocaleList.LOCALE_SISO639LANGNAME, null, (int)0);
         if(len!=0)
         {
            System.Text.StringBuilder tchar = new System.Text.StringBuilder(len);
            len = GetLocaleInfo(SystemLocaleList.LOCALE_USER_DEFAULT, (uint)SystemLocaleList.LOCALE_SISO639LANGNAME, tchar, tchar.Capacity);
            
            if(len==0)
            {
               int error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
            }
            else
            {
               strCode = tchar.ToString();
            }

            // A plain "zh" is split by the user's language ID; for example, the Taiwan ID gives
            // "zh-cht".
            if("zh" == strCode)
            {
               if(IsChineseTraditional())
               {
                  strCode = "zh-cht";
               }
               else
               {
                  strCode = "zh-chs";
               }
            }
         }
      }

      /// <summary>
      /// True for the four listed Chinese language IDs, and false for any other.
      /// </summary>
      private Boolean IsChineseTraditional()
      {
         UInt16 langID = GetUserDefaultLangID();
         if (TAIWAN_CHINESE == langID)
         {
            return true;
         }
         if (HONKONG_CHINESE == langID)
         {
            return true;
         }
         if(MACAU_CHINESE == langID)
         {
            return true;
         }
         if(SINGAPORE_CHINESE == langID)
         {
            return true;
         }
         return false;
      }

   }
}
