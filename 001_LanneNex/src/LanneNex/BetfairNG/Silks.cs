/*
 * Plain data holder for a selection id and three text values: JokeyName, SilkURL and saddleCloth.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanneNex.BetfairNG
{
    public class Silks
    {
        public Int64 SelectionId { get; set; }
        public String JokeyName { get; set; }
        public String SilkURL { get; set; }
        public String saddleCloth { get; set; }
    }
}
