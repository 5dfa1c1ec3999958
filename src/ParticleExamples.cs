/*
 * A serializable record describing one particle example. It holds a title, a multi-line
 * description, a weapon-effect flag, the effect's game object, and a position and rotation that
 * both default to zero.
 */
using UnityEngine;

[System.Serializable]
public class ParticleExamples
{
	public string title;
	[TextArea]public string 	description;
	
	public bool	isWeaponEffect			= false;
	
	public GameObject particleSystemGO;	
	
	public Vector3 particlePosition 	= new Vector3(0.0f, 0.0f, 0.0f);			
	public Vector3 particleRotation 	= new Vector3(0.0f, 0.0f, 0.0f);
}
