/*
 * Singleton that loads a word list from the "default" text asset in the "config" bundle and checks
 * or masks user text against it with "**". The asset text is used in two ways: wrapped as
 * ".*(text).*" for one regex, and, after stripping one outer pair of parentheses, split on ")|("
 * into plain substrings. Manager() creates the instance and runs Init on first call.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using System.Text.RegularExpressions;
using System.Text;

public class FilterHelper
{
    private static FilterHelper instance = null;
    private string FilterSt;
    private List<string> FilterStList;
    private List<string> SymbolStrList;
    //字母
    protected static Regex rex = null;


    private FilterHelper()
    {
        Init();
        rex = new Regex(@"^[a-z]*|[A-Z]*$");


    }

    public static FilterHelper Manager()
    {
        if (instance == null)
            instance = new FilterHelper();
        return instance;
    }

    /// <summary>
    /// Removes backslashes, double quotes and square brackets, then splits on splitStr by first
    /// turning each occurrence into U+FFFF. The text "null" or an empty result gives an empty list.
    /// </summary>
    public static List<string> splitByStr(string orgString, string splitStr)
    {
        StringBuilder sb = new StringBuilder(orgString);
        string[] ss = new string[] { "\\", "\"", "[", "]" };
        foreach (string s in ss)
        {
            sb.Replace(s, string.Empty);
        }

        sb.Replace(splitStr, '\uFFFF' + string.Empty);
        string sg = sb.ToString();
        if (sg.Equals("null") || sb.Length == 0)
        {
            return new List<string>();
        }
        return new List<string>(sg.Split('\uFFFF'));
    }


    private void Init()
    {
        TextAsset textAsset = ResourceManager.LoadAsset<TextAsset>("config", "default");
        var str = textAsset.text;
        FilterSt = ".*(" + str + ").*";
        // With asset text (ab)|(cd), removing the outer parentheses gives ab)|(cd, which splits on
        // )|( into ab and cd.
        FilterStList = splitByStr(RemoveStartEnd(str, "(", ")"), ")|(");
        SymbolStrList = new List<string>() { "~", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")",
                                               "-", "+", "=", "{", "}", "[", "]", ";", ":", "'", "\"", "|", "\\", "<", ">", ",",
                                                ".", "?", "/", "。", "，", " ","疯跑英雄"
                                            };
    }

    private string RemoveStartEnd(string s, string removeS, string removeE)
    {
        string srcs = s;
        if (srcs.StartsWith(removeS))
            srcs = srcs.Remove(0, removeS.Length);
        if (srcs.EndsWith(removeE))
            srcs = srcs.Remove(srcs.Length - removeE.Length, removeE.Length);
        return srcs;
    }

    public bool IsFilterSymbol(string input)
    {
        foreach (var s in SymbolStrList)
        {
            string replaced = input.Replace(s, "**");
            if (!replaced.Equals(input))
            {
                return true;
            }
        }
        return false;
    }

    private bool InputIsAllLetter(string input)
    {
        if (rex != null)
        {
            return rex.IsMatch(input);
        }
        else
            return false;
    }

    /// <summary>
    /// With isReplace false, the loop stops at the first word found. With true, every word is
    /// replaced in turn, so later words are matched against already masked text. Words longer than
    /// the input are skipped.
    /// </summary>
    public bool IsStFilter(ref string input, bool isReplace)
    {
        if (string.IsNullOrEmpty(input))
            return false;

        bool filter = false;
        foreach (string s in FilterStList)
        {
            if (s.Length <= input.Length)
            {
                string replaced = input.Replace(s, "**");
                if (replaced != input)
                {
                    filter = true;
                    if (!isReplace)
                    {
                        break;
                    }
                    else
                    {
                        input = replaced;
                    }
                }
            }
        }
        return filter;
    }

    public bool IsStFilterByRegex(ref string input)
    {
        if (string.IsNullOrEmpty(input))
            return false;
        // The pattern starts and ends with .*, so a match covers the whole line: xxabyy with the
        // word ab becomes just **.
        Regex reg = new Regex(FilterSt);
        if (reg.IsMatch(input))
        {
            input = reg.Replace(input, "**");
            return true;
        }
        else
            return false;
    }
}
