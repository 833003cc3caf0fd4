/*
 * Lets the user place a rectangle over the teeth on the snapshot from the previous screen, then
 * passes the rectangle's position, size and rotation to WhiteningActivity. The activity shows
 * ImageHelper.TransformedImage and wraps a SelectionView in a TransformableView that can be moved,
 * scaled and rotated. On 'next', from the button or the menu, it adds the view's offset to the
 * wrapper's location and multiplies the initial size by the wrapper's scale factor. SelectionView
 * draws a fixed 80×30 outline near the screen's center, which is the base the wrapper's transforms
 * apply to.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;

namespace WhiteSmile
{
	[Activity(Label = "@string/selectTeeth_title")]			
	public class SelectTeethActivity : Activity
	{
		private TransformableView<View> Teeth;
		private ImageView ImageView;

		// Activity created
		protected override void OnCreate (Bundle bundle)
		{			
			try {
				base.OnCreate (bundle);
				SetContentView (Resource.Layout.SelectTeeth);
				
				var mainLayout = FindViewById<FrameLayout> (Resource.Id.selectTeeth_Layout);
				
				//Create selection view, transformable selection view, and add it to parent layout
				ImageView =  FindViewById<ImageView> (Resource.Id.selectTeeth_image);
				ImageView.SetImageBitmap(ImageHelper.TransformedImage);
				
				var selView = new SelectionView(this);
				Teeth = new TransformableView<View>(this, selView);
				mainLayout.AddView(Teeth);
				Teeth.Move = true;
				Teeth.Scale = true;
				Teeth.Rotate = true;
				
				// fade out splash screen
				var animation = new AlphaAnimation (1.0f, 0.0f)
					{ Duration = 1000L, StartOffset = 2000, FillAfter=true};
				// One animation object drives both splash images, so they fade together after two
				// seconds.
				var splash = FindViewById<ImageView> (Resource.Id.select_splash);
				splash.StartAnimation (animation);
				var splash2 = FindViewById<ImageView> (Resource.Id.select_splash2);
				splash2.StartAnimation (animation);
				
				
				// BUTTON with 'next' again
				var fwrd = FindViewById<ImageView> (Resource.Id.select_next);
				fwrd.Click += (sender, e) => 
				{
					this.handleSave();
				};
				fwrd.BringToFront();
				
			} catch (Exception ex) {
				AlertHelper.ShowExceptionMessage(ex, this);
			}
		}
		
		// create OptionsMenu
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			menu.Add("Weiter");
			return base.OnCreateOptionsMenu(menu);
		}
		
		// button selected
		public override bool OnOptionsItemSelected(IMenuItem item)
		{	
			// Items added with Add(title) get item id 0, so this matches the single 'Weiter'
			// entry.
			if (item.ItemId == 0)
				this.handleSave();
			
			return base.OnOptionsItemSelected(item);
		}
		
		// save changes, go whitening
		private void handleSave()
		{
			try {			
				if (this.Teeth._View is SelectionView)
				{
					SelectionView view = this.Teeth._View as SelectionView;
	
					// Example: on a 1280×800 screen OffsetX = 640-40 = 600 and OffsetY = 400-19 =
					// 381. If the wrapper was moved by (20, -10) and scaled by 1.5, the passed box
					// starts at (620, 371) and is 120×45.
					float locationX = view.OffsetX + this.Teeth.Location.X;
					float locationY = view.OffsetY + this.Teeth.Location.Y;
					float width = view.InitialWidth * this.Teeth.ScaleFactor;
					float height = view.InitialHeight * this.Teeth.ScaleFactor;
					float rotation = this.Teeth.RotatingDegrees;
					
					
					Intent intent = new Intent(this, typeof(WhiteningActivity));
					
					// Pass data
					intent.PutExtra("LocationX", locationX);
					intent.PutExtra("LocationY", locationY);
					intent.PutExtra("Width", width);
					intent.PutExtra("Height", height);
					intent.PutExtra("Rotation", rotation);
					StartActivity(intent);
		        	// Finishing here means Back from the whitening screen skips this one.
		        	Finish();
					
				}
			} catch (Exception ex) {
				AlertHelper.ShowExceptionMessage(ex, this);
			}
		}
	}
	
	public class SelectionView : View
	{
		private Paint border;
		public int OffsetX;
		public int OffsetY;
		public int InitialWidth = 80;
		public int InitialHeight = 30;
		
		public SelectionView (Context context) : base (context)
		{
			border = new Paint();
            border.SetStyle(Paint.Style.Stroke);
			border.Color = Color.Argb(255, 0, 0x8B, 0xD2);
            border.StrokeWidth = 3f;
			// Centers the box horizontally and puts its top edge about two thirds of its height
			// above the vertical center of the full display, not of the layout.
			OffsetX = (Resources.DisplayMetrics.WidthPixels/2)-(InitialWidth/2);
			OffsetY = (Resources.DisplayMetrics.HeightPixels/2)-(int)(InitialHeight*0.66f);
			this.LayoutParameters = new ViewGroup.LayoutParams(InitialWidth, InitialHeight);
		}
		
		 protected override void OnDraw (Canvas canvas)
         {
			base.OnDraw(canvas);

			canvas.DrawRect(new Rect(OffsetX,
				OffsetY,
                OffsetX+InitialWidth,
				 OffsetY+InitialHeight), border);
			
			canvas.Save();
          }
	}
}
