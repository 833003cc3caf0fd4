// Stand-in of the Android platform for running WhiteSmile here: views, their drawing and touches,
// menus and animations.
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
	/// <summary>
	/// A view fills the display unless its LayoutParameters give it a size; it sits at the top left
	/// of its parent, moved by its translation.
	/// </summary>
	public class View
	{
		internal ViewGroup Parent;
		internal float Alpha = 1;
		private Color? background;
		private Bitmap drawingCache;

		public Context Context { get; }
		public int Id { get; set; } = -1;
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public float TranslationX { get; set; }
		public float TranslationY { get; set; }
		public float Rotation { get; set; }
		public float PivotX { get; set; }
		public float PivotY { get; set; }
		public Animation Animation { get; private set; }
		public event EventHandler Click;

		public View(Context context)
		{
			Context = context;
		}

		public View(Context context, IAttributeSet attrs, int defStyle) : this(context)
		{
		}

		public Resources Resources => Context.Resources;
		/// <summary>
		/// Sizes come from LayoutParameters or the fixed display, with no layout pass, so a
		/// negative value such as WrapContent gives the display size, and neither is 0 before
		/// layout as on Android.
		/// </summary>
		public int Width => LayoutParameters?.Width > 0 ? LayoutParameters.Width : Resources.DisplayMetrics.WidthPixels;
		public int Height => LayoutParameters?.Height > 0 ? LayoutParameters.Height : Resources.DisplayMetrics.HeightPixels;

		public float GetX() => TranslationX;
		public float GetY() => TranslationY;

		public void SetBackgroundColor(Color color)
		{
			background = color;
		}

		// Kept on the view; nothing is timed
		public void StartAnimation(Animation animation)
		{
			Animation = animation;
		}

		public void BringToFront()
		{
			// Unlike Android, which requests a layout and a redraw here, the drawing cache is not
			// cleared, so a cache built before keeps the old order until Invalidate is called.
			if (Parent != null) {
				Parent.Children.Remove(this);
				Parent.Children.Add(this);
			}
		}

		public void Invalidate()
		{
			drawingCache = null;
			Parent?.Invalidate();
		}

		public void AddTouchables(IList<View> views)
		{
			if (Click != null)
				views.Add(this);
		}

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		public void BuildDrawingCache(bool autoScale)
		{
			// autoScale is not read.
			drawingCache = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888);
			Draw(new Canvas(drawingCache));
		}

		public Bitmap GetDrawingCache(bool autoScale)
		{
			if (drawingCache == null)
				BuildDrawingCache(autoScale);
			return drawingCache;
		}

		// Views here fill the screen, so taps come from the device's tap command and only views that
		// handle gestures take touches.
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			return false;
		}

		protected virtual void OnDraw(Canvas canvas)
		{
			if (background.HasValue)
				canvas.DrawColor(background.Value);
		}

		// The view in its own coordinates, then its children, each moved and turned about its pivot
		public void Draw(Canvas canvas)
		{
			if (Alpha == 0)
				return;
			OnDraw(canvas);
			foreach (View child in (this as ViewGroup)?.Children.ToList() ?? new List<View>()) {
				int saved = canvas.Save();
				canvas.Translate(child.GetX(), child.GetY());
				canvas.Rotate(child.Rotation, child.PivotX, child.PivotY);
				child.Draw(canvas);
				canvas.Sk.RestoreToCount(saved);
			}
		}

		internal T FindViewById<T>(int id) where T : View
		{
			if (Id == id && this is T view)
				return view;
			return (this as ViewGroup)?.Children.Select(c => c.FindViewById<T>(id)).FirstOrDefault(v => v != null);
		}
	}

	public class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		public void AddView(View child)
		{
			// A child that already has a parent is added again without the IllegalStateException
			// Android throws.
			Children.Add(child);
			child.Parent = this;
			Invalidate();
		}

		public class LayoutParams
		{
			public const int WrapContent = -2;

			public int Width, Height;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}
		}
	}

	public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }

	public class MotionEvent
	{
		private float[] points;

		public MotionEventActions Action { get; }
		public int PointerCount => points.Length / 2;

		// points: x and y of each finger
		public MotionEvent(MotionEventActions action, params float[] points)
		{
			Action = action;
			this.points = points;
		}

		public float GetX(int pointerIndex) => points[2 * pointerIndex];
		public float GetY(int pointerIndex) => points[2 * pointerIndex + 1];
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		string TitleFormatted { get; }
	}

	public interface IMenu
	{
		IMenuItem Add(string title);
		IMenuItem Add(int titleRes);
	}

	class Menu : IMenu
	{
		private Resources resources;

		public readonly List<IMenuItem> Items = new List<IMenuItem>();

		public Menu(Resources resources)
		{
			this.resources = resources;
		}

		public IMenuItem Add(string title)
		{
			var item = new MenuItem(title);
			Items.Add(item);
			return item;
		}

		public IMenuItem Add(int titleRes) => Add(resources.GetString(titleRes));

		class MenuItem : IMenuItem
		{
			public MenuItem(string title)
			{
				TitleFormatted = title;
			}

			public int ItemId => 0;
			public string TitleFormatted { get; }
		}
	}
}

namespace Android.Views.Animations
{
	public class Animation
	{
		public long Duration { get; set; }
		public long StartOffset { get; set; }
		public bool FillAfter { get; set; }
	}

	public class AlphaAnimation : Animation
	{
		public float FromAlpha { get; }
		public float ToAlpha { get; }

		public AlphaAnimation(float fromAlpha, float toAlpha)
		{
			FromAlpha = fromAlpha;
			ToAlpha = toAlpha;
		}
	}
}
