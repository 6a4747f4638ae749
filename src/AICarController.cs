/*
 * Drives a car around a loop of waypoints (the children of pathNodeArray) and tracks its laps and
 * finish. Each frame it moves to the next node once the car is within 40 units of the current one
 * and points the temp transform's SmoothLookAt at the new node. When isAI is set, it turns temp's
 * local yaw into steer input for RCCCarControllerV2. Crossing a FinishLine trigger after reaching
 * the last node either counts a lap or, on the final lap, records the finish in the shared
 * Communicator. The car tagged Player also reports its lap and shows the nitrous effects and
 * flickering lights.
 */
using UnityEngine;
using UnityEngine.UI;

public class AICarController : MonoBehaviour
{
	private Communicator stats;

	public Transform pathNodeArray;
	public Transform temp;
	public int currentTarget;
	public int lastTarget;
	public bool isColliding;

    public ParticleSystem sparks;
    public ParticleSystem sparks_hitOnce;
    public GameObject[] nitrousObjects;
    public RCCCarControllerV2 carScript;
    public Light[] lightComponent;

	public float damping = 6.0f;
	public bool smooth = true;
	
	public bool isAI = true;

    public int lap = 1;
    
    public float minIntensity = 1f;
    public float maxIntensity = 2f;
    public float delay = 0.05f;
    
	private float lastFliker;
	private bool finished;
	

	void Start ()
	{
		stats = Communicator.GetInstance();
		lastTarget = currentTarget;
        carScript = gameObject.GetComponent<RCCCarControllerV2>();
	}
	
	void Update ()
	{
        if (gameObject.tag == "Player")
        {
            stats.currentLap = lap;
            // Nitrous objects follow boostInput above 1, and they are only switched when their
            // state needs to change.
            if (carScript.boostInput > 1 && !nitrousObjects[0].activeSelf)
            {
                nitrousObjects[0].SetActive(true);
                nitrousObjects[1].SetActive(true);
            }
            else if (nitrousObjects[0].activeSelf && carScript.boostInput <= 1)
            {
                nitrousObjects[0].SetActive(false);
                nitrousObjects[1].SetActive(false);
            }

            if (nitrousObjects[0].activeSelf)
            {
                Fliker();
            }
        }

		// Once the car is within 40 units of the current node, the target advances. The last child
		// wraps back to index 0, so the path is a closed loop, and lastTarget keeps the node just
		// reached.
		if (Vector3.Distance(transform.position, pathNodeArray.GetChild(currentTarget).position) < 40.0f)
		{
			if (pathNodeArray.childCount - 1 > currentTarget)
			{
				lastTarget = currentTarget;
				pathNodeArray.GetChild(currentTarget).GetComponent<MeshRenderer>().material.color = Color.white;
				currentTarget++;
			}

			else
			{
				lastTarget = currentTarget;
				pathNodeArray.GetChild(currentTarget).GetComponent<MeshRenderer>().material.color = Color.white;
				currentTarget = 0;
			}
			
			pathNodeArray.GetChild(currentTarget).GetComponent<MeshRenderer>().material.color = Color.red;
			temp.GetComponent<SmoothLookAt>().ChangeTarget(pathNodeArray.GetChild(currentTarget));

		}
		

		
		if (isAI)
		{
			gameObject.GetComponent<RCCCarControllerV2>().AImotorInput = 1;


			// Steer comes from temp's local yaw. Between 0 and 40 degrees it scales by 0.025 (20 →
			// 0.5), between 320 and 360 it mirrors that (340 → -0.5), and wider angles saturate at
			// ±1. A yaw in a gap, such as 179.5–180.5, leaves the previous steer value in place.
			if (temp.localEulerAngles.y < 40.0f && temp.localEulerAngles.y > 0)
			{
				gameObject.GetComponent<RCCCarControllerV2>().AIsteerInput = temp.localEulerAngles.y * 0.025f;
			}
			
			else if (temp.localEulerAngles.y < 359.99f && temp.localEulerAngles.y > 320)
			{
				gameObject.GetComponent<RCCCarControllerV2>().AIsteerInput = (360 - temp.localEulerAngles.y) * -0.025f;
			}
			
			else if (temp.localEulerAngles.y > 40.0f && temp.localEulerAngles.y < 179.5)
			{
				gameObject.GetComponent<RCCCarControllerV2>().AIsteerInput = 1;
			}
			
			else if (temp.localEulerAngles.y > 180.5 && temp.localEulerAngles.y < 319.9)
			{
				gameObject.GetComponent<RCCCarControllerV2>().AIsteerInput = -1;
			}
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FinishLine")
		{
			// A crossing only counts after the last node was reached, so touching the line without
			// completing the loop does nothing.
			if (lastTarget == pathNodeArray.childCount - 1)
			{
				// The finished flag keeps a car from being listed twice. A finishing player stores
				// its time, sets gameState to 3 and hands the car to AI control.
				if (lap == stats.totalLaps && !finished)
				{
					if (gameObject.tag == "Player")
					{
						stats.timeTaken = Time.timeSinceLevelLoad - stats.startTime;
						stats.gameState = 3;
						isAI = true;
						gameObject.GetComponent<RCCCarControllerV2>().isAI = true;
					}	
					
					stats.finishList[stats.currentPositionInList] = gameObject.tag;
					
					stats.currentPositionInList++;
					finished = true;
				}
				
				else if (lap < stats.totalLaps)
				{
					lap++;
				}
			}
		}
	}

	public void OnCollisionEnter(Collision other)
	{
		if(sparks != null)
		{
			// The sparks move to the first contact point of the collision.
			ContactPoint[] cts = other.contacts;
			sparks.transform.position = cts[0].point;
            sparks_hitOnce.transform.position = cts[0].point;
			sparks.enableEmission = true;
            sparks_hitOnce.gameObject.SetActive(true);
		}
		
		// isColliding only tracks contact with Fence objects.
		if (other.collider.tag == "Fence")
		{
			isColliding = true;
		}
	}
	
	public void OnCollisionExit(Collision other)
	{
		if(sparks != null)
		{
			sparks.enableEmission = false;
            sparks_hitOnce.gameObject.SetActive(false);
		}
		
		if (other.collider.tag == "Fence")
		{
			isColliding = false;
		}
	}

    public void Fliker()
    {
        // The flicker is rate-limited by delay. With 0.05, the intensity changes at most once
        // every 0.05 seconds, and both lights get the same random value.
        if (lastFliker + delay < Time.timeSinceLevelLoad)
        {
            float tempIntensity = Random.Range(minIntensity, maxIntensity);

            lightComponent[0].intensity = tempIntensity;
            lightComponent[1].intensity = tempIntensity;

            lastFliker = Time.timeSinceLevelLoad;
        }
    }
}
