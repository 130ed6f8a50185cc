/*
 * Moves a camera in two ways: a slow drift along x whose direction flips on a timer, and orbit,
 * pan and zoom driven by physics while mouse buttons are held. Update notes which button started a
 * drag and from where, and clears that flag when the button is released. FixedUpdate turns the
 * distance dragged since then into torque or force on the Rigidbody added in Awake.
 */
using UnityEngine;
[RequireComponent(typeof(Camera))]
public class CameraSmoothiness : MonoBehaviour
{
	public float turnSpeed = 35.0f;
	public float panSpeed = 360.0f;
	public float zoomSpeed = 500.0f;
	public float turnDrag = 5.0f; 
	public float panDrag = 3.5f; 
	public float zoomDrag = 3.3f;
	private Vector3 mouseOrigin;
	private bool isPanning, isRotating, isZooming;
	private bool isPositionChanged;	
	void Awake()
	{
		// A gravity-free Rigidbody lets FixedUpdate move the camera with forces, which the drag
		// values then damp.
		gameObject.AddComponent<Rigidbody>(); 
		rigidbody.useGravity = false; 
	}

	void Start()
	{
		isPositionChanged = false;
		// The first flip comes after 25 seconds and then every 35, so the camera drifts left first
		// and then alternates.
		InvokeRepeating ("PositionChangedMethod", 25, 35);
	}

	void Update()
	{
		if(!isPositionChanged){
			// The drift stops at x -60 going left and at x 210 going right.
			if(transform.position.x>=-60){
				transform.position+=new Vector3(-0.01f,0,0);
			}
		}
		else if(isPositionChanged){
			if(transform.position.x<=210){
				transform.position+=new Vector3(0.01f,0,0);
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			mouseOrigin = Input.mousePosition;
			isRotating = true;
		}
		
		if (Input.GetMouseButtonDown(1))
		{
			mouseOrigin = Input.mousePosition;
			isPanning = true;
		}
		
		if (Input.GetMouseButtonDown(2))
		{
			mouseOrigin = Input.mousePosition;
			isZooming = true;
		}
		
		if (!Input.GetMouseButton(0))
		{
			isRotating = false;
		}
		
		if (!Input.GetMouseButton(1))
		{
			isPanning = false;
		}
		
		if (!Input.GetMouseButton(2))
		{
			isZooming = false;
		}
	}
	
	void FixedUpdate()
	{
		// Orbit
		if (isRotating)
		{	
			// The drag offset is in viewport units, so dragging half the screen width gives pos.x
			// 0.5 and an acceleration of 0.5 × 35 = 17.5 about the up axis.
			Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
			
			rigidbody.angularDrag = turnDrag;
			
			rigidbody.AddTorque(pos.x * turnSpeed * transform.up, ForceMode.Acceleration);
		}

		// Pan
		if (isPanning)
		{
			Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
			
			Vector3 move = new Vector3(pos.x * panSpeed, pos.y * panSpeed, 0);

			Quaternion rotation = Quaternion.LookRotation(transform.forward, transform.up);  
			move = rotation * move;

			rigidbody.drag = panDrag;
			
			rigidbody.AddForce(move, ForceMode.Acceleration);
		}

		// Zoom
		if (isZooming)
		{
			Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
			
			Vector3 move = pos.y * zoomSpeed * transform.forward;
			
			rigidbody.drag = zoomDrag;
			
			rigidbody.AddForce(move,ForceMode.Acceleration);
		}	
	}

	void PositionChangedMethod(){
		isPositionChanged=!isPositionChanged;
	}
}
