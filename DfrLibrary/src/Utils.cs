/*
 * Helpers for turning values into display text: an MD5 hex digest of a string, a comma-joined
 * list, version strings, and file sizes in the unit chosen by Settings.settings.sizeCurency.
 * SyzeToStr scales a byte count, keeps two decimals, shows small non-zero sizes as 0.01 and passes
 * the number to InsertSpase. InsertSpase groups the digits with spaces and always uses a comma as
 * the decimal separator before the value goes into a localized unit template.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class Utils
{
    public static string CreateMD5Hash(string input)
    {
        // Use input string to calculate MD5 hash
        MD5 md5 = System.Security.Cryptography.MD5.Create();
        // ASCII encoding turns each non-ASCII character into '?', so strings that differ only in
        // such characters give the same hash.
        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
        byte[] hashBytes = md5.ComputeHash(inputBytes);
        md5.Dispose();

        // Convert the byte array to hexadecimal string
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // "X2" writes each byte as two uppercase hex digits, so the 16-byte digest becomes 32
            // characters.
            sb.Append(hashBytes[i].ToString("X2"));
        }
        return sb.ToString();
    }

    /// <summary>
    /// Joins the non-empty items with ", " and skips empty ones. For example, {"a", "", "b"} gives
    /// "a, b", and an array with no non-empty items gives "".
    /// </summary>
    public static string StringArrayToString(string[] array)
    {
        string res = "";
        foreach (string item in array)
        {
            if (item.Length > 0)
            {
                if (res.Length > 0)
                    res += string.Format(", {0}", item);
                else
                    res = item;
            }
        }

        return res;
    }



    public static string GetVersionNoTranslate(string applicationVersion)
    {
        System.Version version = new Version(applicationVersion);

        return string.Format("Version: {0:d}.{1:d}", version.Major, version.Minor);
    }

    public static string GetVersion(string applicationVersion, string ExecutablePath)
    {
        System.Version version = new Version(applicationVersion);

        FileInfo file = new FileInfo(ExecutablePath);
        string buildDate = file.LastWriteTime.Date.ToShortDateString();

        // The arguments go into the localized template in this order: Major, Minor, Revision,
        // Build and the build date. The build date is the date the executable was last written, in
        // the current culture's short date format.
        return string.Format(Constants.constants.setpWelcomeVersionValue, version.Major, version.Minor, version.Revision, version.Build, buildDate);
    }


    public static string GetVersionShort(string applicationVersion)
    {
        System.Version version = new Version(applicationVersion);

        return string.Format("{0:d}.{1:d}", version.Major, version.Minor);
    }

    /// <summary>
    /// 2^30, 2^20 and 2^10 bytes.
    /// </summary>
    public static long i64GB = 1073741824;
    public static long i64MB = 1048576;
    public static long i64KB = 1024;

    private static string InsertSpase(double r)
    {
        // The 0.01 floor that SyzeToStr gives a small non-empty size shows as 0.01.
        if (r <= 0.01 && r > 0)
        {
            return string.Format("{0}", 0.01);
        }

        // The separators ',', '.' and ' ' are all accepted, so the whole part and the fraction are
        // separated whatever decimal symbol the culture uses.
        string[] split = r.ToString().Split(new char[] { ',', '.', ' ' });

        int len = split[0].Length;
        // Works from the right so that earlier inserts do not shift the positions still to come.
        // For "1234567" (len 7), len - k is a multiple of 3 at k = 4 and at k = 1, which gives
        // "1234 567" and then "1 234 567".
        for (int k = len - 1; k > 0; k--)
        {
            if (Math.IEEERemainder(len - k, 3) == 0)
                split[0] = split[0].Insert(k, " ");
        }

        // The fraction is padded to two digits and joined with a comma. For example, 1234567.5
        // gives "1 234 567,50", and a whole number such as 5 gives "5,00".
        if (split.Length > 1)
            return string.Format("{0},{1}", split[0], split[1].PadRight(2, '0'));
        else
            return string.Format("{0},{1}", split[0], "00");
    }

    /// <summary>
    /// Formats a byte count with the Settings.settings.sizeCurency unit. Ratios are rounded to two
    /// decimals.
    /// </summary>
    public static string SyzeToStr(long size)
    {
        switch (Settings.settings.sizeCurency)
        {
            case Settings.SizeCurency.auto:
                
                // Auto picks the largest unit that fits at least once by integer division. For
                // example, 1536 bytes gives 0 GB and 0 MB but 1 KB, so the value is 1.5 KB, shown
                // as "1,50".
                if ((size / i64GB) > 0)
                {
                    double r = Math.Round((double)size / i64GB, 2);
                    if (r == 0 && size > 0)
                        r = 0.01;

                    return string.Format(Constants.constants.dfrGB, InsertSpase(r));
                }
                else if ((size / i64MB) > 0)
                {
                    double r = Math.Round((double)size / i64MB, 2);
                    if (r == 0 && size > 0)
                        r = 0.01;

                    return string.Format(Constants.constants.dfrMB, InsertSpase(r));
                }
                else if ((size / i64KB) > 0)
                {
                    double r = Math.Round((double)size / i64KB, 2);
                    if (r == 0 && size > 0)
                        r = 0.01;

                    return string.Format(Constants.constants.dfrKB, InsertSpase(r));
                }
                else
                {
                    return string.Format(Constants.constants.dfrByte, InsertSpase(size));
                }
                
            case Settings.SizeCurency.bytes:
                return string.Format(Constants.constants.dfrByte, InsertSpase(size));
            case Settings.SizeCurency.kb:
                {
                    double r = Math.Round((double)size / i64KB, 2);
                    // A fixed unit can make small sizes round to zero. For example, 4 bytes / 1024
                    // ≈ 0.0039, which rounds to 0, so it is shown as 0.01 instead.
                    if (r == 0 && size > 0)
                        r = 0.01;

                    return string.Format(Constants.constants.dfrKB, InsertSpase(r));
                }
            case Settings.SizeCurency.mb:
                {
                    double r = Math.Round((double)size / i64MB, 2);
                    if (r == 0 && size > 0)
                        r = 0.01;

                    return string.Format(Constants.constants.dfrMB, InsertSpase(r));
                }
            case Settings.SizeCurency.gb:
                {
                    double r = Math.Round((double)size / i64GB, 2);
                    if (r == 0 && size > 0)
                        r = 0.01;

                    return string.Format(Constants.constants.dfrGB, InsertSpase(r));
                }
        }

        // Reached only when sizeCurency holds a value that none of the cases covers.
        return "0";
    }
}
