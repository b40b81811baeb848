/*
 * Holds a static last-download time shared by subclasses; CheckThrottle stamps it with Form1.Now()
 * and always returns true.
 */
using System;
using System.Collections.Generic;

namespace CSharpAPI5.Utils
{
    class ResultSource
    {
        protected static DateTime LastDownload = DateTime.MinValue;
        protected static int SecondsThrottle = 5;

        protected bool CheckThrottle(string marketid, Dictionary<int, Result> allready)
        {
            LastDownload = Form1.Now();
            return true;
        }
    }
}
