// Stand-in for the car-physics asset's controller: its inputs, no physics.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float boostInput;
	public float AImotorInput;
	public float AIsteerInput;
	public bool isAI;
}
