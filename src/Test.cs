using UnityEngine;

public class Test : MonoBehaviour {

    Rigidbody2D rig;
    bool oneShot = true;
	// Use this for initialization
	void Start () {
        rig = GetComponent<Rigidbody2D>();
        rig.velocity = new Vector2(5, 5);
	}
	
	// Update is called once per frame
	void Update () {
        // oneShot draws the path once on the first frame. After that, pressing A draws it again.
        if (oneShot || Input.GetKeyDown(KeyCode.A))
        {
            oneShot = false;
            float inv = 0.1f;
            // Twenty samples at 0.1 s cover t from 0 to 1.9.
            for (int i = 0; i < 20; i++)
            {
                float t = inv * i;
                // Both terms are scaled by 160, and 80 is 0.5 × 160. For t=0.5, velocity (5,5) and
                // gravity (0,-9.81), the offset is (400, 203.8).
                Vector2 v2 = new Vector2(transform.localPosition.x, transform.localPosition.y) + rig.velocity * t * 160 + 80 * Physics2D.gravity * t * t;
                GameObject g = Instantiate(Resources.Load("France", typeof(GameObject))) as GameObject;
                g.transform.SetParent(gameObject.transform.parent, false);
                g.transform.localPosition = new Vector2(v2.x, v2.y);

                // The point at or below y 0 is still placed before stopping.
                if (v2.y <= 0)
                {
                    Debug.Log(inv * i + "-" + v2);    
                    break;    
                }
            }       
        }
	}
}
