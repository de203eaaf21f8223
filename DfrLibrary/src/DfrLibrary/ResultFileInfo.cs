/*
 * Pairs an untyped result object with a string; each new instance starts with a null result and an
 * empty string.
 */
using System;

namespace DfrLibrary
{
    public class ResultFileInfo
    {
        public ResultFileInfo()
        {
            result = null;
            stringforhash = "";
        }

        public Object result { get; set; }

        public string stringforhash { get; set; }
    }
}
