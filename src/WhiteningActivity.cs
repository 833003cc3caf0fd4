/*
 * Shows the transformed image with a whitening glow laid over a region whose position, size and
 * rotation arrive as intent extras. The slider sets the glow's strength and redraws it. Saving,
 * from the next button or the single menu item, paints the glow into a copy of the image and
 * passes that bitmap on through ImageHelper.CompareImage. It then starts CompareActivity and
 * finishes this activity.
 */
using System;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Views.Animations;
using Android.Content;
using Android.Graphics;
using Android.Views;


namespace WhiteSmile
{
[Activity(Label = "@string/whitening_amount")]
    public class WhiteningActivity:Activity
    {
        ImageView _ImageView;
        SeekBar Slider;
        FrameLayout Layout;
        White Overlay;

        protected override void OnCreate(Bundle bundle)
        {       
        try{
             base.OnCreate(bundle);
             base.SetContentView (WhiteSmile.Resource.Layout.Whitening);
            Layout=FindViewById<FrameLayout>(WhiteSmile.Resource.Id.whitening_layout);
            _ImageView=FindViewById<ImageView>(WhiteSmile.Resource.Id.whitening_image);
            Slider=FindViewById<SeekBar>(WhiteSmile.Resource.Id.whitening_slider);
            
            SetImage();

            CreateOverlay(false);
            
            Slider.ProgressChanged+=(object sender, SeekBar.ProgressChangedEventArgs e)=>
            {
            	UpdateOverlay();
            };
            
            // Fades the splash image from opaque to invisible over one second, after a two-second
            // delay. FillAfter keeps it hidden once the fade is done.
            var animation=new AlphaAnimation(1,0);
            
            
            animation.Duration=1000;
			animation.StartOffset=2000;
			animation.FillAfter=true;
			FindViewById<ImageView>(WhiteSmile.Resource.Id.whitening_splash).StartAnimation(animation);
			
            FindViewById<ImageView>(WhiteSmile.Resource.Id.whitening_next).Click+=(object sender, EventArgs e)=>
            {
            	handleSave();
            };
            }catch(Exception e)
            {
            AlertHelper.ShowExceptionMessage(e,this);
            }
        }
        
        private void SetImage()
        {
            _ImageView.SetImageBitmap(ImageHelper.TransformedImage);
        }
        
        
        
        /// <summary>
        /// When the full-colour copy runs out of memory, the method calls itself once to make a
        /// 16-bit Argb4444 copy. A second failure is rethrown to OnCreate's handler. The overlay is
        /// added to the layout only after a copy succeeds.
        /// </summary>
        private void CreateOverlay(bool smaller)
        {
            var x=Intent.GetFloatExtra("LocationX",0);
            var y=Intent.GetFloatExtra("LocationY",0);
            var width=Intent.GetFloatExtra("Width",0);
            var height=Intent.GetFloatExtra("Height",0);
            var rotation=Intent.GetFloatExtra("Rotation",0);
           
           	Overlay=new White(this,width,height,x,y,rotation);
            
            try
		    {
               Overlay.Original=ImageHelper.TransformedImage.Copy(smaller? Bitmap.Config.Argb4444:Bitmap.Config.Argb8888,true);
            }
            catch(Java.Lang.OutOfMemoryError)
            {
               if(smaller)
                   throw;
               CreateOverlay(true);
               return;
            }
           
            Layout.AddView(Overlay);
        }
        
        private void UpdateOverlay()
        {
        	Overlay.Amount=Slider.Progress;
        	Overlay.Invalidate();
        }


    /// <summary>
    /// Draws a row of soft radial glows over its region, lighter or darker by Amount, both on
    /// screen and into the Original bitmap.
    /// </summary>
    private class White:View
    {
        public Paint paint;
        public int Amount=50;
        private float width;
        private float height;
        private float x;
        private float y;
        private float rotation;
        public Bitmap Original;
                      

    public White (Context context,float _width,float _height, float _x,float _y,float _rotation) : base(context)
    {   
        x=_x;
        y=_y;
        width=_width;
        height=_height;
        rotation=_rotation;
        // A top-left pivot makes the view rotate about its translated corner, which is the same
        // point CompareImage rotates around when it draws into the bitmap.
        PivotX=0;
      	PivotY=0;
        Rotation=rotation;
        TranslationX=x;
        TranslationY=y;
        LayoutParameters=new ViewGroup.LayoutParams((int)_width,(int)_height);
        paint=new Paint();

    }
    
    /// <summary>
    /// Draws the glows into Original itself at the view's position and returns that same bitmap, so
    /// each read adds another layer.
    /// </summary>
    public Bitmap CompareImage
    {
    	get {
    		Canvas canvas=new Canvas(Original);
    		var cx = GetX();
            var cy = GetY();
            canvas.Rotate(Rotation, cx ,cy);
            DrawCanvas(canvas, cx , cy);
            canvas.Rotate(-Rotation, cx , cy);
            return Original;
    		}
    }

    protected override void OnDraw(Canvas canvas)
    {
        
        DrawCanvas(canvas, 0, 0);
        base.OnDraw(canvas);
    }
    
    private void DrawCanvas(Canvas canvas, float x, float y)
    {
      // Amount 50 is neutral. Below it the glow is black and above it white, with an alpha of half
      // the distance from 50. Amount 80 gives white at alpha 15, and Amount 0 gives black at alpha
      // 25.
      int shade=Amount<50?0:255;
      int distance=Amount<50?50-Amount:Amount-50;
      var glowColor=Color.Argb(distance/2,shade,shade,shade);
      var clearColor=Color.Argb(0,shade,shade,shade);
      
      	paint.Dither=true;
      	
      	int offset=8;
      	
      	int pairs=getNumberOfCircles();
      	
      	Console.WriteLine(pairs);
      	// Each step draws a pair of circles mirrored left and right of the centre, 8 pixels
      	// further out per step. Each circle fades from the glow colour to clear over half the
      	// height.
      	for(int counter=0;counter<pairs;counter++)
      	{
      
      		var shader=new RadialGradient((width/2)+(counter*offset)+x,(height/2)+y,height/2,glowColor,clearColor,Shader.TileMode.Clamp);
        	paint.SetShader(shader);
        	canvas.DrawCircle((width/2)+(counter*offset)+x,(height/2)+y,height,paint);
        	
        	shader=new RadialGradient((width/2)-(counter*offset)+x,(height/2)+y,height/2,glowColor,clearColor,Shader.TileMode.Clamp);
        	paint.SetShader(shader);
        	canvas.DrawCircle((width/2)-(counter*offset)+x,(height/2)+y,height,paint);
        }
    }
    
    private int getNumberOfCircles()
    {
    	// The cast applies to width before the division, so a width of 180.7 gives 10 pairs and
    	// any width under 18 draws nothing.
    	return (int)width/18;
    }

    
    }
    
    
    
     public override bool OnCreateOptionsMenu (Android.Views.IMenu menu)
    {
        menu.Add("Vergleichen");
        return base.OnCreateOptionsMenu (menu);
    }
    public override bool OnMenuItemSelected (int featureId, IMenuItem item)
    {
        switch(item.ItemId)
        {
            // An item added by title alone gets item id 0, so this case matches the only menu
            // item.
            case 0:
                handleSave();
                break;
        }

        return base.OnMenuItemSelected (featureId, item);
    }

    
    private void handleSave()
    {
          try{
            ImageHelper.CompareImage=Overlay.CompareImage;
            Intent intent=new Intent(this,typeof(CompareActivity));
            StartActivity(intent);
            Finish();
            }
            catch(Exception e)
            {
            AlertHelper.ShowExceptionMessage(e,this);
            }
    }
 }
}
