// Stand-in of the Android platform for running WhiteSmile here: the phone, which launches the app
// and takes the user's commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

using Android.App;
using Android.Views;

namespace Device
{
	public static class Phone
	{
		// Makes the storage and its Pictures folder, then launches the app
		public static string Start()
		{
			Directory.CreateDirectory(Android.OS.Environment.GetExternalStoragePublicDirectory(
				Android.OS.Environment.DirectoryPictures).AbsolutePath);
			return Report(() => Host.Launch(Assembly.Load("WhiteSmile")));
		}

		// What the command printed: alerts, requests, broadcasts, menus, an error, then the screen
		public static string Run(string line)
		{
			return Report(() => Do(line.Trim()));
		}

		static string Report(Action action)
		{
			try {
				action();
			} catch (Exception ex) {
				Host.Events.Add("error: " + ex.Message);
			}
			List<string> lines = Host.Events.ToList();
			Host.Events.Clear();
			lines.Add(Host.Top == null ? "screen: none" : string.Format("screen: {0} \"{1}\"", Host.Top.GetType().Name, Host.Top.Title));
			return string.Join("\n", lines);
		}

		static void Do(string line)
		{
			if (Host.Top == null)
				throw new InvalidOperationException("the app is closed");
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string rest = line.Substring(words.FirstOrDefault()?.Length ?? 0).Trim();
			switch (words.FirstOrDefault()) {
			case "tap":
				Host.Tap(rest);
				break;
			case "touch":
				Host.Touch(new MotionEvent(Enum.Parse<MotionEventActions>(words[1], true),
					words.Skip(2).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray()));
				break;
			case "slide":
				Host.Slide(words[1], int.Parse(words[2]));
				break;
			case "menu":
				Host.ChooseMenu(rest);
				break;
			case "camera":
				Host.Camera(rest);
				break;
			case "gallery":
				Host.Gallery(rest);
				break;
			case "cancel":
				Host.Answer(Result.Canceled, null);
				break;
			case "turn":
				Host.Recreate();
				break;
			case "back":
				Host.Top.Finish();
				break;
			case "shot":
				Host.Shot(rest);
				break;
			default:
				throw new ArgumentException("no command " + line);
			}
		}
	}
}
