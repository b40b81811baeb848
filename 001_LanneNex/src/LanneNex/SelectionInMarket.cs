/*
 * Plain serializable record pairing a market's id, name and start time with one selection's id and
 * name.
 */
using System;
using System.Xml.Serialization;
using Api_ng_sample_code.TO;
using CSharpAPI5.Utils;

namespace LanneNex
{
  [Serializable]
  public class SelectionInMarket
  {
     public int MarketId { get; set; }
     public DateTime StartTime { get; set; }
     
     public String MarketName { get; set; }
     public int SelectionId { get; set; }
     public String Name { get; set; }
  }
}
