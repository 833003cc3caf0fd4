using System;
using System.IO;
using System.Linq;

using Android.App;
using Device;
using Xunit;

// The app hands bitmaps on through static fields, and the phone is one
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WhiteSmile.Tests
{
	/// <summary>
	/// Each test starts the app on a phone with empty storage, and drives it as the device does.
	/// </summary>
	public abstract class PhoneTest
	{
		protected readonly string Storage = Directory.CreateTempSubdirectory("sdcard").FullName;

		protected PhoneTest()
		{
			System.Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", Storage);
			Phone.Start();
		}

		// Runs the commands; the last one's output
		protected static string Run(params string[] lines)
		{
			return lines.Select(Phone.Run).ToList().Last();
		}

		protected static Activity Top => Host.Top;
	}
}
