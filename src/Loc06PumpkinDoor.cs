using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty component; it has no behaviour.
/// </summary>
public class Loc06PumpkinDoor : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
