using UnityEngine;

/// <summary>
/// Detaches from its parent and sleeps its Rigidbody until the Player hits it. It is destroyed once
/// it falls below y -10.
/// </summary>
public class ColliderRigi : MonoBehaviour {
    Rigidbody rigi;
	// Use this for initialization
	void Start () {
        // Unparenting keeps the object from moving with its former parent once physics takes over.
        transform.SetParent(null);
        rigi = GetComponent<Rigidbody>();
        rigi.Sleep();
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag == "Player")
        {
            rigi.WakeUp();
        }
    }
	// Update is called once per frame
	void Update () {
        if (transform.position.y<-10)
        {
            Destroy(this.gameObject);
        }
    }
}
