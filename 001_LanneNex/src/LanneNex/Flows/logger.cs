/*
 * Records log lines for one owner: each AddUserLog or AddDetailLog call appends a timestamped,
 * levelled entry to the in-memory List and writes the owner, the HH:mm:ss time and the text to
 * logger.txt.
 */
using CSharpAPI5;
using CSharpAPI5.Utils;
using System;
using System.Collections.Generic;

namespace LanneNex.Flows
{
	public class LogEntry
	{
		public string Text{get;set;}
		public DateTime TimeStamp { get; set; }		
		public LogLevelEnum Level { get; set; }
	}

	public class Logger
	{
		public Logger(string owner)
		{
			Owner = owner;
			List = new List<LogEntry>();
		}
		
		string Owner { get; set; }

		public List<LogEntry> List { get; set; }

		public void AddUserLog(string s)
		{
			Add(s, LogLevelEnum.User);
		}

		public void AddDetailLog(string s)
		{
			Add(s, LogLevelEnum.Detail);
		}

		void Add(string s, LogLevelEnum level)
		{
			var now = Form1.Now();
			List.Add(new LogEntry { Text = s, TimeStamp = Form1.Now(), Level = level });
			Utilities.write("\n" + Owner + "\t" + now.ToString("HH:mm:ss") + "\t" + s, "logger.txt", false);
		}
	}
}
