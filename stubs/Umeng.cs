// Stand-in for the Umeng analytics SDK: each call the scripts make is recorded in order and
// printed; the key and channel given at start are kept. No network.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		public static readonly List<string> Calls = new List<string>();

		public static string AppKey { get; private set; }

		public static string ChannelId { get; private set; }

		public static bool LogEnabled { get; private set; }

		protected static void Record(string call)
		{
			Calls.Add(call);
			Engine.Print("Umeng " + call);
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			Record("StartWithAppKeyAndChannelId " + appKey + " " + channelId);
		}

		public static void SetLogEnabled(bool value)
		{
			LogEnabled = value;
			Record("SetLogEnabled " + value);
		}

		public static void onResume(string appKey, string channelId)
		{
			Record("onResume " + appKey + " " + channelId);
		}

		public static void onPause()
		{
			Record("onPause");
		}

		public static void onKillProcess()
		{
			Record("onKillProcess");
		}
	}

	public class GA : Analytics
	{
		public static void StartLevel(string level)
		{
			Record("StartLevel " + level);
		}

		public static void FinishLevel(string level)
		{
			Record("FinishLevel " + level);
		}
	}
}
