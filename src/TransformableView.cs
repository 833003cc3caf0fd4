/*
 * Draws a wrapped view with its own offset, scale and rotation, and turns touch gestures into
 * those values. One finger moves the view, and two or more fingers rotate and scale it. The
 * gesture handlers share a five-slot array of previous samples, which is cleared when a gesture
 * ends. Each touch event updates the fields and invalidates the view, so OnDraw translates, then
 * scales and rotates about the pivot px/py.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Content;
using Android.Util;
using Android.Views;
namespace WhiteSmile
{
public    class TransformableView<T>:View where T:Android.Views.View
    {
    /// <summary>
    /// Slots 0 and 1 hold the first pointer's last X and Y, slots 2 and 3 the second pointer's, and
    /// slot 4 the last finger angle in degrees. A null slot means there is no previous sample yet.
    /// </summary>
    private float?[] LastValues=new float?[5];
	public T _View;
	public PointF Location=new PointF();	
	public float ScaleFactor=1.0f;
	public float RotatingDegrees=.0f;
	public float px;
	public float py;
	public TransformableView (Context context, T image):base(context,null,0)
	{   
	    _View=image;
	    this.AddTouchables(new List<View>{_View});
	    SetBackgroundColor(Color.Argb(0,0,0,0));
		this.LayoutParameters=new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
	    px=Resources.DisplayMetrics.WidthPixels / 2;
        py= Resources.DisplayMetrics.HeightPixels / 2;
	}
	public bool Scale=true;
	public bool Rotate=true;
	public bool Move=true;
	protected override void OnDraw (Canvas canvas)
    {    
    try{
       	canvas.Save();
       	canvas.Translate(Location.X, Location.Y);
       	// A SelectionView supplies its own pivot for this draw; after drawing, the pivot goes back
       	// to the screen centre.
       	if(_View is SelectionView)
        {
            var v=_View as SelectionView;
            px=v.OffsetX;
            py=v.OffsetY;
        }
        canvas.Scale(ScaleFactor, ScaleFactor, px,py);
    	canvas.Rotate(RotatingDegrees, px, py);
    	_View.Draw(canvas); 
     	canvas.Restore();
     	base.OnDraw(canvas);
        px = Resources.DisplayMetrics.WidthPixels / 2;
        py= Resources.DisplayMetrics.HeightPixels / 2;
        }
        catch(Exception)
        {
        Console.WriteLine("Tried Drawing Recycled Bitmap");
        }
    }

    public override bool OnTouchEvent(MotionEvent ev)
    {
    if(ev.PointerCount>1)
    {
    	if(Rotate)
        	MakeRotation(ev);
      	
      	if(Scale)
        	MakeScale(ev);
      	
    }else{
    
    	if(Move)
      	    MakeTranslation(ev); 
    }
    
    this.Invalidate();
    // Clearing on Up makes the next gesture start from fresh samples instead of measuring a jump
    // from the old finger positions.
    if(ev.Action==MotionEventActions.Up)
    {	LastValues=new float?[5];}	
    return true;
    }

    private void MakeScale(MotionEvent ev)
    {   
    
        if(ev.Action == MotionEventActions.Move)
		{
            if(LastValues[0] != null)
			{
                if(LastValues[2]!=null)
               	{ 	
               	
               		float deltaX=LastValues[2].Value - LastValues[0].Value;
	                float deltaY=LastValues[3].Value - LastValues[1].Value;
	                
	                float newX=ev.GetX(1) - ev.GetX(0);
	                float newY=ev.GetY(1) - ev.GetY(0);
	                
	              
	                float lastDist=(float)Math.Sqrt(deltaX*deltaX+deltaY*deltaY);
	                float currDist=(float)Math.Sqrt(newX*newX+newY*newY);
					// The scale changes by 1 minus the ratio of the old finger distance to the new
					// one. Spreading from 100 to 125 adds 0.2, and pinching from 125 to 100
					// subtracts 0.25. Zero distances are skipped so the division is never by zero.
					if(lastDist>0 && currDist>0)
               	    	ScaleFactor+=1f-lastDist/currDist;
               	}
            }
            LastValues[0]=ev.GetX(0);
            LastValues[1]=ev.GetY(0);
            LastValues[2]=ev.GetX(1);
            LastValues[3]=ev.GetY(1);
		}
    
    }
    private void MakeRotation(MotionEvent e)
    {
    float deltaX =e.GetX(1)-e.GetX(0);
    float deltaY =e.GetY(1)-e.GetY(0);
	// Atan2 keeps the whole turn, so fingers crossing vertical don't flip the view.
	float angle=(float) -RadianToDegree(Math.Atan2(deltaY,deltaX));
		// Only a change above half a degree is applied, though the angle is stored every time.
		// Going from 30 to 20 degrees adds 10 to RotatingDegrees.
		if(LastValues[4] != null)
			if(Math.Abs(LastValues[4].Value - angle) > .5f )
    			RotatingDegrees+=(LastValues[4].Value - angle);
    		
    		LastValues[4]= angle;
    }
    
    private double RadianToDegree(double angle)
    {
    return angle*(180.0/Math.PI);
    }
    
    
    private void MakeTranslation(MotionEvent ev)
    {
    if(ev.Action == MotionEventActions.Move)
  	{
		if(LastValues[0] != null)
		{
			float changeX=ev.GetX(0) - LastValues[0].Value;
			float changeY=ev.GetY(0) - LastValues[1].Value;
				Console.WriteLine(changeX);
			// A step above 100 pixels on either axis is dropped, so a stale sample does not make
			// the view leap.
			if(Math.Abs(changeX)>100 ||Math.Abs(changeY)>100)
			changeX=changeY=0;
			Location.X+=changeX;
			Location.Y+=changeY;
		}
                
		LastValues[0]=ev.GetX(0);
		LastValues[1]=ev.GetY(0);
        }
    }
    }

}
