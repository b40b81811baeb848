/*
 * Holds a fixed table that maps short codes to full names, filled by Init.
 */
using System.Collections.Generic;
using CSharpAPI5;


namespace LanneNex
{
    public class ExchangesMapping
    {
        public static Dictionary<string, string> CustomMapping = new Dictionary<string, string>();
        /// <summary>
        /// Must be called only once: Dictionary.Add throws on the duplicate keys a second call
        /// would add.
        /// </summary>
        public static void Init()
        {
            CustomMapping.Add("glghs", "great leighs");
            CustomMapping.Add("hgrn", "hall green");
            CustomMapping.Add("romfd", "romford");
            CustomMapping.Add("bvue", "belle vue");

        }
    }
}
