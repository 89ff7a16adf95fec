/*
 * Offers two static string helpers: a fresh GUID as 32 hex digits without hyphens, and a check
 * that a string is exactly eleven digits starting with 1.
 */
using System;
using System.Text.RegularExpressions;

public class StringUtil
{

    public static string GetNewGuid()
    {
        Guid Id; string h;

        Id = Guid.NewGuid();

        h = Id.ToString().Replace("-", "");

        return h;
    }


    public StringUtil()
    {
    }
    public static bool IsMobile(string content)
    {
        string pattern;bool result;


        if (true)
        {
            pattern = @"^1\d{10}$";
        }

        if (true)
        {
            Regex r = new Regex(pattern); 
            result = r.IsMatch(content);
        }

        return result;
    }
}
