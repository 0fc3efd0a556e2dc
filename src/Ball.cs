/*
 * Drives the ball's physics through a serve and a rally. PreServe parks the ball as a kinematic
 * body and bobs it back and forth until Serve slides it forward and hands it to physics. Shoot
 * gives it a launch velocity built from two angles and stores a rough landing estimate. Ground
 * collisions report which half of the court was struck to the game manager. Net contacts are
 * handled once per shot or per point, through flags that Shoot and ResetPosition clear.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour {
	private Vector3 defaultPosition;
	private Quaternion defaultRotation;
	
	private bool outOfField;
	private bool preServe;
	private bool hittedNet;
	private bool hittedUnderNet;
	private Vector3 predictedHit;
	
	public float NormalShotSpeed;
	public float HardShotSpeed;
	public float NormalShotMissRatio;
	public float HardShotMissRatio;
	
	public bool OutOfField {
		get {
			return outOfField;
		}
		private set {
			outOfField = value;
		}
	}
	
	public bool Served { get; set; }
	
	public Vector3 PredictedHit {
		get {
			return predictedHit;
		}
	}
	
	public Game GameManager;

	void Start () {
		defaultPosition = this.transform.position;
		defaultRotation = this.transform.rotation;
	}
	
	void OnCollisionEnter(Collision collision)
	{
	    // Only contacts with the object named "Ground" count as a bounce here; every other
	    // collision is ignored.
	    if(collision.gameObject.name != "Ground")
			return;

	    // Each contact point is reported on its own, so one collision with several contacts calls
	    // BallHit several times.
	    foreach (ContactPoint contact in collision.contacts) {
			if(Environment.inLeftField(contact.point)) {
				GameManager.BallHit(Environment.Hits.Left);
			} else if(Environment.inRightField(contact.point)) {
				GameManager.BallHit(Environment.Hits.Right);
			} else {
				GameManager.BallHit(Environment.Hits.Out);
			}
	    }
	}
	
	public void Shoot(Quaternion rotation, float angle, float angleZ, bool shoot = false) {
		rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
		hittedNet = false;
		
		this.transform.rotation = rotation;
		
		// The direction starts straight up and is tilted by angle about the forward axis, then by
		// angleZ about the right axis. It is then turned from the ball's local space, just set
		// from rotation, into world space. With both angles at 0 it stays straight up.
		Vector3 direction = Vector3.up;
		direction = Quaternion.AngleAxis(angle, Vector3.forward) * direction;
		direction = Quaternion.AngleAxis(angleZ, Vector3.right) * direction;
		direction = this.transform.TransformDirection(direction);
				
		// x is left as it is. A plain return scales height by 3 and depth by 7, while a shot uses
		// 3.5 and 5, which gives a steeper and shorter flight.
		if(!shoot) {
			direction = new Vector3(direction.x, direction.y * 3, direction.z * 7);
			Debug.Log (angle + "," + angleZ + "," + direction);
		} else {
			direction = new Vector3(direction.x, direction.y * 3.5f, direction.z * 5);
		}
		
		rigidbody.velocity = direction;
		PredictHit(this.transform.position, direction);
	}
	
	/// <summary>
	/// Projects the horizontal velocity forward for a fixed factor, 0.35 or 0.6 when vertical speed
	/// exceeds 1. For example, origin (0,0) with dir (0.2,1.5) and y 3 gives 0.6*(0.2,1.5) =
	/// (0.12,0.9), so the hit is stored at (0.12,0,0.9).
	/// </summary>
	private void PredictHit(Vector3 position, Vector3 direction) {
		Vector2 origin = new Vector2(position.x, position.z);
		Vector2 dir = new Vector2(direction.x, direction.z);
		
		float f = 0.35f;
		if(direction.y > 1) {
			f = 0.6f;
		}
		
		Vector2 inter = origin + f*dir;
		predictedHit = new Vector3(inter.x, 0, inter.y);
	}
	
	public void Fall() {
		// Velocity is cleared only while the body is simulated; a kinematic ball is left
		// untouched.
		if(!rigidbody.isKinematic)
			rigidbody.velocity = Vector3.zero;
	}
	
	public void PauseBall() {
	}
	
	/// <summary>
	/// Holds the ball still and kinematic for 0.3 seconds, then returns it to physics.
	/// </summary>
	private IEnumerator StartPauseBall() {
		Fall();
		rigidbody.isKinematic = true;
		yield return new WaitForSeconds(0.3f);
		rigidbody.isKinematic = false;
	}
	
	public void HitNet() {
		// The flag limits the rebound to once per shot. The velocity is reversed and cut to 20%,
		// so (0,1,3) becomes (0,-0.2,-0.6).
		if(hittedNet)
			return;
		hittedNet = true;
		rigidbody.velocity = -0.2f*rigidbody.velocity;
	}
	
	public void HitUnderNet() {
		// Reported to the game manager only once until ResetPosition clears the flag.
		if(hittedUnderNet)
			return;
		hittedUnderNet = true;
		GameManager.HitUnderNet();
	}

	public void ResetPosition() {
		// Both the transform and the rigidbody pose are written, and the body is made kinematic,
		// so the ball stays at its default place until Shoot or StartServe re-enables physics.
		rigidbody.velocity = Vector3.zero;
		rigidbody.isKinematic = true;
		this.transform.position = defaultPosition;
		this.transform.rotation = defaultRotation;
		rigidbody.position = defaultPosition;
		rigidbody.rotation = defaultRotation;
		hittedUnderNet = false;
	}
	
	public float distanceFrom(Transform trans) {
		return Vector3.Distance(trans.position,this.transform.position);
	}
	
	/// <summary>
	/// Returns -1 when the ball is further from the centre line than the transform on the
	/// transform's side; for example, transform z -1 and ball z -1.2 gives -1. A transform exactly
	/// at z 0 never triggers this. Otherwise it returns the distance on the x/z plane.
	/// </summary>
	public float distance2DFrom(Transform trans) {
		if(trans.position.z < 0 && trans.position.z > this.transform.position.z) {
			return -1;
		}
		if(trans.position.z > 0 && trans.position.z < this.transform.position.z) {
			return -1;
		}
		return Vector2.Distance(new Vector2(trans.position.x,trans.position.z),new Vector2(this.transform.position.x,this.transform.position.z));
	}
	
	public bool hitLeftField() {
		return Environment.hitLeftField(this.transform.position);
	}

	public bool hitRightField() {
		return Environment.hitRightField(this.transform.position);
	}
	
	public bool hitField() {
		return hitLeftField() || hitRightField();
	}

	public bool hitOutField() {
		return Environment.hitOutField(this.transform.position);
	}
	
	/// <summary>
	/// Clears Served, places the ball and starts the bobbing coroutine; it always returns true.
	/// </summary>
	public bool PreServe(Vector3 position) {
		preServe = true;
		Served = false;
		
		transform.position = position;
		
		StartCoroutine(StartPreServe());
		return true;
	}
	
	/// <summary>
	/// Clearing preServe ends the bobbing loop at its next 0.05 s step before the slide begins.
	/// </summary>
	public bool Serve() {
		preServe = false;
		
		StartCoroutine(StartServe());
		return true;
	}
	
	private IEnumerator StartPreServe() {
		rigidbody.isKinematic = true;
		// Each cycle moves five steps of 0.02 forward, then five back, for a net zero. After a
		// break, the loop that follows still takes one step before the while condition is checked
		// again.
		while(preServe) {
			for(int i = 0; i < 5; i++) {
				yield return new WaitForSeconds(0.05f);
				transform.Translate(0.02f*Vector3.forward);
				if(!preServe) {
					break;
				}
			}
			for(int i = 0; i < 5; i++) {
				yield return new WaitForSeconds(0.05f);
				transform.Translate(0.02f*Vector3.back);
				if(!preServe) {
					break;
				}
			}
		}
	}
	
	private IEnumerator StartServe() {
		// Twenty steps of 0.025 units, 0.025 s apart, move the ball 0.5 units in about half a
		// second before physics takes over.
		for(int i = 0; i < 20; i++) {
			yield return new WaitForSeconds(0.025f);
			transform.Translate(0.025f*Vector3.forward);
		}
		
		rigidbody.isKinematic = false;
		Served = true;
	}

}
