// Stand-in of the Android platform for running WhiteSmile here: storage, files, Uris, the media
// store's names, Exif, display metrics and the Java types that the app names.
using System;
using System.Collections.Generic;
using System.Linq;

using SkiaSharp;

namespace Android.OS
{
	public interface IParcelable
	{
	}

	// The state a screen saves before it is made anew
	public class Bundle
	{
		private Dictionary<string, IParcelable> parcelables = new Dictionary<string, IParcelable>();

		public void PutParcelable(string key, IParcelable value)
		{
			parcelables[key] = value;
		}

		public IParcelable GetParcelable(string key)
		{
			return parcelables.GetValueOrDefault(key);
		}
	}

	public static class Environment
	{
		public const string DirectoryPictures = "Pictures";

		// The folder named by EXTERNAL_STORAGE, else sdcard in the current folder
		public static Java.IO.File ExternalStorageDirectory =>
			new Java.IO.File(System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE") ?? "sdcard");

		public static Java.IO.File GetExternalStoragePublicDirectory(string type)
		{
			return new Java.IO.File(ExternalStorageDirectory, type);
		}
	}
}

namespace Android.Net
{
	public class Uri : Android.OS.IParcelable
	{
		private string uri;

		internal Uri(string uri)
		{
			this.uri = uri;
		}

		public static Uri FromFile(Java.IO.File file)
		{
			return new Uri("file://" + file.AbsolutePath);
		}

		// What follows the scheme and the authority
		public string Path
		{
			get {
				string rest = uri.Substring(uri.IndexOf("://") + 3);
				return rest.Substring(rest.IndexOf('/'));
			}
		}

		public override string ToString() => uri;
	}
}

namespace Android.Database
{
	public interface ICursor : IDisposable
	{
		int GetColumnIndexOrThrow(string columnName);
		bool MoveToFirst();
		string GetString(int columnIndex);
	}
}

namespace Android.Provider
{
	public static class MediaStore
	{
		public static class Images
		{
			public static class Media
			{
				public static class InterfaceConsts
				{
					public const string Data = "_data";
				}
			}
		}
	}
}

namespace Android.Media
{
	/// <summary>
	/// The orientation and the stored width and length of a picture; a tag that can't be read gives
	/// the default.
	/// </summary>
	public class ExifInterface
	{
		public const string TagOrientation = "Orientation";
		public const string TagImageLength = "ImageLength";
		public const string TagImageWidth = "ImageWidth";

		private Dictionary<string, int> tags = new Dictionary<string, int>();

		public ExifInterface(string filename)
		{
			using (SKCodec codec = SKCodec.Create(filename)) {
				if (codec != null) {
					tags[TagOrientation] = (int)codec.EncodedOrigin;
					tags[TagImageWidth] = codec.Info.Width;
					tags[TagImageLength] = codec.Info.Height;
				}
			}
		}

		public int GetAttributeInt(string tag, int defaultValue)
		{
			return tags.TryGetValue(tag, out int value) ? value : defaultValue;
		}
	}
}

namespace Android.Util
{
	public class DisplayMetrics
	{
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
	}

	public interface IAttributeSet
	{
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		private static bool updated;

		// Lets the app's R update its ids, once
		public static void UpdateIdValues()
		{
			if (updated || Android.App.Host.App == null)
				return;
			updated = true;
			Android.App.Host.App.GetTypes().First(t => t.Name == "Resource").GetMethod("UpdateIdValues").Invoke(null, null);
		}
	}
}

namespace Java.IO
{
	public class File
	{
		public string AbsolutePath { get; }

		public File(string path)
		{
			AbsolutePath = System.IO.Path.GetFullPath(path);
		}

		public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child))
		{
		}
	}
}

namespace Java.Lang
{
	public class OutOfMemoryError : System.Exception
	{
	}
}
