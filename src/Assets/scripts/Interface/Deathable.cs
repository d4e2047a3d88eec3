/*
 * Base for components that define their own Death behavior.
 */
using UnityEngine;

public abstract class Deathable : MonoBehaviour 
{

	public abstract void Death();
}
