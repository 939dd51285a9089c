/*
 * Turns pointer drags on a UI element into a decaying force and broadcasts its components through
 * static events. Drag deltas add to force, Update multiplies it by Drag each frame, and the X and
 * Y events fire only when force differs from the previous frame's value. Pointer down and up raise
 * the OnTouch and OnRelease UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class TouchPanel : MonoBehaviour,IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	private Vector2 origin;
	public UnityEvent OnTouch;
	public UnityEvent OnRelease;
	public bool UniformDrag;
	
	private Camera cam;

	private float prevZoom;
	
	public float Drag = 0.98f;
	public float Multiplier = 1;
	private Vector2 force =new Vector2();
	private Vector2 prevDrag = Vector2.zero;
	
	public delegate void GenericDelegate<T>(T item);

	public static event GenericDelegate<float> OnXAcceleration;
	public static event GenericDelegate<float> OnYAcceleration;
	private void Awake()
	{
		cam = Camera.main;
	}
	public virtual void OnDrag(PointerEventData eventData)
	{
		if(UniformDrag)
		{
			// Converting to viewport units divides the pixel delta by screen size, so the same
			// swipe gives similar force at any resolution.
			Vector2 delta = cam.ScreenToViewportPoint(eventData.delta);
			force += delta * Time.unscaledDeltaTime * Multiplier;
		}
		else
		{
			force += eventData.delta * Time.unscaledDeltaTime * Multiplier; 
		}
	}

	public virtual void OnPointerDown(PointerEventData eventData)
	{
		origin = eventData.position;
		if(OnTouch != null)
			OnTouch.Invoke();
		
	}

	public virtual void OnPointerUp(PointerEventData eventData)
	{
		if(OnRelease != null)
			OnRelease.Invoke();
	}

	protected virtual void Update()
	{
		// The decay is per frame, not per second. At the default 0.98, force halves in about 34
		// frames, since 0.98^34 ≈ 0.5.
		force *= Drag;
		
		if(force != prevDrag)
		{
			if(OnXAcceleration != null)
				OnXAcceleration(force.x);
			if(OnYAcceleration != null)
				OnYAcceleration(force.y);
			
			prevDrag =force;
		}
		
	}
}
