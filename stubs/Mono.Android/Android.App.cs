// Stand-in of the Android platform for running WhiteSmile here: activities, dialogs, and the host
// that keeps the activity stack, the open request and the media store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
	}

	public enum Result { Canceled = 0, Ok = -1 }

	public enum ActionBarNavigationMode { Standard }

	public class ActionBar
	{
		public ActionBarNavigationMode NavigationMode { get; set; }
	}

	public class AlertDialog
	{
		public class Builder
		{
			private Context context;
			private string message;

			public Builder(Context context)
			{
				this.context = context;
			}

			public Builder SetMessage(int messageId)
			{
				message = context.Resources.GetString(messageId);
				return this;
			}

			public void Show()
			{
				Host.Events.Add("alert: " + message);
			}
		}
	}

	public class Activity : Context
	{
		public Intent Intent { get; set; }
		public ActionBar ActionBar { get; } = new ActionBar();
		public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
		public string Title { get; set; }
		// The root of the inflated layout
		internal View Content { get; private set; }
		public bool IsFinishing { get; private set; }
		public bool IsDestroyed { get; private set; }

		public void SetContentView(int layoutResID)
		{
			Content = Resources.Inflate(this, layoutResID);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return Content?.FindViewById<T>(id);
		}

		// Only outside actions are asked for here: the device answers them
		public void StartActivityForResult(Intent intent, int requestCode)
		{
			Host.Request = (this, requestCode, intent);
			Host.Events.Add("request: " + intent.Action);
		}

		public ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection,
			string[] selectionArgs, string sortOrder)
		{
			return Host.Query(uri, projection);
		}

		public void Finish()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Host.Stack.Remove(this);
			OnDestroy();
		}

		protected internal virtual void OnCreate(Bundle savedInstanceState)
		{
			Title = Resources.Text(GetType().GetCustomAttribute<ActivityAttribute>()?.Label);
		}

		protected internal virtual void OnDestroy()
		{
			IsDestroyed = true;
		}

		// The views here keep no state of their own, so only the app's fields are saved
		protected internal virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		// As on Android, the base has nothing to do with a result
		protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu)
		{
			return true;
		}

		public virtual bool OnMenuItemSelected(int featureId, IMenuItem item)
		{
			return OnOptionsItemSelected(item);
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item)
		{
			return false;
		}
	}

	/// <summary>
	/// The phone's side of the app: the activity stack, what the device prints, the open request and
	/// the media store.
	/// </summary>
	public static class Host
	{
		const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		const string MediaUri = "content://media/external/images/media/";

		// alerts, requests, broadcasts and menus, in order, until the device prints them
		public static readonly List<string> Events = new List<string>();
		public static readonly List<Activity> Stack = new List<Activity>();
		// file paths; a file's content Uri ends with its place here, counted from 1
		public static readonly List<string> Media = new List<string>();
		internal static Assembly App { get; private set; }
		internal static Resources Resources;
		internal static (Activity activity, int requestCode, Intent intent)? Request;

		public static Activity Top => Stack.LastOrDefault();

		// Starts the app's MainLauncher activity on a phone with nothing open
		public static void Launch(Assembly app)
		{
			Stack.Clear();
			Events.Clear();
			Media.Clear();
			Request = null;
			App = app;
			Type main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			Resources = new Resources(app.GetType(main.Namespace + ".Resource"),
				Path.Combine(Path.GetDirectoryName(app.Location), "Resources"));
			Start(new Intent(null, main));
		}

		internal static void Start(Intent intent)
		{
			int old = Stack.FindIndex(a => a.GetType() == intent.Component);
			if ((intent.Flags & ActivityFlags.ClearTop) != 0 && old >= 0)
				foreach (Activity above in Stack.Skip(old).Reverse().ToList())
					above.Finish();
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.Intent = intent;
			Stack.Add(activity);
			activity.OnCreate(null);
		}

		// The phone is turned: the top screen saves its state and is made anew from it, and an open
		// request answers the new one
		public static void Recreate()
		{
			Activity old = Top;
			var state = new Bundle();
			old.OnSaveInstanceState(state);
			old.OnDestroy();
			var activity = (Activity)Activator.CreateInstance(old.GetType());
			activity.Intent = old.Intent;
			Stack[Stack.Count - 1] = activity;
			if (Request?.activity == old)
				Request = (activity, Request.Value.requestCode, Request.Value.intent);
			activity.OnCreate(state);
		}

		public static void Tap(string id)
		{
			Find<View>(id).PerformClick();
		}

		public static void Slide(string id, int progress)
		{
			Find<Android.Widget.SeekBar>(id).Progress = progress;
		}

		// The top-most view that takes the touch gets it
		public static void Touch(MotionEvent e)
		{
			Views(Top.Content).Reverse().FirstOrDefault(v => v.OnTouchEvent(e));
		}

		public static void ChooseMenu(string title)
		{
			var menu = new Menu(Resources);
			if (!Top.OnCreateOptionsMenu(menu))
				throw new InvalidOperationException("no menu here");
			Events.Add("menu: " + string.Join(" | ", menu.Items.Select(i => i.TitleFormatted)));
			IMenuItem item = menu.Items.FirstOrDefault(i => i.TitleFormatted == title)
				?? throw new ArgumentException("no menu item " + title);
			Top.OnMenuItemSelected(0, item);
		}

		// The camera writes the photo to the request's output and gives no data
		public static void Camera(string file)
		{
			var output = (Android.Net.Uri)Open(ActionImageCapture).GetExtra("output");
			File.Copy(file, output.Path, true);
			Answer(Result.Ok, null);
		}

		// The gallery answers with the picture's content Uri in the media store
		public static void Gallery(string file)
		{
			Open(Intent.ActionChooser);
			Media.Add(Path.GetFullPath(file));
			Answer(Result.Ok, new Intent { Data = new Android.Net.Uri(MediaUri + Media.Count) });
		}

		public static void Answer(Result result, Intent data)
		{
			var (activity, requestCode, _) = Request ?? throw new InvalidOperationException("no open request");
			Request = null;
			activity.OnActivityResult(requestCode, result, data);
		}

		public static void Shot(string file)
		{
			Top.Content.BuildDrawingCache(true);
			using (var stream = File.Create(file))
				Top.Content.GetDrawingCache(true).Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, stream);
		}

		internal static ICursor Query(Android.Net.Uri uri, string[] projection)
		{
			string s = uri?.ToString() ?? "";
			if (!s.StartsWith(MediaUri) || !int.TryParse(s.Substring(MediaUri.Length), out int n)
				|| n < 1 || n > Media.Count)
				return null;
			return new Cursor(projection, projection.Select(
				c => c == Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data ? Media[n - 1] : null).ToArray());
		}

		static Intent Open(string action)
		{
			Intent intent = Request?.intent;
			return intent?.Action == action ? intent : throw new InvalidOperationException("no open request for " + action);
		}

		static T Find<T>(string id) where T : View
		{
			return Top.FindViewById<T>(Resources.GetIdentifier(id, "id", null))
				?? throw new ArgumentException("no view " + id);
		}

		static IEnumerable<View> Views(View view)
		{
			return new[] { view }.Concat((view as ViewGroup)?.Children.SelectMany(Views) ?? Enumerable.Empty<View>());
		}

		class Cursor : ICursor
		{
			private string[] columns, row;
			private int position = -1;

			public Cursor(string[] columns, string[] row)
			{
				this.columns = columns;
				this.row = row;
			}

			public int GetColumnIndexOrThrow(string columnName)
			{
				int i = Array.IndexOf(columns, columnName);
				return i >= 0 ? i : throw new ArgumentException("no column " + columnName);
			}

			public bool MoveToFirst()
			{
				position = 0;
				return true;
			}

			// Before MoveToFirst, or after Dispose, there is no row to read
			public string GetString(int columnIndex)
			{
				return position == 0 ? row[columnIndex] : throw new InvalidOperationException("no row");
			}

			public void Dispose()
			{
				position = -1;
			}
		}
	}
}
