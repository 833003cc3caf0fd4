// Stand-in of the Android platform for running WhiteSmile here: the widgets that its layouts hold.
using System;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}
	}

	public class Button : View
	{
		public string Text { get; set; }

		public Button(Context context) : base(context)
		{
		}
	}

	/// <summary>
	/// Draws its drawable at the drawable's bounds.
	/// </summary>
	public class ImageView : View
	{
		public enum ScaleType { FitStart }

		private ScaleType? scaleType;

		public Drawable Drawable { get; private set; }

		public ImageView(Context context) : base(context)
		{
		}

		public void SetScaleType(ScaleType scaleType)
		{
			this.scaleType = scaleType;
		}

		// The bitmap at its own size; FitStart scales it to fit the view, at the top left
		public void SetImageBitmap(Bitmap bm)
		{
			float scale = scaleType == ScaleType.FitStart ? Math.Min((float)Width / bm.Width, (float)Height / bm.Height) : 1;
			Drawable = new BitmapDrawable(bm);
			Drawable.SetBounds(0, 0, (int)(bm.Width * scale), (int)(bm.Height * scale));
			Invalidate();
		}

		public void SetAlpha(int alpha)
		{
			Alpha = alpha / 255f;
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);
			Drawable?.Draw(canvas);
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context)
		{
		}
	}

	public class SeekBar : View
	{
		private int progress;

		public int Max { get; set; } = 100;
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		public SeekBar(Context context) : base(context)
		{
		}

		public int Progress
		{
			get => progress;
			set {
				progress = Math.Clamp(value, 0, Max);
				ProgressChanged?.Invoke(this, new ProgressChangedEventArgs());
			}
		}

		public class ProgressChangedEventArgs : EventArgs
		{
		}
	}
}
