// Stand-in of the Android platform for running WhiteSmile here: contexts, intents, and the resources
// that the app's R names, read from the Resources folder beside the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

using Android.App;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Content
{
	public class Context
	{
		private static readonly Context application = new Context();

		public Resources Resources => Host.Resources;
		public Context ApplicationContext => application;

		public void StartActivity(Intent intent)
		{
			Host.Start(intent);
		}

		// A media scan adds the file to the media store
		public void SendBroadcast(Intent intent)
		{
			// A media scan is not delivered to any receiver here: the path joins Host.Media at
			// once, whereas on Android the broadcast is handled later and apart from the caller.
			Host.Events.Add("broadcast: " + intent.Action + " " + intent.Data);
			if (intent.Action == Intent.ActionMediaScannerScanFile)
				Host.Media.Add(intent.Data.Path);
		}
	}

	[Flags]
	public enum ActivityFlags { ClearTop = 0x04000000 }

	public class Intent
	{
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";

		private Dictionary<string, object> extras = new Dictionary<string, object>();

		public string Action { get; private set; }
		public string Type { get; private set; }
		internal System.Type Component { get; }
		internal ActivityFlags Flags { get; private set; }
		public Android.Net.Uri Data { get; set; }

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(Context context, System.Type type)
		{
			Component = type;
		}

		/// <summary>
		/// The title is dropped, while Android's createChooser also stores it as the chooser's
		/// title extra.
		/// </summary>
		public static Intent CreateChooser(Intent target, string title)
		{
			return new Intent(ActionChooser).PutExtra("android.intent.extra.INTENT", target);
		}

		public Intent PutExtra(string name, object value)
		{
			extras[name] = value;
			return this;
		}

		internal object GetExtra(string name)
		{
			return extras.GetValueOrDefault(name);
		}

		public string GetStringExtra(string name)
		{
			return GetExtra(name) as string;
		}

		public float GetFloatExtra(string name, float defaultValue)
		{
			return GetExtra(name) is float f ? f : defaultValue;
		}

		/// <summary>
		/// Data is kept here, while Android's setType clears any data set before; likewise SetData
		/// below leaves Type as it is, where Android's setData clears it.
		/// </summary>
		public void SetType(string type)
		{
			Type = type;
		}

		public void SetAction(string action)
		{
			Action = action;
		}

		public void SetData(Android.Net.Uri data)
		{
			Data = data;
		}

		public void AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0 }
}

namespace Android.Content.Res
{
	public class Resources
	{
		private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		private Type r;
		private string folder;
		private Dictionary<string, string> strings;

		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 480, HeightPixels = 800 };

		// r is the app's Resource class; folder holds layout/, values/ and drawable/
		internal Resources(Type r, string folder)
		{
			this.r = r;
			this.folder = folder;
			strings = XElement.Load(Path.Combine(folder, "values", "Strings.xml")).Elements("string")
				.ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
		}

		public string GetString(int id)
		{
			return strings[Name(id, "string")];
		}

		public int GetIdentifier(string name, string defType, string defPackage)
		{
			// defPackage is ignored and only the app's Resource class is searched.
			return (int?)Kind(defType)?.GetField(name)?.GetValue(null) ?? 0;
		}

		// "@string/NAME" is looked up, other text stays as it is
		internal string Text(string text)
		{
			return text != null && text.StartsWith("@string/")
				? GetString(GetIdentifier(text.Substring(8), "string", null)) : text;
		}

		internal string File(string type, int id, string extension)
		{
			return Path.Combine(folder, type, Name(id, type) + extension);
		}

		internal View Inflate(Context context, int layoutId)
		{
			return Inflate(context, XElement.Load(File("layout", layoutId, ".axml")));
		}

		private View Inflate(Context context, XElement element)
		{
			Type type = typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName);
			var view = (View)Activator.CreateInstance(type, context);
			string id = (string)element.Attribute(android + "id");
			if (id != null)
				view.Id = GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id", null);
			if (view is Button button)
				button.Text = Text((string)element.Attribute(android + "text"));
			if (view is SeekBar bar) {
				bar.Max = (int?)element.Attribute(android + "max") ?? 100;
				bar.Progress = (int?)element.Attribute(android + "progress") ?? 0;
			}
			foreach (XElement child in element.Elements())
				((ViewGroup)view).AddView(Inflate(context, child));
			return view;
		}

		private string Name(int id, string type)
		{
			return Kind(type).GetFields().First(f => (int)f.GetValue(null) == id).Name;
		}

		private Type Kind(string type)
		{
			return r.GetNestedType(char.ToUpper(type[0]) + type.Substring(1));
		}
	}
}
