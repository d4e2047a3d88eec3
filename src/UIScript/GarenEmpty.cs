/*
 * Declares four parameterless methods with empty bodies; calling any of them has no effect.
 */
using UnityEngine;

public class GarenEmpty : MonoBehaviour {

	void ResetDown_J()
	{		

	}

	void Stop()
	{		
	}
	void Go()
	{		
	}

	void PlayQ2()
	{	
	}
}
