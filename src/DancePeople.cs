/*
 * Walks a pedestrian along a path of points and plays random voice clips chosen by gender. Start
 * snaps it to the ground, and WalkToTarget hands it the points and starts the walk animation.
 * Update then turns and steps it toward walkPoints[nowPoint] until every point is passed, and
 * after that it keeps walking straight ahead.
 */
using UnityEngine;

public class DancePeople : MonoBehaviour {
	public string[]	danceArray;
	public Transform[] walkPoints;
	public int nowPoint;
	public bool walkToTarget;
	public float groundDetectOffset;
	public LayerMask groundLayer;

	public bool isBoy;
	public AudioClip[] bayAudio_boy;
	public AudioClip[] bayAudio_girl;
	public AudioClip[] helloAudio_boy;
	public AudioClip[] helloAudio_girl;
	public AudioClip[] TaxiAudio_boy;
	public AudioClip[] TaxiAudio_girl;

	public AudioSource audiosource;

	public bool isWait;

	/// <summary>
	/// Each clip array needs at least one entry; the integer Random.Range excludes its upper bound,
	/// so any index can be picked.
	/// </summary>
	public void PlayTaxiAudio(){
		if (isBoy) {
			audiosource.PlayOneShot(TaxiAudio_boy[Random.Range(0,TaxiAudio_boy.Length)]);
		} else {
			audiosource.PlayOneShot(TaxiAudio_girl[Random.Range(0,TaxiAudio_girl.Length)]);
		}
	}

	public void PlayBayAudio(){
		if (isBoy) {
			audiosource.PlayOneShot(bayAudio_boy[Random.Range(0,bayAudio_boy.Length)]);
		} else {
			audiosource.PlayOneShot(bayAudio_girl[Random.Range(0,bayAudio_girl.Length)]);
		}
	}

	public void PlayHelloAudio(){
		if (isBoy) {
			audiosource.PlayOneShot(helloAudio_boy[Random.Range(0,helloAudio_boy.Length)]);
		} else {
			audiosource.PlayOneShot(helloAudio_girl[Random.Range(0,helloAudio_girl.Length)]);
		}
	}

	void Start(){
		transform.position = GetGroundPosition (transform.position);
		audiosource = GetComponent<AudioSource> ();
		if (!audiosource) {
			audiosource = gameObject.AddComponent<AudioSource>();
		}
	}
	
	public void WalkToTarget(Transform[] points){
		walkPoints = points;
		walkToTarget = true;
		GetComponent<Animator> ().CrossFade ("IdleWalk", 0.1f);
		// A positive local x relative to the last point sends the walker straight to the
		// second-to-last point. Otherwise it is moved onto the first point and dropped onto
		// whatever lies below, with nowPoint left as it is.
		if (walkPoints[walkPoints.Length-1].InverseTransformPoint(transform.position).x > 0) {
			nowPoint = walkPoints.Length - 2;
		} //如果是从终点的左边过来，则修正其在正确的起点
		else{
			transform.position = new Vector3 (walkPoints [0].position.x, transform.position.y, walkPoints [0].position.z);
			RaycastHit hit;
			if(Physics.Raycast(transform.position, -transform.up, out hit)){
				transform.position = hit.point;
			}
		}
	}

	public Vector3 GetGroundPosition(Vector3 sourcePosition){
		return SetGroundPosition.GetGroundPosition (sourcePosition,groundDetectOffset,groundLayer);		
	}

	private void SetSpeed()
	{
		GetComponent<Animator>().speed =  1.0f ;
	}

	void Update () {
		if (isWait) {
			transform.LookAt (CarParkGameRule.single.userCar.transform);
		}
		if (walkToTarget) {
			// Past the last point there is nothing to index, so the walker goes straight ahead at
			// one unit per second.
			if (nowPoint == walkPoints.Length) {
				transform.Translate (0, 0, Time.deltaTime);
				return;
			}

			// Forward is set only to read the yaw toward the point, and then the old rotation is
			// restored. The turn is eased at up to 300 degrees per second without pitching, for
			// example 5 degrees a frame at 60 fps.
			Quaternion q = transform.rotation;
			transform.forward = walkPoints [nowPoint].position - transform.position;
			Vector3 v = new Vector3 (0, transform.eulerAngles.y, 0);
			transform.rotation = q;
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (v), 300 * Time.deltaTime);

			transform.Translate (0, 0, Time.deltaTime);

			//如果是倒数第二个点，创造向终点移动的假象
			if (nowPoint == walkPoints.Length - 1) {
				transform.Translate (0.5f * Time.deltaTime, 0, 0);
			}
			
			// Arrival is measured in the XZ plane, so height differences don't stop the index
			// advancing.
			if (Vector2.Distance(new Vector2( transform.position.x, transform.position.z), new Vector2( walkPoints [nowPoint].position.x ,  walkPoints [nowPoint].position.z)) < 0.3f) {
				nowPoint++;
			}
		}
	}
}
