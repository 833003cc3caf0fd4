/*
 * Shows a dialog for a caught exception, with an out-of-memory text or a general one, and writes
 * the exception's message and stack trace to the console.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace WhiteSmile
{
	public class AlertHelper
	{
		public static void ShowExceptionMessage(Exception ex, Context context)
		{
			AlertDialog.Builder alert = new AlertDialog.Builder(context);
			if (ex is Java.Lang.OutOfMemoryError) {
				alert.SetMessage(Resource.String.oom);
			}
			else {
				alert.SetMessage(Resource.String.exception);
			}
			alert.Show();
			Console.WriteLine(string.Format("{0}\n\n{1}", ex.Message, ex.StackTrace));
		}
	}
}
