// Stand-in of the Android platform for running WhiteSmile here: bitmaps, drawing and drawables,
// handed on to SkiaSharp.
using System;
using System.IO;

using Android.Content.Res;
using SkiaSharp;

namespace Android.Graphics
{
	public class Bitmap
	{
		public enum Config { Argb8888, Rgb565, Argb4444 }
		public enum CompressFormat { Png }

		private SKBitmap sk;

		public int Width { get; }
		public int Height { get; }
		public bool IsRecycled => sk == null;

		// A bitmap that could not be had means the memory ran out
		internal Bitmap(SKBitmap sk)
		{
			this.sk = sk ?? throw new Java.Lang.OutOfMemoryError();
			Width = sk.Width;
			Height = sk.Height;
		}

		internal SKBitmap Sk => sk ?? throw new InvalidOperationException("the bitmap is recycled");

		private static SKImageInfo Info(int width, int height, Config config)
		{
			if (config == Config.Rgb565)
				return new SKImageInfo(width, height, SKColorType.Rgb565, SKAlphaType.Opaque);
			return new SKImageInfo(width, height,
				config == Config.Argb4444 ? SKColorType.Argb4444 : SKImageInfo.PlatformColorType, SKAlphaType.Premul);
		}

		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			var sk = new SKBitmap();
			if (!sk.TryAllocPixels(Info(width, height, config)))
				throw new Java.Lang.OutOfMemoryError();
			sk.Erase(SKColors.Transparent);
			return new Bitmap(sk);
		}

		public static Bitmap CreateBitmap(Bitmap source)
		{
			return new Bitmap(source.Sk.Copy());
		}

		// The part of source, mapped by m, in a bitmap the size of the mapped bounds
		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			SKRect bounds = m.Sk.MapRect(new SKRect(0, 0, width, height));
			Bitmap bitmap = CreateBitmap((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height), Config.Argb8888);
			using (var canvas = new SKCanvas(bitmap.sk))
			using (SKImage image = SKImage.FromBitmap(source.Sk)) {
				canvas.Translate(-bounds.Left, -bounds.Top);
				canvas.Concat(m.Sk);
				canvas.DrawImage(image, new SKRect(x, y, x + width, y + height), new SKRect(0, 0, width, height),
					new SKSamplingOptions(filter ? SKFilterMode.Linear : SKFilterMode.Nearest));
			}
			return bitmap;
		}

		/// <summary>
		/// isMutable is ignored and the copy can always be drawn on, where Android may return an
		/// immutable bitmap.
		/// </summary>
		public Bitmap Copy(Config config, bool isMutable)
		{
			return new Bitmap(Sk.Copy(Info(Width, Height, config).ColorType));
		}

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			// format is not read: PNG is always written.
			return Sk.Encode(stream, SKEncodedImageFormat.Png, quality);
		}

		public void Recycle()
		{
			sk?.Dispose();
			sk = null;
		}
	}

	public static class BitmapFactory
	{
		// null for a null, missing or undecodable path
		public static Bitmap DecodeFile(string pathName)
		{
			using (SKCodec codec = pathName == null ? null : SKCodec.Create(pathName)) {
				if (codec == null)
					return null;
				return new Bitmap(SKBitmap.Decode(codec,
					codec.Info.WithColorType(SKImageInfo.PlatformColorType).WithAlphaType(SKAlphaType.Premul)));
			}
		}

		public static Bitmap DecodeResource(Resources res, int id)
		{
			// Only drawable/NAME.png is read, with no density folders or other image formats.
			return DecodeFile(res.File("drawable", id, ".png"));
		}
	}

	public class Canvas
	{
		internal readonly SKCanvas Sk;

		public int Width { get; }
		public int Height { get; }

		public Canvas(Bitmap bitmap)
		{
			Sk = new SKCanvas(bitmap.Sk);
			Width = bitmap.Width;
			Height = bitmap.Height;
		}

		public int Save() => Sk.Save();
		public void Restore() => Sk.Restore();
		public void Translate(float dx, float dy) => Sk.Translate(dx, dy);
		public void Scale(float sx, float sy, float px, float py) => Sk.Scale(sx, sy, px, py);
		public void Rotate(float degrees, float px, float py) => Sk.RotateDegrees(degrees, px, py);
		public void DrawColor(Color color) => Sk.DrawColor(color.Sk, SKBlendMode.SrcOver);
		public void DrawCircle(float cx, float cy, float radius, Paint paint) => Sk.DrawCircle(cx, cy, radius, paint.Sk);
		public void DrawRect(Rect r, Paint paint) => Sk.DrawRect(new SKRect(r.Left, r.Top, r.Right, r.Bottom), paint.Sk);
		/// <summary>
		/// A null paint throws here, while Android draws without one; the matrix overload below
		/// passes its paint on the same way.
		/// </summary>
		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) => Sk.DrawBitmap(bitmap.Sk, left, top, paint.Sk);

		public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
		{
			Sk.Save();
			Sk.Concat(matrix.Sk);
			DrawBitmap(bitmap, 0, 0, paint);
			Sk.Restore();
		}
	}

	public class Paint
	{
		public enum Style { Fill, Stroke }

		internal readonly SKPaint Sk = new SKPaint();

		public Color Color { get => new Color(Sk.Color); set => Sk.Color = value.Sk; }
		public float StrokeWidth { get => Sk.StrokeWidth; set => Sk.StrokeWidth = value; }
		public bool Dither { get => Sk.IsDither; set => Sk.IsDither = value; }

		public void SetStyle(Style style)
		{
			Sk.Style = (SKPaintStyle)style;
		}

		public void SetShader(Shader shader)
		{
			// A null shader throws here, where Android's setShader(null) removes the shader.
			Sk.Shader = shader.Sk;
		}
	}

	public struct Color
	{
		internal readonly SKColor Sk;

		internal Color(SKColor sk)
		{
			Sk = sk;
		}

		public static Color White => Argb(255, 255, 255, 255);

		public static Color Argb(int alpha, int red, int green, int blue)
		{
			return new Color(new SKColor((byte)red, (byte)green, (byte)blue, (byte)alpha));
		}
	}

	public class Matrix
	{
		internal SKMatrix Sk = SKMatrix.Identity;

		public void PostRotate(float degrees) => Sk = Sk.PostConcat(SKMatrix.CreateRotationDegrees(degrees));
		public void PreScale(float sx, float sy) => Sk = Sk.PreConcat(SKMatrix.CreateScale(sx, sy));
		public void PostTranslate(float dx, float dy) => Sk = Sk.PostConcat(SKMatrix.CreateTranslation(dx, dy));
	}

	public class Rect
	{
		public int Left, Top, Right, Bottom;

		public Rect(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}

	public class PointF
	{
		public float X, Y;
	}

	public class Shader
	{
		public enum TileMode { Clamp }

		internal SKShader Sk;
	}

	public class RadialGradient : Shader
	{
		public RadialGradient(float centerX, float centerY, float radius, Color centerColor, Color edgeColor, TileMode tileMode)
		{
			Sk = SKShader.CreateRadialGradient(new SKPoint(centerX, centerY), radius,
				new[] { centerColor.Sk, edgeColor.Sk }, null, (SKShaderTileMode)tileMode);
		}
	}
}

namespace Android.Graphics.Drawables
{
	public abstract class Drawable
	{
		internal Rect Bounds = new Rect(0, 0, 0, 0);

		public abstract int IntrinsicWidth { get; }
		public abstract int IntrinsicHeight { get; }

		public void SetBounds(int left, int top, int right, int bottom)
		{
			Bounds = new Rect(left, top, right, bottom);
		}

		public abstract void Draw(Canvas canvas);
	}

	public class BitmapDrawable : Drawable
	{
		public Bitmap Bitmap { get; }

		public BitmapDrawable(Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public override int IntrinsicWidth => Bitmap.Width;
		public override int IntrinsicHeight => Bitmap.Height;

		// The bitmap stretched to the bounds
		public override void Draw(Canvas canvas)
		{
			canvas.Sk.DrawBitmap(Bitmap.Sk, new SKRect(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom));
		}
	}
}
