/*
 * Sets the text of a Text or TextMesh by id from a "language" CSV, where each row has the id in
 * column 0 and one text column per language. AppInfo.language picks the column. Every live
 * instance registers in textList so that SetLanguageType can refresh all of them. The CSV and the
 * saved language load on the first GetText call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UILanguage : MonoBehaviour {
    static Dictionary<int, string[]> map = new Dictionary<int, string[]>();
    static CsvConfig config = null;
    static List<UILanguage> textList = new List<UILanguage>();
    public int id;

    public static void SetLanguageType(int type) {
        if (type != AppInfo.language) {
            AppInfo.language = type;
            PlayerPrefs.SetInt("LanguageType", type);
            for (int i = 0; i < textList.Count; i++)
            {
                textList[i].Reset(); 
            }
        }       
    }


    public static string GetText(int id) {
        if (config == null)
        {
            config = new CsvConfig("language");
            string[][] datas = config.datas;            
            for (int i = 1; i < datas.Length; i++)
            {
                map[System.Convert.ToInt32(datas[i][0])] = datas[i];
            }

            // Uses column 2 when no language was saved.
            AppInfo.language = PlayerPrefs.GetInt("LanguageType", 2);
        }

        string[] target = null;
        if (map.TryGetValue(id, out target)) {
            // A language column past the row's end throws here; Reset catches it and leaves the
            // text unchanged.
            return target[AppInfo.language];
        }
        return string.Empty;
    }

    void Awake() {
        textList.Insert(0, this);
        Reset();
    }

    public void Reset() {
        try
        {
            string value = GetText(id);
            // An unknown id or an empty entry leaves the existing text in place.
            if (value != string.Empty && value != null)
            {
                Text uiText = GetComponent<Text>();
                if (uiText)
                {
                    uiText.text = value;
                }
                else
                {
                    TextMesh meshText = GetComponent<TextMesh>();
                    if (meshText)
                    {
                        meshText.text = value;
                    }
                }
            }
        }
        catch { }
    }

    void OnDestroy() {
        textList.Remove(this);
    }
}
