using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/*
 * The localization resource file.
 */
public class _ILocalizedResource_Impl : MonoBehaviour, ILocalizedResource
{
    /// <summary>
    /// Member names must match Locale.getLanguage() uppercased, plus ZH_CN and ZH_TW from the
    /// country code, because SetLanguage parses them by name.
    /// </summary>
    public enum Languages
    {
        EN, AR, ZH_CN, ZH_TW, ZH, CS, DA, NL, FI, FR, DE, EL, IW, HI, IN, IT, JA, KO, MS, NB, PL, PT, RU, ES, SV, TL, TH, TR
    }
    
    public const string RESOURCE_PATH = "localization/";
    
    // String indices
    public const int Language            = 0;
    /// <summary>
    /// An index counts 0x1-terminated entries in the strings file, starting at 0.
    /// </summary>
    public const int FEEDBACK_MESSAGE    = 1;
    public const int HOW_TO_PLAY         = 2;
    public const int EXIT_MESSAGE        = 3;
    public const int FREE_APP_MESSAGE    = 4;
    public const int RATE_APP_MESSAGE    = 5;
    public const int LEVEL_DOWN_TITLE    = 6;
    public const int LEVEL_UP_TITLE      = 7;
    public const int LEVEL_MESSAGE       = 8;
    public const int ALERT_TITLE         = 9;

    private Languages m_curLang;

    private bool m_hasInit = false;
    
    private void SetLanguage()
    {
        if (Application.isEditor)
        {
            m_curLang = Languages.EN;
            return;
        }

        string javaStr = null;
        
        // Get a locale object from Java
        using(AndroidJavaClass cls = new AndroidJavaClass("java.util.Locale"))
        using(AndroidJavaObject loc = cls.CallStatic<AndroidJavaObject>("getDefault"))
        {
            javaStr = loc.Call<string>("getLanguage");

            // "zh" has the country appended, for example "zh_TW" becomes ZH_TW. A country not
            // listed fails to parse and falls back to EN.
            if(javaStr.CompareTo("zh") == 0)
            {
                // ZH_CN and ZH_TW need more information from their country code
                javaStr = javaStr + "_" + loc.Call<string>("getCountry");
            }
        }
        
        // Convert the string to languages enum type
        try
        {
            // Any language missing from the enum throws here and falls back to EN.
            m_curLang = (Languages)Enum.Parse(typeof(Languages), javaStr.ToUpper());
        }
        catch
        {
            m_curLang = Languages.EN;
        }
    }

    /**
     * Note: for the sake of performance, we will only initialize once
     */
    private void init()
    {
        // The locale is read only once, so a locale change while running is not picked up.
        if(m_hasInit)
        {
            return;
        }
        
        SetLanguage();
        
        m_hasInit = true;
    }

    /**
     * @param p_str String to be converted to comply to the chosen language character map
     * @return Converted string
     */
    public string encode(string p_str)
    {
        init();

        TextAsset charmap = Resources.Load(RESOURCE_PATH + m_curLang + "/charmap") as TextAsset;
        
        if(charmap == null)
        {
            return p_str;
        }
        
        // Convert the charmap file into table
        Dictionary<int, int> charTable = new Dictionary<int, int>();
        // The charmap is comma-separated code points, and the entry at position i becomes output
        // code point i. The last element is skipped, so the file ends with a comma. For example,
        // "72,105," maps 72 to 0 and 105 to 1.
        string[] splitCharmap = charmap.text.Split(new []{','});
        
        for(int i = 0; i < splitCharmap.Length - 1; ++i)
        {
            // If a code point repeats, its later position wins.
            charTable[int.Parse(splitCharmap[i])] = i;
        }
        
        // Begin traversal on each letter given by plain text
        string ret = string.Empty;
        char[] plaintext = p_str.ToCharArray();
        
        for(int j = 0; j < plaintext.Length; ++j)
        {
            // A character absent from the charmap throws KeyNotFoundException.
            ret += char.ConvertFromUtf32(charTable[Convert.ToInt32(plaintext[j])]);
        }
        
        return ret;
    }

    /**
     * @param p_font Path to the font to load
     * @return Font if exist
     */
    public Font getFont(string p_font)
    {
        init();
        
        UnityEngine.Object resource = null;
        Font ret = null;
        
        // Try to load the font of the current language
        resource = Resources.Load(RESOURCE_PATH + m_curLang + "/Fonts/" + p_font, typeof(Font));
        ret = resource as Font;
        
        if(ret != null)
        {
            return ret;
        }
        
        
        // Falls back to the English font folder. null is returned if neither font exists.
        resource = Resources.Load("localization/en/Fonts/" + p_font, typeof(Font));
        ret = resource as Font;
        
        if(ret != null)
        {
            return ret;
        }
        
        return ret;
    }

    /**
     * @param p_path Specific path to load
     * @return Resource loaded; resource type is defined by typename T
     */
    public T LoadResource<T>(string p_path) where T : UnityEngine.Object
    {
        init();
        
        return Resources.Load(RESOURCE_PATH + m_curLang.ToString() + "/" + p_path) as T;
    }

    /**
     * @param p_stringIdx the string index position
     * @return string from the string file
     */
    public string GetString(int p_stringIdx)
    {
        init();

        // The strings file is loaded and scanned on every call. For example, with "A\x01B\x01",
        // index 1 returns "B". Text after the last 0x1 is never returned.
        string strFile = RESOURCE_PATH + m_curLang + "/strings";
        TextAsset strRes = Resources.Load(strFile) as TextAsset;

        MemoryStream memStr = new MemoryStream(strRes.bytes);
        StreamReader reader = new StreamReader(memStr);

        int strPos = 0;
        string retStr = string.Empty;

        while(reader.EndOfStream == false)
        {
            int ch = reader.Read();

            if(ch == 0x1)
            {
                if(strPos != p_stringIdx)
                {
                    retStr = string.Empty;
                    strPos++;
                    continue;
                }

                return retStr;
            }

            retStr += char.ConvertFromUtf32(ch);
        }

        return "!string-not-found";
    }

    /**
     * @return Current Language of the resource
     */
    public string GetLanguage()
    {
        init();
        return string.Empty + m_curLang;
    }
}
